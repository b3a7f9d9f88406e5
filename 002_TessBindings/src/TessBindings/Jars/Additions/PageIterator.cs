/*
 * Exposes a Java PageIterator object to managed code through JNI, with begin, getBoundingBox,
 * getBoundingRect and next, and lets managed subclasses override those methods. Each public method
 * looks up its Java method ID once and stores it in a static field. If the runtime type is exactly
 * PageIterator, it calls the method virtually. Otherwise it calls the ThresholdClass version
 * non-virtually, so a managed override that calls base does not dispatch back into itself. The
 * static n_ methods and the Get…Handler factories named in the Register attributes form the
 * reverse path, from Java into managed overrides.
 */
using System;
using Android.Runtime;
using Android.Graphics;

namespace Com.Googlecode.Tesseract.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='PageIterator']"
	[global::Android.Runtime.Register ("com/googlecode/tesseract/android/PageIterator", DoNotGenerateAcw=true)]
	public class PageIterator : global::Java.Lang.Object {

		/// <summary>
		/// Cached JNI class reference, shared by every instance; it starts as zero and class_ref
		/// fills it on first use.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass writes the resolved class into java_class_handle through the ref parameter, so
		/// the lookup by JNI name only happens while that field is still zero.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/PageIterator", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each bound method compares ThresholdClass and ThresholdType with the runtime type to
		/// choose between a virtual and a non-virtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PageIterator); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; transfer tells the wrapper whether
		/// it takes over the given JNI reference or copies it.
		/// </summary>
		protected PageIterator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The delegate is created on the first request and then reused, so Java keeps calling the
		/// same callback.
		/// </summary>
		static Delegate cb_begin;
		static Delegate GetBeginHandler ()
		{
			if (cb_begin == null)
				cb_begin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Begin);
			return cb_begin;
		}

		/// <summary>
		/// Entry point when Java calls begin on an object with a managed peer. DoNotTransfer leaves
		/// the handle owned by Java, and the call goes through the virtual Begin so a managed
		/// override runs.
		/// </summary>
		static void n_Begin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.PageIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.PageIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Begin ();
		}

		static IntPtr id_begin;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='PageIterator']/method[@name='begin' and count(parameter)=0]"
		[global::Android.Runtime.Register ("begin", "()V", "GetBeginHandler")]
		public virtual void Begin ()
		{
			// The ID is resolved against class_ref, which is always PageIterator, even when this
			// instance belongs to a subclass.
			if (id_begin == IntPtr.Zero)
				id_begin = JNIEnv.GetMethodID (class_ref, "begin", "()V");
			try {

				// An exact type match means no managed override can exist, so a normal virtual
				// call is used. For a subclass, the method ID is looked up each time on
				// ThresholdClass and invoked non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_begin);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "begin", "()V"));
			} finally {
			}
		}

		static Delegate cb_getBoundingBox_I;
		static Delegate GetGetBoundingBox_IHandler ()
		{
			if (cb_getBoundingBox_I == null)
				cb_getBoundingBox_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoundingBox_I);
			return cb_getBoundingBox_I;
		}

		static IntPtr n_GetBoundingBox_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.PageIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.PageIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray copies the managed int array into a new Java int array and returns it as a
			// local reference for Java to consume.
			return JNIEnv.NewArray (__this.GetBoundingBox (p0));
		}

		static IntPtr id_getBoundingBox_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='PageIterator']/method[@name='getBoundingBox' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getBoundingBox", "(I)[I", "GetGetBoundingBox_IHandler")]
		public virtual unsafe int[] GetBoundingBox (int p0)
		{
			if (id_getBoundingBox_I == IntPtr.Zero)
				id_getBoundingBox_I = JNIEnv.GetMethodID (class_ref, "getBoundingBox", "(I)[I");
			try {
				// A single stack-allocated JValue carries the int argument; it lives only for this
				// call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetArray copies the returned Java int array into a managed int[].
				// TransferLocalRef releases the Java local reference afterwards.
				if (GetType () == ThresholdType)
					return (int[]) JNIEnv.GetArray(JNIEnv.CallObjectMethod (Handle, id_getBoundingBox_I, __args), JniHandleOwnership.TransferLocalRef, typeof (int));
				else
					return (int[]) JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBox", "(I)[I"), __args), JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}

		static Delegate cb_getBoundingRect_I;
		static Delegate GetGetBoundingRect_IHandler ()
		{
			if (cb_getBoundingRect_I == null)
				cb_getBoundingRect_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoundingRect_I);
			return cb_getBoundingRect_I;
		}

		static IntPtr n_GetBoundingRect_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.PageIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.PageIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Rect is converted back into a local JNI handle so Java receives the
			// underlying android.graphics.Rect.
			return JNIEnv.ToLocalJniHandle (__this.GetBoundingRect (p0));
		}

		static IntPtr id_getBoundingRect_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='PageIterator']/method[@name='getBoundingRect' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getBoundingRect", "(I)Landroid/graphics/Rect;", "GetGetBoundingRect_IHandler")]
		public virtual unsafe global::Android.Graphics.Rect GetBoundingRect (int p0)
		{
			if (id_getBoundingRect_I == IntPtr.Zero)
				id_getBoundingRect_I = JNIEnv.GetMethodID (class_ref, "getBoundingRect", "(I)Landroid/graphics/Rect;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetObject wraps the returned Java Rect in a managed Rect and takes ownership of
				// the local reference.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod (Handle, id_getBoundingRect_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingRect", "(I)Landroid/graphics/Rect;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_next_I;
		static Delegate GetNext_IHandler ()
		{
			if (cb_next_I == null)
				cb_next_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_Next_I);
			return cb_next_I;
		}

		/// <summary>
		/// Returns the managed override's bool straight to Java as the boolean result of next.
		/// </summary>
		static bool n_Next_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.PageIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.PageIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Next (p0);
		}

		static IntPtr id_next_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='PageIterator']/method[@name='next' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("next", "(I)Z", "GetNext_IHandler")]
		public virtual unsafe bool Next (int p0)
		{
			if (id_next_I == IntPtr.Zero)
				id_next_I = JNIEnv.GetMethodID (class_ref, "next", "(I)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// The Java boolean result of next(int) is returned unchanged; the int argument is
				// passed through as given.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_next_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "next", "(I)Z"), __args);
			} finally {
			}
		}

	}
}
