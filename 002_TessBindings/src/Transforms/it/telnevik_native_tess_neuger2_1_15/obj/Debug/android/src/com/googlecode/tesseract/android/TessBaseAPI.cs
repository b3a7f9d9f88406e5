using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']"
	[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI", DoNotGenerateAcw=true)]
	public partial class TessBaseAPI : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class reference that FindClass stores here on the first read of
		/// class_ref. Later reads reuse it instead of searching again, and every instance of this
		/// type shares it.
		/// </summary>
		internal new static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class lazily through the ref overload of FindClass, so the lookup
		/// happens on the first member call rather than when the type loads. Every cached method ID
		/// in this class is looked up against the class this returns.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI", ref java_class_handle);
			}
		}

		/// <summary>
		/// Paired with ThresholdType, this names the Java class that each member targets in its
		/// non-virtual branch. When a C# subclass calls a member, the call then reaches
		/// TessBaseAPI's own Java implementation instead of dispatching back to the subclass
		/// override.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Every member compares GetType() with this type. Equality means the object is exactly
		/// TessBaseAPI, so an ordinary virtual JNI call is correct. A C# subclass fails the
		/// comparison and takes the non-virtual branch, which stops a base call made from an
		/// override from looping back into that same override.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (TessBaseAPI); }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java object that already exists, and no Java constructor
		/// runs here. transfer decides whether the new wrapper takes over the JNI reference and
		/// later deletes it, or leaves it with the caller.
		/// </summary>
		protected TessBaseAPI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method ID of the no-argument Java constructor. It is looked up once and reused by every
		/// later construction of a plain TessBaseAPI.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/constructor[@name='TessBaseAPI' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TessBaseAPI () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached. This happens when Java
			// created the object first and the runtime is now building its C# peer. Creating a
			// second Java instance here would leave the first one without a peer, so construction
			// stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs a Java object of its own Java type, not of TessBaseAPI.
				// Creation therefore goes by GetType() and the signature string rather than by the
				// cached constructor ID of the bound class.
				if (GetType () != typeof (TessBaseAPI)) {
					// Creation is split in two steps. StartCreateInstance allocates the Java
					// object, and SetHandle binds it to this peer and takes over the returned
					// local reference. Only then does FinishCreateInstance run the Java
					// constructor, so a callback made during that constructor can already find
					// this C# object.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
					// Returning here keeps the plain-class path below from creating a second Java
					// object.
					return;
				}


				// The constructor ID is looked up lazily. Because the field is static, the JNI
				// lookup is paid once per process rather than once per instance.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Runs the Java no-argument constructor on the object that was allocated and bound
				// just above.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Method ID of the Java constructor that takes a ProgressNotifier. It is kept apart from
		/// id_ctor because each constructor signature has its own ID.
		/// </summary>
		static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/constructor[@name='TessBaseAPI' and count(parameter)=1 and parameter[1][@type='com.googlecode.tesseract.android.TessBaseAPI.ProgressNotifier']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier;)V", "")]
		public unsafe TessBaseAPI (global::Com.Googlecode.Tesseract.Android.TessBaseAPI.IProgressNotifier p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the no-argument constructor: a handle that is already set means
			// Java built the object first.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The single argument is packed into a stack-allocated JValue array. The array
				// lives only for this call and is passed unchanged to both the subclass path and
				// the plain path.
				JValue* __args = stackalloc JValue [1];
				// Wrapping the notifier in a JValue passes it to Java as an object reference, in
				// the slot the constructor signature expects.
				__args [0] = new JValue (p0);
				// Subclass path: the Java type and constructor are chosen from GetType() and the
				// signature string, and receive the same one-element argument array.
				if (GetType () != typeof (TessBaseAPI)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier;)V", __args);
					return;
				}

				// The ID is resolved against class_ref with the full signature. It has to match
				// the Register attribute above exactly, because GetMethodID matches the name and
				// the signature together.
				if (id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_, __args),
						JniHandleOwnership.TransferLocalRef);
				// Runs the notifier-taking Java constructor on the bound object, passing the
				// packed argument.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressNotifier_, __args);
			} finally {
			}
		}

		/// <summary>
		/// Caches the delegate that Java invokes when a C# subclass overrides ConnectedComponents.
		/// Holding it in a static field keeps it from being collected while Java still holds its
		/// function pointer, and it ensures the handler builds it only once.
		/// </summary>
		static Delegate cb_getConnectedComponents;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute of ConnectedComponents names this method. The runtime calls it
		/// when registering native methods for a C# subclass, and it returns the cached wrapper
		/// around n_GetConnectedComponents.
		/// </summary>
		static Delegate GetGetConnectedComponentsHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps the callback with the runtime's exception
			// handling for JNI entry points. A plain delegate to the static method would lack that
			// handling.
			if (cb_getConnectedComponents == null)
				cb_getConnectedComponents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetConnectedComponents);
			return cb_getConnectedComponents;
		}

		/// <summary>
		/// Entry point Java uses for getConnectedComponents on a C# subclass. GetObject finds the
		/// C# peer for the Java 'this' without taking over that reference, and the property's
		/// result is returned to Java as a local JNI reference.
		/// </summary>
		static IntPtr n_GetConnectedComponents (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading through the virtual property means a subclass override supplies the value.
			// ToLocalJniHandle then turns the resulting Pixa into a local reference that Java
			// receives as the method's return.
			return JNIEnv.ToLocalJniHandle ( __this.ConnectedComponents);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID used by the virtual branch of ConnectedComponents, filled on the first read.
		/// </summary>
		static IntPtr id_getConnectedComponents;
		/// <summary>
		/// Calls Java getConnectedComponents and wraps the returned object as a Pixa. With
		/// TransferLocalRef, GetObject takes charge of the returned local reference, so the getter
		/// does not delete it itself.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pixa ConnectedComponents {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getConnectedComponents' and count(parameter)=0]"
			[Register ("getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetConnectedComponentsHandler")]
			get {
				// The cached ID is resolved against class_ref. The subclass branch below does not
				// use this cache and looks up its own ID against ThresholdClass on every call.
				if (id_getConnectedComponents == IntPtr.Zero)
					id_getConnectedComponents = JNIEnv.GetMethodID (class_ref, "getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// An exact type match takes a plain virtual call. For a C# subclass, the call
					// goes non-virtually to TessBaseAPI's Java implementation. A virtual call
					// there would dispatch on the Java side to the subclass override and back into
					// C#, recursing without end.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod (Handle, id_getConnectedComponents), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the InitLanguagesAsString callback. The handler below creates it
		/// once, and it stays reachable for as long as Java may call it.
		/// </summary>
		static Delegate cb_getInitLanguagesAsString;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute on the InitLanguagesAsString getter; returns the
		/// one cached wrapper.
		/// </summary>
		static Delegate GetGetInitLanguagesAsStringHandler ()
		{
			if (cb_getInitLanguagesAsString == null)
				cb_getInitLanguagesAsString = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInitLanguagesAsString);
			return cb_getInitLanguagesAsString;
		}

		/// <summary>
		/// Java-to-C# entry for getInitLanguagesAsString. The string the C# property returns
		/// becomes a new Java string, and that string's local reference is returned to Java.
		/// </summary>
		static IntPtr n_GetInitLanguagesAsString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.InitLanguagesAsString);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getInitLanguagesAsString with signature ()Ljava/lang/String;, cached on
		/// first read.
		/// </summary>
		static IntPtr id_getInitLanguagesAsString;
		/// <summary>
		/// Reads getInitLanguagesAsString and copies the Java string into a C# string. With
		/// TransferLocalRef, GetString also releases the returned local reference, so repeated
		/// reads do not pile references up.
		/// </summary>
		public virtual string InitLanguagesAsString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getInitLanguagesAsString' and count(parameter)=0]"
			[Register ("getInitLanguagesAsString", "()Ljava/lang/String;", "GetGetInitLanguagesAsStringHandler")]
			get {
				if (id_getInitLanguagesAsString == IntPtr.Zero)
					id_getInitLanguagesAsString = JNIEnv.GetMethodID (class_ref, "getInitLanguagesAsString", "()Ljava/lang/String;");
				try {

					// Same virtual-or-non-virtual choice as every bound member; only the string
					// conversion of the result differs from the object getters.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getInitLanguagesAsString), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInitLanguagesAsString", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the Regions callback, with the same once-only creation and lifetime
		/// as the other cb_ fields.
		/// </summary>
		static Delegate cb_getRegions;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Regions Register attribute, handing the runtime the cached wrapper
		/// around n_GetRegions.
		/// </summary>
		static Delegate GetGetRegionsHandler ()
		{
			if (cb_getRegions == null)
				cb_getRegions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRegions);
			return cb_getRegions;
		}

		/// <summary>
		/// Callback route for getRegions. It wraps the Java 'this', reads Regions through the
		/// virtual property so that an override is used, and returns that Pixa's Java peer as a
		/// local reference.
		/// </summary>
		static IntPtr n_GetRegions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Regions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getRegions, shared by all instances and filled on the first virtual-branch
		/// read.
		/// </summary>
		static IntPtr id_getRegions;
		/// <summary>
		/// Regions, Strips, Textlines, Words and ConnectedComponents share one shape. Each is a
		/// parameterless Java getter that returns a Pixa, which GetObject wraps while taking over
		/// the local reference.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pixa Regions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getRegions' and count(parameter)=0]"
			[Register ("getRegions", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetRegionsHandler")]
			get {
				if (id_getRegions == IntPtr.Zero)
					id_getRegions = JNIEnv.GetMethodID (class_ref, "getRegions", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// The subclass branch resolves getRegions on ThresholdClass each time. That ID
					// is not stored, so every such call pays the lookup.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod (Handle, id_getRegions), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getRegions", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the ResultIterator callback, built once by its handler.
		/// </summary>
		static Delegate cb_getResultIterator;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the ResultIterator Register attribute; it creates the wrapper on first
		/// request and returns the same one after that.
		/// </summary>
		static Delegate GetGetResultIteratorHandler ()
		{
			if (cb_getResultIterator == null)
				cb_getResultIterator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetResultIterator);
			return cb_getResultIterator;
		}

		/// <summary>
		/// Same wrapping as the Pixa callbacks, except that the value handed back to Java is the
		/// peer of a ResultIterator.
		/// </summary>
		static IntPtr n_GetResultIterator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.ResultIterator);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getResultIterator, whose signature returns
		/// com/googlecode/tesseract/android/ResultIterator.
		/// </summary>
		static IntPtr id_getResultIterator;
		/// <summary>
		/// Returns Java getResultIterator's result wrapped as the C# ResultIterator type. The
		/// signature in the attribute must match the Java return type, or the method lookup fails.
		/// </summary>
		public virtual global::Com.Googlecode.Tesseract.Android.ResultIterator ResultIterator {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getResultIterator' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;", "GetGetResultIteratorHandler")]
			get {
				if (id_getResultIterator == IntPtr.Zero)
					id_getResultIterator = JNIEnv.GetMethodID (class_ref, "getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;");
				try {

					// GetObject receives the returned local reference with TransferLocalRef, so
					// ownership passes to the wrapper on both branches.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (JNIEnv.CallObjectMethod (Handle, id_getResultIterator), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the Strips callback, created once by GetGetStripsHandler.
		/// </summary>
		static Delegate cb_getStrips;
#pragma warning disable 0169
		/// <summary>
		/// Factory that the Strips Register attribute points to.
		/// </summary>
		static Delegate GetGetStripsHandler ()
		{
			if (cb_getStrips == null)
				cb_getStrips = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStrips);
			return cb_getStrips;
		}

		/// <summary>
		/// Callback for getStrips on a C# subclass: it reads the virtual Strips property and
		/// returns the Pixa's handle to Java as a local reference.
		/// </summary>
		static IntPtr n_GetStrips (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Strips);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getStrips, cached on the first read.
		/// </summary>
		static IntPtr id_getStrips;
		/// <summary>
		/// Another parameterless Pixa getter. The call and the ownership handling are the same as
		/// for Regions.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pixa Strips {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getStrips' and count(parameter)=0]"
			[Register ("getStrips", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetStripsHandler")]
			get {
				if (id_getStrips == IntPtr.Zero)
					id_getStrips = JNIEnv.GetMethodID (class_ref, "getStrips", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// Exact-type check again; a subclass reaches TessBaseAPI's Java getStrips
					// non-virtually.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod (Handle, id_getStrips), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStrips", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the Textlines callback.
		/// </summary>
		static Delegate cb_getTextlines;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Textlines Register attribute; it builds the wrapper once.
		/// </summary>
		static Delegate GetGetTextlinesHandler ()
		{
			if (cb_getTextlines == null)
				cb_getTextlines = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTextlines);
			return cb_getTextlines;
		}

		/// <summary>
		/// Callback for getTextlines: it finds the C# peer without taking its reference and returns
		/// the Textlines result to Java as a local reference.
		/// </summary>
		static IntPtr n_GetTextlines (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Textlines);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getTextlines, shared and filled lazily.
		/// </summary>
		static IntPtr id_getTextlines;
		/// <summary>
		/// Pixa getter backed by Java getTextlines, with the returned local reference handed to
		/// GetObject.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pixa Textlines {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getTextlines' and count(parameter)=0]"
			[Register ("getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetTextlinesHandler")]
			get {
				if (id_getTextlines == IntPtr.Zero)
					id_getTextlines = JNIEnv.GetMethodID (class_ref, "getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// Same branch choice as the other getters; only the Java method name differs.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod (Handle, id_getTextlines), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the ThresholdedImage callback.
		/// </summary>
		static Delegate cb_getThresholdedImage;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the ThresholdedImage Register attribute.
		/// </summary>
		static Delegate GetGetThresholdedImageHandler ()
		{
			if (cb_getThresholdedImage == null)
				cb_getThresholdedImage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetThresholdedImage);
			return cb_getThresholdedImage;
		}

		/// <summary>
		/// Callback for getThresholdedImage. The single Pix returned by the override goes back to
		/// Java as a local reference.
		/// </summary>
		static IntPtr n_GetThresholdedImage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.ThresholdedImage);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getThresholdedImage, whose signature ends in Pix rather than Pixa.
		/// </summary>
		static IntPtr id_getThresholdedImage;
		/// <summary>
		/// Unlike the Pixa getters, this one returns a single Pix, so the wrapper type and the
		/// signature differ. The ownership handling is the same.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pix ThresholdedImage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getThresholdedImage' and count(parameter)=0]"
			[Register ("getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;", "GetGetThresholdedImageHandler")]
			get {
				if (id_getThresholdedImage == IntPtr.Zero)
					id_getThresholdedImage = JNIEnv.GetMethodID (class_ref, "getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;");
				try {

					// GetObject wraps the result as Pix, taking over its local reference on either
					// branch.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallObjectMethod (Handle, id_getThresholdedImage), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the UTF8Text callback.
		/// </summary>
		static Delegate cb_getUTF8Text;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the UTF8Text Register attribute; it creates the wrapper on first use.
		/// </summary>
		static Delegate GetGetUTF8TextHandler ()
		{
			if (cb_getUTF8Text == null)
				cb_getUTF8Text = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUTF8Text);
			return cb_getUTF8Text;
		}

		/// <summary>
		/// Callback for getUTF8Text. The C# string from the override becomes a new Java string
		/// returned as a local reference.
		/// </summary>
		static IntPtr n_GetUTF8Text (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.UTF8Text);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getUTF8Text, resolved against class_ref once.
		/// </summary>
		static IntPtr id_getUTF8Text;
		/// <summary>
		/// Calls getUTF8Text and copies the Java string into a C# string, releasing the returned
		/// local reference along the way.
		/// </summary>
		public virtual string UTF8Text {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getUTF8Text' and count(parameter)=0]"
			[Register ("getUTF8Text", "()Ljava/lang/String;", "GetGetUTF8TextHandler")]
			get {
				if (id_getUTF8Text == IntPtr.Zero)
					id_getUTF8Text = JNIEnv.GetMethodID (class_ref, "getUTF8Text", "()Ljava/lang/String;");
				try {

					// Each read makes a fresh JNI call and a fresh C# string; nothing is cached
					// between reads.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUTF8Text), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUTF8Text", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the Words callback.
		/// </summary>
		static Delegate cb_getWords;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Words Register attribute.
		/// </summary>
		static Delegate GetGetWordsHandler ()
		{
			if (cb_getWords == null)
				cb_getWords = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetWords);
			return cb_getWords;
		}

		/// <summary>
		/// Callback for getWords: it reads the virtual Words property and returns its Java peer as
		/// a local reference.
		/// </summary>
		static IntPtr n_GetWords (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Words);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getWords, filled on the first virtual-branch read.
		/// </summary>
		static IntPtr id_getWords;
		/// <summary>
		/// Pixa getter backed by Java getWords, following the same pattern as Regions.
		/// </summary>
		public virtual Com.Googlecode.Leptonica.Android.Pixa Words {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getWords' and count(parameter)=0]"
			[Register ("getWords", "()Lcom/googlecode/leptonica/android/Pixa;", "GetGetWordsHandler")]
			get {
				if (id_getWords == IntPtr.Zero)
					id_getWords = JNIEnv.GetMethodID (class_ref, "getWords", "()Lcom/googlecode/leptonica/android/Pixa;");
				try {

					// A subclass calls TessBaseAPI's Java getWords non-virtually, resolving that
					// ID on each call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallObjectMethod (Handle, id_getWords), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pixa> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWords", "()Lcom/googlecode/leptonica/android/Pixa;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for the ReadConfigFile callback, typed as an Action because the Java
		/// method returns void.
		/// </summary>
		static Delegate cb_ReadConfigFile_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the ReadConfigFile Register attribute.
		/// </summary>
		static Delegate GetReadConfigFile_Ljava_lang_String_Handler ()
		{
			if (cb_ReadConfigFile_Ljava_lang_String_ == null)
				cb_ReadConfigFile_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ReadConfigFile_Ljava_lang_String_);
			return cb_ReadConfigFile_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string argument to a C# string, then dispatches to the virtual
		/// ReadConfigFile so that a subclass override runs.
		/// </summary>
		static void n_ReadConfigFile_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is used because this reference is a parameter of the incoming JNI call
			// and stays owned by Java. The callback only reads it.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ReadConfigFile (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for ReadConfigFile with signature (Ljava/lang/String;)V, cached on first call.
		/// </summary>
		static IntPtr id_ReadConfigFile_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='ReadConfigFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("ReadConfigFile", "(Ljava/lang/String;)V", "GetReadConfigFile_Ljava_lang_String_Handler")]
		public virtual unsafe void ReadConfigFile (string p0)
		{
			// The ID is resolved lazily against class_ref; the exact Java name is ReadConfigFile,
			// with a capital R.
			if (id_ReadConfigFile_Ljava_lang_String_ == IntPtr.Zero)
				id_ReadConfigFile_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "ReadConfigFile", "(Ljava/lang/String;)V");
			// NewString creates a Java string whose local reference this method owns. It is made
			// before the try, so the finally block always has it to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Same branch rule as the getters, here using the void call with one argument
				// slot.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_ReadConfigFile_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "ReadConfigFile", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Deleting the local reference in finally frees it even when the Java call throws.
				// Otherwise it would stay until the current JNI frame ends, and repeated calls
				// would accumulate such references.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the Clear callback; the Action takes only the environment and 'this'
		/// pointers.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Clear Register attribute.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Clear);
			return cb_clear;
		}

		/// <summary>
		/// Callback for clear. There are no arguments to convert, so it only resolves the C# peer
		/// and calls Clear.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Clear ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for clear, signature ()V.
		/// </summary>
		static IntPtr id_clear;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual void Clear ()
		{
			// Lazy lookup of the clear ID against class_ref.
			if (id_clear == IntPtr.Zero)
				id_clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			try {
				// With no arguments, the void call needs no JValue array and the finally block has
				// nothing to free.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_clear);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clear", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the End callback.
		/// </summary>
		static Delegate cb_end;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the End Register attribute.
		/// </summary>
		static Delegate GetEndHandler ()
		{
			if (cb_end == null)
				cb_end = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_End);
			return cb_end;
		}

		/// <summary>
		/// Callback for end: it resolves the peer without taking its reference and calls the
		/// virtual End.
		/// </summary>
		static void n_End (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.End ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for end, signature ()V.
		/// </summary>
		static IntPtr id_end;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='end' and count(parameter)=0]"
		[Register ("end", "()V", "GetEndHandler")]
		public virtual void End ()
		{
			// The ID is looked up once and then shared by every instance.
			if (id_end == IntPtr.Zero)
				id_end = JNIEnv.GetMethodID (class_ref, "end", "()V");
			try {
				// An exact type match calls end virtually; a subclass calls TessBaseAPI's Java end
				// non-virtually.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_end);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "end", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the GetBoxText callback, typed to take the int argument directly.
		/// </summary>
		static Delegate cb_getBoxText_I;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the GetBoxText Register attribute.
		/// </summary>
		static Delegate GetGetBoxText_IHandler ()
		{
			if (cb_getBoxText_I == null)
				cb_getBoxText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetBoxText_I);
			return cb_getBoxText_I;
		}

		/// <summary>
		/// Callback for getBoxText. The int argument arrives as a plain value and needs no
		/// conversion. The C# result goes back to Java as a new string reference.
		/// </summary>
		static IntPtr n_GetBoxText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.GetBoxText (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getBoxText with signature (I)Ljava/lang/String;.
		/// </summary>
		static IntPtr id_getBoxText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getBoxText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getBoxText", "(I)Ljava/lang/String;", "GetGetBoxText_IHandler")]
		public virtual unsafe string GetBoxText (int p0)
		{
			// Lazy lookup of the getBoxText ID against class_ref.
			if (id_getBoxText_I == IntPtr.Zero)
				id_getBoxText_I = JNIEnv.GetMethodID (class_ref, "getBoxText", "(I)Ljava/lang/String;");
			try {
				// The int argument is passed by value in a one-element JValue array, so no
				// reference has to be freed afterwards.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// GetString copies the result into a C# string and, with TransferLocalRef,
				// releases the returned local reference.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getBoxText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoxText", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the GetHOCRText callback.
		/// </summary>
		static Delegate cb_getHOCRText_I;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the GetHOCRText Register attribute.
		/// </summary>
		static Delegate GetGetHOCRText_IHandler ()
		{
			if (cb_getHOCRText_I == null)
				cb_getHOCRText_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetHOCRText_I);
			return cb_getHOCRText_I;
		}

		/// <summary>
		/// Callback for getHOCRText. It has the same shape as the getBoxText callback: an int goes
		/// in, and a new Java string comes back.
		/// </summary>
		static IntPtr n_GetHOCRText_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.GetHOCRText (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getHOCRText with signature (I)Ljava/lang/String;.
		/// </summary>
		static IntPtr id_getHOCRText_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getHOCRText' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getHOCRText", "(I)Ljava/lang/String;", "GetGetHOCRText_IHandler")]
		public virtual unsafe string GetHOCRText (int p0)
		{
			// Resolved once and then reused for every virtual-branch call.
			if (id_getHOCRText_I == IntPtr.Zero)
				id_getHOCRText_I = JNIEnv.GetMethodID (class_ref, "getHOCRText", "(I)Ljava/lang/String;");
			try {
				// One int slot; the value is passed exactly as given, without range checks on the
				// C# side.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getHOCRText_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHOCRText", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the GetPageSegMode callback, typed to return an int.
		/// </summary>
		static Delegate cb_getPageSegMode;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the GetPageSegMode Register attribute.
		/// </summary>
		static Delegate GetGetPageSegModeHandler ()
		{
			if (cb_getPageSegMode == null)
				cb_getPageSegMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPageSegMode);
			return cb_getPageSegMode;
		}

		/// <summary>
		/// Returns the int straight through, because primitive results need no handle conversion in
		/// either direction.
		/// </summary>
		static int n_GetPageSegMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetPageSegMode ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getPageSegMode, signature ()I.
		/// </summary>
		static IntPtr id_getPageSegMode;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='getPageSegMode' and count(parameter)=0]"
		[Register ("getPageSegMode", "()I", "GetGetPageSegModeHandler")]
		public virtual int GetPageSegMode ()
		{
			// Lazy lookup of the getPageSegMode ID.
			if (id_getPageSegMode == IntPtr.Zero)
				id_getPageSegMode = JNIEnv.GetMethodID (class_ref, "getPageSegMode", "()I");
			try {
				// CallIntMethod returns the Java int as a C# int, with no conversion or ownership
				// to handle.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_getPageSegMode);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPageSegMode", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the two-string Init callback, typed to return bool.
		/// </summary>
		static Delegate cb_init_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the two-argument Init.
		/// </summary>
		static Delegate GetInit_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_init_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_init_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_Init_Ljava_lang_String_Ljava_lang_String_);
			return cb_init_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both Java strings are read without taking ownership and passed to the two-argument Init.
		/// Its bool result goes back to Java as the method's boolean.
		/// </summary>
		static bool n_Init_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.Init (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// This ID is kept separate from the three-argument overload's ID because JNI identifies a
		/// method by name and signature, and the two init methods differ only in signature.
		/// </summary>
		static IntPtr id_init_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='init' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("init", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetInit_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool Init (string p0, string p1)
		{
			// Resolved against class_ref with the two-string signature.
			if (id_init_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_init_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// Two Java strings are created here, and each local reference belongs to this method
			// until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The order of slots must follow the JNI signature: the first string, then the
				// second.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// Same branch rule; the boolean result is returned from either branch.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_init_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
			} finally {
				// Both local references are released whether init returns true, returns false or
				// throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the three-argument Init callback.
		/// </summary>
		static Delegate cb_init_Ljava_lang_String_Ljava_lang_String_I;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the three-argument Init.
		/// </summary>
		static Delegate GetInit_Ljava_lang_String_Ljava_lang_String_IHandler ()
		{
			if (cb_init_Ljava_lang_String_Ljava_lang_String_I == null)
				cb_init_Ljava_lang_String_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, int, bool>) n_Init_Ljava_lang_String_Ljava_lang_String_I);
			return cb_init_Ljava_lang_String_Ljava_lang_String_I;
		}

		/// <summary>
		/// Converts the two string handles without taking ownership, passes the int through
		/// unchanged and returns the bool from the three-argument Init.
		/// </summary>
		static bool n_Init_Ljava_lang_String_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.Init (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for init with signature (Ljava/lang/String;Ljava/lang/String;I)Z.
		/// </summary>
		static IntPtr id_init_Ljava_lang_String_Ljava_lang_String_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='init' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int']]"
		[Register ("init", "(Ljava/lang/String;Ljava/lang/String;I)Z", "GetInit_Ljava_lang_String_Ljava_lang_String_IHandler")]
		public virtual unsafe bool Init (string p0, string p1, int p2)
		{
			// Lazy lookup of the three-argument init ID.
			if (id_init_Ljava_lang_String_Ljava_lang_String_I == IntPtr.Zero)
				id_init_Ljava_lang_String_Ljava_lang_String_I = JNIEnv.GetMethodID (class_ref, "init", "(Ljava/lang/String;Ljava/lang/String;I)Z");
			// Local references to both Java strings, owned until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// Three slots, two string references followed by the int, matching the (String,
				// String, int) signature.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (p2);
				// Exact-type check before the call, as in the two-argument overload.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_init_Ljava_lang_String_Ljava_lang_String_I, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "init", "(Ljava/lang/String;Ljava/lang/String;I)Z"), __args);
			} finally {
				// Frees both string references on every exit path; the int needs no cleanup.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the MeanConfidence callback.
		/// </summary>
		static Delegate cb_meanConfidence;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the MeanConfidence Register attribute.
		/// </summary>
		static Delegate GetMeanConfidenceHandler ()
		{
			if (cb_meanConfidence == null)
				cb_meanConfidence = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_MeanConfidence);
			return cb_meanConfidence;
		}

		/// <summary>
		/// Returns the int from the override unchanged to Java.
		/// </summary>
		static int n_MeanConfidence (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MeanConfidence ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for meanConfidence, signature ()I.
		/// </summary>
		static IntPtr id_meanConfidence;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='meanConfidence' and count(parameter)=0]"
		[Register ("meanConfidence", "()I", "GetMeanConfidenceHandler")]
		public virtual int MeanConfidence ()
		{
			// Lazy lookup of the meanConfidence ID against class_ref.
			if (id_meanConfidence == IntPtr.Zero)
				id_meanConfidence = JNIEnv.GetMethodID (class_ref, "meanConfidence", "()I");
			try {
				// The int comes straight back from the Java call, with no references involved.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_meanConfidence);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "meanConfidence", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the SetDebug callback, typed to take a bool.
		/// </summary>
		static Delegate cb_setDebug_Z;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the SetDebug Register attribute.
		/// </summary>
		static Delegate GetSetDebug_ZHandler ()
		{
			if (cb_setDebug_Z == null)
				cb_setDebug_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDebug_Z);
			return cb_setDebug_Z;
		}

		/// <summary>
		/// Passes the bool argument straight to the virtual SetDebug.
		/// </summary>
		static void n_SetDebug_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDebug (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setDebug, signature (Z)V.
		/// </summary>
		static IntPtr id_setDebug_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setDebug' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDebug", "(Z)V", "GetSetDebug_ZHandler")]
		public virtual unsafe void SetDebug (bool p0)
		{
			// Lazy lookup of the setDebug ID.
			if (id_setDebug_Z == IntPtr.Zero)
				id_setDebug_Z = JNIEnv.GetMethodID (class_ref, "setDebug", "(Z)V");
			try {
				// A bool JValue fills the boolean slot that the (Z)V signature expects.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDebug_Z, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDebug", "(Z)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Bitmap overload of the SetImage callback.
		/// </summary>
		static Delegate cb_setImage_Landroid_graphics_Bitmap_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the Bitmap SetImage overload.
		/// </summary>
		static Delegate GetSetImage_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_setImage_Landroid_graphics_Bitmap_ == null)
				cb_setImage_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Landroid_graphics_Bitmap_);
			return cb_setImage_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Callback for setImage(Bitmap): it wraps both the Java 'this' and the Bitmap argument,
		/// then calls the Bitmap overload.
		/// </summary>
		static void n_SetImage_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Bitmap is wrapped from its handle without taking ownership, because Java still
			// owns the argument reference. GetObject can return a peer that already exists for the
			// same Java object.
			global::Android.Graphics.Bitmap p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setImage with a Bitmap argument; each SetImage overload has its own ID.
		/// </summary>
		static IntPtr id_setImage_Landroid_graphics_Bitmap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
		[Register ("setImage", "(Landroid/graphics/Bitmap;)V", "GetSetImage_Landroid_graphics_Bitmap_Handler")]
		public virtual unsafe void SetImage (global::Android.Graphics.Bitmap p0)
		{
			// Lazy lookup of the Bitmap overload's ID.
			if (id_setImage_Landroid_graphics_Bitmap_ == IntPtr.Zero)
				id_setImage_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Landroid/graphics/Bitmap;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Bitmap's JValue carries its Java object reference in the single slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImage_Landroid_graphics_Bitmap_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Landroid/graphics/Bitmap;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the byte-array overload of the SetImage callback.
		/// </summary>
		static Delegate cb_setImage_arrayBIIII;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the byte-array overload.
		/// </summary>
		static Delegate GetSetImage_arrayBIIIIHandler ()
		{
			if (cb_setImage_arrayBIIII == null)
				cb_setImage_arrayBIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int, int, int, int>) n_SetImage_arrayBIIII);
			return cb_setImage_arrayBIIII;
		}

		/// <summary>
		/// Callback for the byte-array overload. The Java array is copied into a C# byte[], the
		/// override runs on that array, and the array's contents are then written back into the
		/// Java array so the Java caller sees any changes.
		/// </summary>
		static void n_SetImage_arrayBIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java array keeps its reference (DoNotTransfer). The C# array is a separate
			// object, which is why the copy-back below is needed.
			byte[] p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetImage (p0, p1, p2, p3, p4);
			// The copy-back is skipped when no array was produced, since there is nothing to write
			// from.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setImage with signature ([BIIII)V.
		/// </summary>
		static IntPtr id_setImage_arrayBIIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setImage' and count(parameter)=5 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("setImage", "([BIIII)V", "GetSetImage_arrayBIIIIHandler")]
		public virtual unsafe void SetImage (byte[] p0, int p1, int p2, int p3, int p4)
		{
			// Lazy lookup of the byte-array overload's ID.
			if (id_setImage_arrayBIIII == IntPtr.Zero)
				id_setImage_arrayBIIII = JNIEnv.GetMethodID (class_ref, "setImage", "([BIIII)V");
			// NewArray makes a Java byte array with the contents of the C# array. Because it is a
			// separate array, the finally block copies it back.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				// Five slots in signature order: the array reference, then the four ints exactly
				// as the caller passed them.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				__args [4] = new JValue (p4);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImage_arrayBIIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "([BIIII)V"), __args);
			} finally {
				// When the caller passed an array, the Java array's contents are copied back into
				// it so that any writes made by the Java method become visible to the caller. The
				// local reference is then freed. Both steps run even if the Java call throws.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Delegate cache for the Pix overload of the SetImage callback.
		/// </summary>
		static Delegate cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the Pix SetImage overload.
		/// </summary>
		static Delegate GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler ()
		{
			if (cb_setImage_Lcom_googlecode_leptonica_android_Pix_ == null)
				cb_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Lcom_googlecode_leptonica_android_Pix_);
			return cb_setImage_Lcom_googlecode_leptonica_android_Pix_;
		}

		/// <summary>
		/// Callback for setImage(Pix): it wraps the Pix argument without taking its reference and
		/// calls the Pix overload.
		/// </summary>
		static void n_SetImage_Lcom_googlecode_leptonica_android_Pix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject turns the handle into the C# Pix type, or into a peer that already exists
			// for it.
			global::Com.Googlecode.Leptonica.Android.Pix p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setImage with a Pix argument.
		/// </summary>
		static IntPtr id_setImage_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[Register ("setImage", "(Lcom/googlecode/leptonica/android/Pix;)V", "GetSetImage_Lcom_googlecode_leptonica_android_Pix_Handler")]
		public virtual unsafe void SetImage (global::Com.Googlecode.Leptonica.Android.Pix p0)
		{
			// Lazy lookup of the Pix overload's ID.
			if (id_setImage_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_setImage_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Pix's JValue carries its Java handle; ownership stays with the caller's
				// wrapper.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImage_Lcom_googlecode_leptonica_android_Pix_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Lcom/googlecode/leptonica/android/Pix;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the File overload of the SetImage callback.
		/// </summary>
		static Delegate cb_setImage_Ljava_io_File_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the File SetImage overload.
		/// </summary>
		static Delegate GetSetImage_Ljava_io_File_Handler ()
		{
			if (cb_setImage_Ljava_io_File_ == null)
				cb_setImage_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetImage_Ljava_io_File_);
			return cb_setImage_Ljava_io_File_;
		}

		/// <summary>
		/// Callback for setImage(File): it wraps the java.io.File argument and calls the File
		/// overload.
		/// </summary>
		static void n_SetImage_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The File wrapper does not take over the argument reference, which stays with the JNI
			// call.
			global::Java.IO.File p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetImage (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setImage with signature (Ljava/io/File;)V.
		/// </summary>
		static IntPtr id_setImage_Ljava_io_File_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='java.io.File']]"
		[Register ("setImage", "(Ljava/io/File;)V", "GetSetImage_Ljava_io_File_Handler")]
		public virtual unsafe void SetImage (global::Java.IO.File p0)
		{
			// Lazy lookup of the File overload's ID.
			if (id_setImage_Ljava_io_File_ == IntPtr.Zero)
				id_setImage_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "setImage", "(Ljava/io/File;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The File goes to Java as an object reference in the one slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setImage_Ljava_io_File_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setImage", "(Ljava/io/File;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the SetInputName callback.
		/// </summary>
		static Delegate cb_setInputName_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the SetInputName Register attribute.
		/// </summary>
		static Delegate GetSetInputName_Ljava_lang_String_Handler ()
		{
			if (cb_setInputName_Ljava_lang_String_ == null)
				cb_setInputName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetInputName_Ljava_lang_String_);
			return cb_setInputName_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the Java string argument without taking ownership and passes it to the virtual
		/// SetInputName.
		/// </summary>
		static void n_SetInputName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetInputName (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setInputName, signature (Ljava/lang/String;)V.
		/// </summary>
		static IntPtr id_setInputName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setInputName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setInputName", "(Ljava/lang/String;)V", "GetSetInputName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetInputName (string p0)
		{
			// Lazy lookup of the setInputName ID.
			if (id_setInputName_Ljava_lang_String_ == IntPtr.Zero)
				id_setInputName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setInputName", "(Ljava/lang/String;)V");
			// New Java string, with a local reference owned here until the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setInputName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInputName", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Frees the string's local reference on every exit path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the SetOutputName callback.
		/// </summary>
		static Delegate cb_setOutputName_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the SetOutputName Register attribute.
		/// </summary>
		static Delegate GetSetOutputName_Ljava_lang_String_Handler ()
		{
			if (cb_setOutputName_Ljava_lang_String_ == null)
				cb_setOutputName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOutputName_Ljava_lang_String_);
			return cb_setOutputName_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the string argument and calls the virtual SetOutputName, so an override
		/// receives a C# string.
		/// </summary>
		static void n_SetOutputName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOutputName (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setOutputName, signature (Ljava/lang/String;)V.
		/// </summary>
		static IntPtr id_setOutputName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setOutputName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setOutputName", "(Ljava/lang/String;)V", "GetSetOutputName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetOutputName (string p0)
		{
			// Lazy lookup of the setOutputName ID.
			if (id_setOutputName_Ljava_lang_String_ == IntPtr.Zero)
				id_setOutputName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setOutputName", "(Ljava/lang/String;)V");
			// The string is converted before the try, so the finally block always has its
			// reference to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setOutputName_Ljava_lang_String_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOutputName", "(Ljava/lang/String;)V"), __args);
			} finally {
				// Releases the local reference whether or not setOutputName throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Delegate cache for the SetPageSegMode callback.
		/// </summary>
		static Delegate cb_setPageSegMode_I;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the SetPageSegMode Register attribute.
		/// </summary>
		static Delegate GetSetPageSegMode_IHandler ()
		{
			if (cb_setPageSegMode_I == null)
				cb_setPageSegMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPageSegMode_I);
			return cb_setPageSegMode_I;
		}

		/// <summary>
		/// Passes the int argument through unchanged to the virtual SetPageSegMode.
		/// </summary>
		static void n_SetPageSegMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPageSegMode (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setPageSegMode, signature (I)V.
		/// </summary>
		static IntPtr id_setPageSegMode_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setPageSegMode' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPageSegMode", "(I)V", "GetSetPageSegMode_IHandler")]
		public virtual unsafe void SetPageSegMode (int p0)
		{
			// Lazy lookup of the setPageSegMode ID.
			if (id_setPageSegMode_I == IntPtr.Zero)
				id_setPageSegMode_I = JNIEnv.GetMethodID (class_ref, "setPageSegMode", "(I)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The int goes to Java by value; this wrapper does not compare it with the
				// PageSegMode constants.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPageSegMode_I, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPageSegMode", "(I)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the Rect overload of the SetRectangle callback.
		/// </summary>
		static Delegate cb_setRectangle_Landroid_graphics_Rect_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the Rect SetRectangle overload.
		/// </summary>
		static Delegate GetSetRectangle_Landroid_graphics_Rect_Handler ()
		{
			if (cb_setRectangle_Landroid_graphics_Rect_ == null)
				cb_setRectangle_Landroid_graphics_Rect_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRectangle_Landroid_graphics_Rect_);
			return cb_setRectangle_Landroid_graphics_Rect_;
		}

		/// <summary>
		/// Callback for setRectangle(Rect): it wraps the Rect argument without taking its reference
		/// and calls the Rect overload.
		/// </summary>
		static void n_SetRectangle_Landroid_graphics_Rect_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject returns the C# Rect peer for the Java handle.
			global::Android.Graphics.Rect p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetRectangle (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setRectangle with signature (Landroid/graphics/Rect;)V.
		/// </summary>
		static IntPtr id_setRectangle_Landroid_graphics_Rect_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setRectangle' and count(parameter)=1 and parameter[1][@type='android.graphics.Rect']]"
		[Register ("setRectangle", "(Landroid/graphics/Rect;)V", "GetSetRectangle_Landroid_graphics_Rect_Handler")]
		public virtual unsafe void SetRectangle (global::Android.Graphics.Rect p0)
		{
			// Lazy lookup of the Rect overload's ID.
			if (id_setRectangle_Landroid_graphics_Rect_ == IntPtr.Zero)
				id_setRectangle_Landroid_graphics_Rect_ = JNIEnv.GetMethodID (class_ref, "setRectangle", "(Landroid/graphics/Rect;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The Rect goes to Java as an object reference in a single slot.
				__args [0] = new JValue (p0);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRectangle_Landroid_graphics_Rect_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRectangle", "(Landroid/graphics/Rect;)V"), __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the four-int overload of the SetRectangle callback.
		/// </summary>
		static Delegate cb_setRectangle_IIII;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Register attribute of the four-int overload.
		/// </summary>
		static Delegate GetSetRectangle_IIIIHandler ()
		{
			if (cb_setRectangle_IIII == null)
				cb_setRectangle_IIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int, int>) n_SetRectangle_IIII);
			return cb_setRectangle_IIII;
		}

		/// <summary>
		/// Passes the four ints unchanged, in order, to the four-int SetRectangle.
		/// </summary>
		static void n_SetRectangle_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetRectangle (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// Separate ID for the (IIII)V overload; both overloads share the Java name setRectangle.
		/// </summary>
		static IntPtr id_setRectangle_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setRectangle' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("setRectangle", "(IIII)V", "GetSetRectangle_IIIIHandler")]
		public virtual unsafe void SetRectangle (int p0, int p1, int p2, int p3)
		{
			// Lazy lookup of the four-int overload's ID.
			if (id_setRectangle_IIII == IntPtr.Zero)
				id_setRectangle_IIII = JNIEnv.GetMethodID (class_ref, "setRectangle", "(IIII)V");
			try {
				// Four int slots, in the order given. No references are created, so the finally
				// block has nothing to free.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				__args [3] = new JValue (p3);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setRectangle_IIII, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setRectangle", "(IIII)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='OEM_CUBE_ONLY']"
		[Register ("OEM_CUBE_ONLY")]
		public const int OemCubeOnly = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='OEM_DEFAULT']"
		[Register ("OEM_DEFAULT")]
		public const int OemDefault = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='OEM_TESSERACT_CUBE_COMBINED']"
		[Register ("OEM_TESSERACT_CUBE_COMBINED")]
		public const int OemTesseractCubeCombined = (int) 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='OEM_TESSERACT_ONLY']"
		[Register ("OEM_TESSERACT_ONLY")]
		public const int OemTesseractOnly = (int) 0;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='VAR_CHAR_BLACKLIST']"
		[Register ("VAR_CHAR_BLACKLIST")]
		public const string VarCharBlacklist = "tessedit_char_blacklist";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='VAR_CHAR_WHITELIST']"
		[Register ("VAR_CHAR_WHITELIST")]
		public const string VarCharWhitelist = "tessedit_char_whitelist";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='VAR_FALSE']"
		[Register ("VAR_FALSE")]
		public const string VarFalse = "F";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='VAR_SAVE_BLOB_CHOICES']"
		[Register ("VAR_SAVE_BLOB_CHOICES")]
		public const string VarSaveBlobChoices = "save_blob_choices";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/field[@name='VAR_TRUE']"
		[Register ("VAR_TRUE")]
		public const string VarTrue = "T";

		/// <summary>
		/// Delegate cache for the SetVariable callback, typed to return bool.
		/// </summary>
		static Delegate cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the SetVariable Register attribute.
		/// </summary>
		static Delegate GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setVariable_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_SetVariable_Ljava_lang_String_Ljava_lang_String_);
			return cb_setVariable_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both string arguments are read without taking ownership, and the bool result of the
		/// virtual SetVariable is returned to Java.
		/// </summary>
		static bool n_SetVariable_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.SetVariable (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for setVariable, signature (Ljava/lang/String;Ljava/lang/String;)Z.
		/// </summary>
		static IntPtr id_setVariable_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='setVariable' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z", "GetSetVariable_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe bool SetVariable (string p0, string p1)
		{
			// Lazy lookup of the setVariable ID.
			if (id_setVariable_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setVariable_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z");
			// Two Java strings are created, one for each argument, in argument order.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The first slot holds the first argument's string and the second slot the second,
				// as the signature requires.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_setVariable_Ljava_lang_String_Ljava_lang_String_, __args);
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z"), __args);
			} finally {
				// Both local references are freed after the boolean has been obtained, or when the
				// call throws.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Delegate cache for the Stop callback.
		/// </summary>
		static Delegate cb_stop;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the Stop Register attribute.
		/// </summary>
		static Delegate GetStopHandler ()
		{
			if (cb_stop == null)
				cb_stop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Stop);
			return cb_stop;
		}

		/// <summary>
		/// Callback for stop: it resolves the peer and calls the virtual Stop, with no arguments to
		/// convert.
		/// </summary>
		static void n_Stop (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Stop ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for stop, signature ()V.
		/// </summary>
		static IntPtr id_stop;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='stop' and count(parameter)=0]"
		[Register ("stop", "()V", "GetStopHandler")]
		public virtual void Stop ()
		{
			// Lazy lookup of the stop ID, shared by all instances.
			if (id_stop == IntPtr.Zero)
				id_stop = JNIEnv.GetMethodID (class_ref, "stop", "()V");
			try {
				// Same branch choice as Clear and End.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_stop);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "stop", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the WordConfidences callback, returning an array handle.
		/// </summary>
		static Delegate cb_wordConfidences;
#pragma warning disable 0169
		/// <summary>
		/// Factory named in the WordConfidences Register attribute.
		/// </summary>
		static Delegate GetWordConfidencesHandler ()
		{
			if (cb_wordConfidences == null)
				cb_wordConfidences = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_WordConfidences);
			return cb_wordConfidences;
		}

		/// <summary>
		/// The C# int[] that the override returns becomes a new Java int array, and its local
		/// reference is returned to Java.
		/// </summary>
		static IntPtr n_WordConfidences (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.TessBaseAPI __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray ( __this.WordConfidences ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for wordConfidences, signature ()[I.
		/// </summary>
		static IntPtr id_wordConfidences;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI']/method[@name='wordConfidences' and count(parameter)=0]"
		[Register ("wordConfidences", "()[I", "GetWordConfidencesHandler")]
		public virtual int[] WordConfidences ()
		{
			// Lazy lookup of the wordConfidences ID.
			if (id_wordConfidences == IntPtr.Zero)
				id_wordConfidences = JNIEnv.GetMethodID (class_ref, "wordConfidences", "()[I");
			try {

				// GetArray with TransferLocalRef builds a C# int[] from the Java array and
				// releases the returned reference. The caller receives the C# array, not the Java
				// one.
				if (GetType () == ThresholdType)
					return (int[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_wordConfidences), JniHandleOwnership.TransferLocalRef, typeof (int));
				else
					return (int[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "wordConfidences", "()[I")), JniHandleOwnership.TransferLocalRef, typeof (int));
			} finally {
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']"
		[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI$PageIteratorLevel", DoNotGenerateAcw=true)]
		public sealed partial class PageIteratorLevel : global::Java.Lang.Object {
			/// <summary>
			/// Class reference cache for the nested Java class PageIteratorLevel. It is separate
			/// from the outer class's field because each class has its own reference.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves the nested class by its binary name with the $ separator, caching it on the
			/// first read.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$PageIteratorLevel", ref java_class_handle);
				}
			}

			/// <summary>
			/// Non-virtual target class for this type's members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Runtime type against which this class compares GetType().
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (PageIteratorLevel); }
			}

			/// <summary>
			/// Internal, so only code in this assembly wraps existing Java instances of this sealed
			/// class.
			/// </summary>
			internal PageIteratorLevel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for the nested class's no-argument Java constructor; this static
			/// field is separate from the outer class's id_ctor.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/constructor[@name='TessBaseAPI.PageIteratorLevel' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PageIteratorLevel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Skips creation when a Java object is already attached, as the outer constructors
				// do.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (PageIteratorLevel)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}


					// Lazy lookup of the constructor ID against the nested class reference.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor after SetHandle has bound the allocated object to
					// this peer.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/field[@name='RIL_BLOCK']"
			[Register ("RIL_BLOCK")]
			public const int RilBlock = (int) 0;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/field[@name='RIL_PARA']"
			[Register ("RIL_PARA")]
			public const int RilPara = (int) 1;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/field[@name='RIL_SYMBOL']"
			[Register ("RIL_SYMBOL")]
			public const int RilSymbol = (int) 4;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/field[@name='RIL_TEXTLINE']"
			[Register ("RIL_TEXTLINE")]
			public const int RilTextline = (int) 2;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageIteratorLevel']/field[@name='RIL_WORD']"
			[Register ("RIL_WORD")]
			public const int RilWord = (int) 3;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']"
		[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI$PageSegMode", DoNotGenerateAcw=true)]
		public sealed partial class PageSegMode : global::Java.Lang.Object {
			/// <summary>
			/// Class reference cache for the nested Java class PageSegMode.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves TessBaseAPI$PageSegMode on first use and returns the cached reference after
			/// that.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$PageSegMode", ref java_class_handle);
				}
			}

			/// <summary>
			/// Non-virtual target class for PageSegMode's members.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Runtime type that GetType() is compared with in this class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (PageSegMode); }
			}

			/// <summary>
			/// Internal wrapping constructor used when a Java PageSegMode already exists.
			/// </summary>
			internal PageSegMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Constructor ID for PageSegMode's no-argument Java constructor, shared by every
			/// instance.
			/// </summary>
			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/constructor[@name='TessBaseAPI.PageSegMode' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe PageSegMode () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// An existing handle ends construction early, so no second Java object is made.
				if (Handle != IntPtr.Zero)
					return;

				try {
					if (GetType () != typeof (PageSegMode)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}


					// Lazy lookup of the PageSegMode constructor ID.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor on the already bound object.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_AUTO']"
			[Register ("PSM_AUTO")]
			public const int PsmAuto = (int) 3;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_AUTO_ONLY']"
			[Register ("PSM_AUTO_ONLY")]
			public const int PsmAutoOnly = (int) 2;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_AUTO_OSD']"
			[Register ("PSM_AUTO_OSD")]
			public const int PsmAutoOsd = (int) 1;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_CIRCLE_WORD']"
			[Register ("PSM_CIRCLE_WORD")]
			public const int PsmCircleWord = (int) 9;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_COUNT']"
			[Register ("PSM_COUNT")]
			public const int PsmCount = (int) 13;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_OSD_ONLY']"
			[Register ("PSM_OSD_ONLY")]
			public const int PsmOsdOnly = (int) 0;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_BLOCK']"
			[Register ("PSM_SINGLE_BLOCK")]
			public const int PsmSingleBlock = (int) 6;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_BLOCK_VERT_TEXT']"
			[Register ("PSM_SINGLE_BLOCK_VERT_TEXT")]
			public const int PsmSingleBlockVertText = (int) 5;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_CHAR']"
			[Register ("PSM_SINGLE_CHAR")]
			public const int PsmSingleChar = (int) 10;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_COLUMN']"
			[Register ("PSM_SINGLE_COLUMN")]
			public const int PsmSingleColumn = (int) 4;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_LINE']"
			[Register ("PSM_SINGLE_LINE")]
			public const int PsmSingleLine = (int) 7;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SINGLE_WORD']"
			[Register ("PSM_SINGLE_WORD")]
			public const int PsmSingleWord = (int) 8;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SPARSE_TEXT']"
			[Register ("PSM_SPARSE_TEXT")]
			public const int PsmSparseText = (int) 11;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.PageSegMode']/field[@name='PSM_SPARSE_TEXT_OSD']"
			[Register ("PSM_SPARSE_TEXT_OSD")]
			public const int PsmSparseTextOsd = (int) 12;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.googlecode.tesseract.android']/interface[@name='TessBaseAPI.ProgressNotifier']"
		[Register ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier", "", "Com.Googlecode.Tesseract.Android.TessBaseAPI/IProgressNotifierInvoker")]
		public partial interface IProgressNotifier : IJavaObject, IDisposable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/interface[@name='TessBaseAPI.ProgressNotifier']/method[@name='onProgressValues' and count(parameter)=1 and parameter[1][@type='com.googlecode.tesseract.android.TessBaseAPI.ProgressValues']]"
			[Register ("onProgressValues", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressValues;)V", "GetOnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_Handler:Com.Googlecode.Tesseract.Android.TessBaseAPI/IProgressNotifierInvoker, Tess.Binding")]
			void OnProgressValues (global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0);

		}

		/// <summary>
		/// Lets C# call a Java object that implements ProgressNotifier through the
		/// IProgressNotifier interface. It checks the handle's type, keeps a global reference to
		/// that object's own class, and calls onProgressValues on it.
		/// </summary>
		[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier", DoNotGenerateAcw=true)]
		internal class IProgressNotifierInvoker : global::Java.Lang.Object, IProgressNotifier {

			/// <summary>
			/// Class reference for the interface itself, found when the type is first initialized.
			/// Validate checks incoming handles against it.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier");
			/// <summary>
			/// Per-instance global reference to the runtime class of the wrapped Java object, not
			/// to the interface. Method IDs looked up on it resolve to that class's implementation.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Here ThresholdClass answers with the wrapped object's own class rather than a fixed
			/// bound class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// ThresholdType names this invoker type.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IProgressNotifierInvoker); }
			}

			/// <summary>
			/// Returns the IProgressNotifier view of a Java handle; transfer states whether the
			/// wrapper takes over the reference.
			/// </summary>
			public static new IProgressNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.IProgressNotifier> (handle, transfer);
			}

			/// <summary>
			/// Validate runs before the base constructor because it is evaluated inside the
			/// constructor's base call. A handle that is not a ProgressNotifier therefore throws
			/// InvalidCastException before any wrapper exists, and the message names the handle's
			/// actual Java class and the expected interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.tesseract.android.TessBaseAPI.ProgressNotifier"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference before the base class disposes. Zeroing the field
			/// makes a second Dispose skip the delete instead of freeing the same reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference. That reference is promoted to a global one
			/// so the class stays valid across calls and threads, and the local reference is then
			/// dropped at once.
			/// </summary>
			public IProgressNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr __class_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (__class_ref);
				JNIEnv.DeleteLocalRef (__class_ref);
			}

			/// <summary>
			/// Delegate cache for the OnProgressValues callback, shared by all invokers.
			/// </summary>
			static Delegate cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
#pragma warning disable 0169
			/// <summary>
			/// Factory that the interface's Register attribute names, together with this invoker
			/// type and assembly.
			/// </summary>
			static Delegate GetOnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_Handler ()
			{
				if (cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ == null)
					cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_);
				return cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
			}

			/// <summary>
			/// Java-to-C# entry for onProgressValues. It finds the C# implementation of
			/// IProgressNotifier for the Java 'this' and wraps the ProgressValues argument without
			/// taking over its reference.
			/// </summary>
			static void n_OnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.IProgressNotifier __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.IProgressNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0 = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnProgressValues (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// An instance field, unlike the static IDs elsewhere, because it is looked up against
			/// this instance's own class_ref, and different wrapped objects can have different
			/// classes.
			/// </summary>
			IntPtr id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
			public unsafe void OnProgressValues (global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0)
			{
				if (id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ == IntPtr.Zero)
					id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ = JNIEnv.GetMethodID (class_ref, "onProgressValues", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressValues;)V");
				// Interface calls are always virtual. There is no ThresholdType check, because the
				// target is the Java object's own implementation.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				JNIEnv.CallVoidMethod (Handle, id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_, __args);
			}

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']"
		[global::Android.Runtime.Register ("com/googlecode/tesseract/android/TessBaseAPI$ProgressValues", DoNotGenerateAcw=true)]
		public partial class ProgressValues : global::Java.Lang.Object {
			/// <summary>
			/// Class reference cache for the nested Java class ProgressValues.
			/// </summary>
			internal new static IntPtr java_class_handle;
			/// <summary>
			/// Resolves TessBaseAPI$ProgressValues lazily; all of this class's method IDs are
			/// looked up against it.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$ProgressValues", ref java_class_handle);
				}
			}

			/// <summary>
			/// Non-virtual target class for the ProgressValues getters.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ProgressValues); }
			}

			/// <summary>
			/// Protected wrapping constructor, available to the runtime and to C# subclasses, for a
			/// Java object that already exists.
			/// </summary>
			protected ProgressValues (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// ID of the Java constructor whose first parameter is a TessBaseAPI, followed by five
			/// ints.
			/// </summary>
			static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_IIIII;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/constructor[@name='TessBaseAPI.ProgressValues' and count(parameter)=6 and parameter[1][@type='com.googlecode.tesseract.android.TessBaseAPI'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
			[global::Android.Runtime.Register (".ctor", "(Lcom/googlecode/tesseract/android/TessBaseAPI;IIIII)V", "")]
			public unsafe ProgressValues (global::Com.Googlecode.Tesseract.Android.TessBaseAPI __self, int p1, int p2, int p3, int p4, int p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same early exit when the Java side already supplied the object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// Six slots in signature order: the TessBaseAPI instance first, then the five
					// ints as passed.
					JValue* __args = stackalloc JValue [6];
					__args [0] = new JValue (__self);
					__args [1] = new JValue (p1);
					__args [2] = new JValue (p2);
					__args [3] = new JValue (p3);
					__args [4] = new JValue (p4);
					__args [5] = new JValue (p5);
					// For a C# subclass, the JNI signature is built at run time. Its first
					// parameter type is the JNI name of the type that declares the runtime type,
					// followed by five ints.
					if (GetType () != typeof (ProgressValues)) {
						SetHandle (
								global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(L" + global::Android.Runtime.JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";IIIII)V", __args),
								JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(L" + global::Android.Runtime.JNIEnv.GetJniName (((global::System.Reflection.MemberInfo) GetType ()).DeclaringType) + ";IIIII)V", __args);
						return;
					}

					// The plain path uses the fixed signature with TessBaseAPI as the first
					// parameter, and caches its ID.
					if (id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_IIIII == IntPtr.Zero)
						id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_IIIII = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/tesseract/android/TessBaseAPI;IIIII)V");
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_IIIII, __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the six-argument Java constructor on the bound object with the same
					// argument array.
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_IIIII, __args);
				} finally {
				}
			}

			/// <summary>
			/// Delegate cache for the BoundingBoxBottom callback.
			/// </summary>
			static Delegate cb_getBoundingBoxBottom;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the BoundingBoxBottom Register attribute.
			/// </summary>
			static Delegate GetGetBoundingBoxBottomHandler ()
			{
				if (cb_getBoundingBoxBottom == null)
					cb_getBoundingBoxBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxBottom);
				return cb_getBoundingBoxBottom;
			}

			/// <summary>
			/// Callback for getBoundingBoxBottom: it returns the override's int to Java directly.
			/// </summary>
			static int n_GetBoundingBoxBottom (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxBottom;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getBoundingBoxBottom, signature ()I.
			/// </summary>
			static IntPtr id_getBoundingBoxBottom;
			/// <summary>
			/// Reads the int from Java getBoundingBoxBottom. The subclass branch targets the
			/// ProgressValues Java class non-virtually.
			/// </summary>
			public virtual int BoundingBoxBottom {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxBottom' and count(parameter)=0]"
				[Register ("getBoundingBoxBottom", "()I", "GetGetBoundingBoxBottomHandler")]
				get {
					if (id_getBoundingBoxBottom == IntPtr.Zero)
						id_getBoundingBoxBottom = JNIEnv.GetMethodID (class_ref, "getBoundingBoxBottom", "()I");
					try {
						// An exact ProgressValues type takes the virtual call, and any C# subclass
						// takes the non-virtual one.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getBoundingBoxBottom);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxBottom", "()I"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the BoundingBoxLeft callback.
			/// </summary>
			static Delegate cb_getBoundingBoxLeft;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the BoundingBoxLeft Register attribute.
			/// </summary>
			static Delegate GetGetBoundingBoxLeftHandler ()
			{
				if (cb_getBoundingBoxLeft == null)
					cb_getBoundingBoxLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxLeft);
				return cb_getBoundingBoxLeft;
			}

			/// <summary>
			/// Callback for getBoundingBoxLeft: it passes the override's int back unchanged.
			/// </summary>
			static int n_GetBoundingBoxLeft (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxLeft;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getBoundingBoxLeft, cached on the first read.
			/// </summary>
			static IntPtr id_getBoundingBoxLeft;
			/// <summary>
			/// Int getter backed by Java getBoundingBoxLeft; each read makes a fresh JNI call.
			/// </summary>
			public virtual int BoundingBoxLeft {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxLeft' and count(parameter)=0]"
				[Register ("getBoundingBoxLeft", "()I", "GetGetBoundingBoxLeftHandler")]
				get {
					if (id_getBoundingBoxLeft == IntPtr.Zero)
						id_getBoundingBoxLeft = JNIEnv.GetMethodID (class_ref, "getBoundingBoxLeft", "()I");
					try {
						// Same branch rule as BoundingBoxBottom.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getBoundingBoxLeft);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxLeft", "()I"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the BoundingBoxRight callback.
			/// </summary>
			static Delegate cb_getBoundingBoxRight;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the BoundingBoxRight Register attribute.
			/// </summary>
			static Delegate GetGetBoundingBoxRightHandler ()
			{
				if (cb_getBoundingBoxRight == null)
					cb_getBoundingBoxRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxRight);
				return cb_getBoundingBoxRight;
			}

			/// <summary>
			/// Callback for getBoundingBoxRight, returning the override's int.
			/// </summary>
			static int n_GetBoundingBoxRight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxRight;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getBoundingBoxRight, signature ()I.
			/// </summary>
			static IntPtr id_getBoundingBoxRight;
			/// <summary>
			/// Int getter backed by Java getBoundingBoxRight; no value is cached on the C# side.
			/// </summary>
			public virtual int BoundingBoxRight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxRight' and count(parameter)=0]"
				[Register ("getBoundingBoxRight", "()I", "GetGetBoundingBoxRightHandler")]
				get {
					if (id_getBoundingBoxRight == IntPtr.Zero)
						id_getBoundingBoxRight = JNIEnv.GetMethodID (class_ref, "getBoundingBoxRight", "()I");
					try {
						// The subclass branch resolves getBoundingBoxRight on ThresholdClass on
						// each call.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getBoundingBoxRight);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxRight", "()I"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the BoundingBoxTop callback.
			/// </summary>
			static Delegate cb_getBoundingBoxTop;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the BoundingBoxTop Register attribute.
			/// </summary>
			static Delegate GetGetBoundingBoxTopHandler ()
			{
				if (cb_getBoundingBoxTop == null)
					cb_getBoundingBoxTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxTop);
				return cb_getBoundingBoxTop;
			}

			/// <summary>
			/// Callback for getBoundingBoxTop, passing the int straight back to Java.
			/// </summary>
			static int n_GetBoundingBoxTop (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxTop;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getBoundingBoxTop, cached on the first read.
			/// </summary>
			static IntPtr id_getBoundingBoxTop;
			/// <summary>
			/// Int getter backed by Java getBoundingBoxTop, with the same pattern as the other
			/// bounding-box getters.
			/// </summary>
			public virtual int BoundingBoxTop {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxTop' and count(parameter)=0]"
				[Register ("getBoundingBoxTop", "()I", "GetGetBoundingBoxTopHandler")]
				get {
					if (id_getBoundingBoxTop == IntPtr.Zero)
						id_getBoundingBoxTop = JNIEnv.GetMethodID (class_ref, "getBoundingBoxTop", "()I");
					try {
						// Virtual call for an exact ProgressValues, non-virtual call for a
						// subclass.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getBoundingBoxTop);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxTop", "()I"));
					} finally {
					}
				}
			}

			/// <summary>
			/// Delegate cache for the Percent callback.
			/// </summary>
			static Delegate cb_getPercent;
#pragma warning disable 0169
			/// <summary>
			/// Factory named in the Percent Register attribute.
			/// </summary>
			static Delegate GetGetPercentHandler ()
			{
				if (cb_getPercent == null)
					cb_getPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPercent);
				return cb_getPercent;
			}

			/// <summary>
			/// Callback for getPercent: it returns the override's int unchanged.
			/// </summary>
			static int n_GetPercent (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Percent;
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for getPercent, signature ()I.
			/// </summary>
			static IntPtr id_getPercent;
			/// <summary>
			/// Reads the int from Java getPercent. The value is returned as Java gives it, with no
			/// range check here.
			/// </summary>
			public virtual int Percent {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getPercent' and count(parameter)=0]"
				[Register ("getPercent", "()I", "GetGetPercentHandler")]
				get {
					if (id_getPercent == IntPtr.Zero)
						id_getPercent = JNIEnv.GetMethodID (class_ref, "getPercent", "()I");
					try {
						// Same exact-type test as the other ProgressValues getters, choosing the
						// virtual or the non-virtual call.
						if (GetType () == ThresholdType)
							return JNIEnv.CallIntMethod  (Handle, id_getPercent);
						else
							return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPercent", "()I"));
					} finally {
					}
				}
			}
		}
	}
}
