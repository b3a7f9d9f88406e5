/*
 * Adds confidence, getChoicesAndConfidence and getUTF8Text from the Java ResultIterator class on
 * top of the PageIterator binding, using the same JNI pattern. It declares its own
 * java_class_handle and class_ref, which hide the base ones, so method IDs here are resolved
 * against ResultIterator. It also overrides ThresholdClass and ThresholdType, which is why
 * inherited calls such as Begin take the virtual path for a plain ResultIterator and the
 * non-virtual path only for further managed subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Runtime;
using Android.Graphics;
using Android.Util;

namespace Com.Googlecode.Tesseract.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='ResultIterator']"
	[global::Android.Runtime.Register ("com/googlecode/tesseract/android/ResultIterator", DoNotGenerateAcw=true)]
	public class ResultIterator : global::Com.Googlecode.Tesseract.Android.PageIterator {

		/// <summary>
		/// "new" hides the base field, giving ResultIterator its own class cache separate from
		/// PageIterator's.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/ResultIterator", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ResultIterator); }
		}

		/// <summary>
		/// Runtime wrapping constructor; it passes the reference and its ownership mode straight to
		/// PageIterator.
		/// </summary>
		protected ResultIterator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_confidence_I;
		static Delegate GetConfidence_IHandler ()
		{
			if (cb_confidence_I == null)
				cb_confidence_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, float>) n_Confidence_I);
			return cb_confidence_I;
		}

		/// <summary>
		/// Called from Java; it resolves the managed peer without taking ownership and returns the
		/// float from the virtual Confidence, so overrides are honoured.
		/// </summary>
		static float n_Confidence_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Confidence (p0);
		}

		static IntPtr id_confidence_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='ResultIterator']/method[@name='confidence' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("confidence", "(I)F", "GetConfidence_IHandler")]
		public virtual unsafe float Confidence (int p0)
		{
			// The confidence(int) method ID is cached in a static field after the first lookup.
			if (id_confidence_I == IntPtr.Zero)
				id_confidence_I = JNIEnv.GetMethodID (class_ref, "confidence", "(I)F");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Same virtual versus non-virtual choice as in the base class. The float result
				// comes back from Java without conversion.
				if (GetType () == ThresholdType)
					return JNIEnv.CallFloatMethod  (Handle, id_confidence_I, __args);
				else
					return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "confidence", "(I)F"), __args);
			} finally {
			}
		}

		static Delegate cb_getChoicesAndConfidence_I;
		static Delegate GetGetChoicesAndConfidence_IHandler ()
		{
			if (cb_getChoicesAndConfidence_I == null)
				cb_getChoicesAndConfidence_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetChoicesAndConfidence_I);
			return cb_getChoicesAndConfidence_I;
		}

		static IntPtr n_GetChoicesAndConfidence_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList.ToLocalJniHandle turns the managed list of Pair into a Java list handle
			// that Java can receive.
			return JavaList<global::Android.Util.Pair>.ToLocalJniHandle (__this.GetChoicesAndConfidence (p0));
		}

		static IntPtr id_getChoicesAndConfidence_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='ResultIterator']/method[@name='getChoicesAndConfidence' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getChoicesAndConfidence", "(I)Ljava/util/List;", "GetGetChoicesAndConfidence_IHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Android.Util.Pair> GetChoicesAndConfidence (int p0)
		{
			if (id_getChoicesAndConfidence_I == IntPtr.Zero)
				id_getChoicesAndConfidence_I = JNIEnv.GetMethodID (class_ref, "getChoicesAndConfidence", "(I)Ljava/util/List;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// FromJniHandle wraps the returned java.util.List as an IList<Pair> and takes
				// ownership of the local reference.
				if (GetType () == ThresholdType)
					return JavaList<global::Android.Util.Pair>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getChoicesAndConfidence_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JavaList<global::Android.Util.Pair>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getChoicesAndConfidence", "(I)Ljava/util/List;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_getUTF8Text_I;
		static Delegate GetGetUTF8Text_IHandler ()
		{
			if (cb_getUTF8Text_I == null)
				cb_getUTF8Text_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetUTF8Text_I);
			return cb_getUTF8Text_I;
		}

		static IntPtr n_GetUTF8Text_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a new Java string from the managed result and hands it to Java as
			// a local reference.
			return JNIEnv.NewString (__this.GetUTF8Text (p0));
		}

		static IntPtr id_getUTF8Text_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='ResultIterator']/method[@name='getUTF8Text' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getUTF8Text", "(I)Ljava/lang/String;", "GetGetUTF8Text_IHandler")]
		public virtual unsafe string GetUTF8Text (int p0)
		{
			if (id_getUTF8Text_I == IntPtr.Zero)
				id_getUTF8Text_I = JNIEnv.GetMethodID (class_ref, "getUTF8Text", "(I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetString converts the returned Java string into a managed string and releases
				// the local reference via TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUTF8Text_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUTF8Text", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
