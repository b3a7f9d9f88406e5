/*
 * Wraps the Java class named in the Register attribute so managed code can call its constructors
 * and methods through JNI, and so Java can call back into managed overrides. Each instance member
 * caches its JNI method ID in a static field on first use, then calls through the object's Handle.
 * When the runtime type is a managed subclass, the member instead calls non-virtually on the class
 * resolved by class_ref. Each virtual member is paired with a Get...Handler method and a static n_
 * callback that map the Java receiver back to its managed wrapper. Non-null array arguments are
 * copied into Java arrays before a call and copied back afterwards.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
    [Register("com/googlecode/leptonica/android/Pix", DoNotGenerateAcw = true)]
    public partial class Pix : Java.Lang.Object
    {
        /// <summary>
        /// Holds the JNI class reference once FindClass has resolved it; it is passed by ref so the
        /// first lookup fills it in and later reads reuse it.
        /// </summary>
        internal static nint java_class_handle;

        /// <summary>
        /// Each id_ field starts at zero and is filled by the first call that needs it, then
        /// reused. Each cb_ field holds a delegate built once by its Get...Handler method, so the
        /// same delegate stays referenced for native callbacks.
        /// </summary>
        static IntPtr id_ctor_J;
        static IntPtr id_ctor_III;
        static Delegate cb_getDepth;
        static IntPtr id_getDepth;
        static Delegate cb_getHeight;
        static IntPtr id_getHeight;
        static Delegate cb_getNativePix;
        static IntPtr id_getNativePix;
        static Delegate cb_getRect;
        static IntPtr id_getRect;
        static Delegate cb_getWidth;
        static IntPtr id_getWidth;
        static Delegate cb_clone;
        static IntPtr id_clone;
        static Delegate cb_copy;
        static IntPtr id_copy;
        static IntPtr id_createFromPix_arrayBIII;
        static Delegate cb_getData;
        static IntPtr id_getData;
        static Delegate cb_getDimensions;
        static IntPtr id_getDimensions;
        static Delegate cb_getDimensions_arrayI;
        static IntPtr id_getDimensions_arrayI;
        static Delegate cb_getPixel_II;
        static IntPtr id_getPixel_II;
        static Delegate cb_invert;
        static IntPtr id_invert;
        static Delegate cb_recycle;
        static IntPtr id_recycle;
        static Delegate cb_setPixel_III;
        static IntPtr id_setPixel_III;

        /// <summary>
        /// Resolves the Java class on first access and returns the cached reference afterwards;
        /// every cached method-ID lookup and every non-virtual call in this class goes through it.
        /// </summary>
        internal static nint class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/googlecode/leptonica/android/Pix", ref java_class_handle);
            }
        }

        /// <summary>
        /// ThresholdType is compared with GetType() in each instance member: equal means a plain
        /// Pix, while different means a managed subclass that needs the non-virtual path against
        /// ThresholdClass.
        /// </summary>
        protected override nint ThresholdClass { get { return class_ref; } }

        protected override global::System.Type ThresholdType { get { return typeof (Pix); } }

        /// <summary>
        /// Wraps a Java object that already exists; transfer decides whether this wrapper takes
        /// over the passed reference or leaves it with the caller.
        /// </summary>
        protected Pix(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance, passing p0 as the single long argument of the (J)V
        /// constructor.
        /// </summary>
        [Register(".ctor", "(J)V", "")]
        public unsafe Pix(long p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means this wrapper is already bound to a Java object, so no second
            // instance is created.
            if (Handle != IntPtr.Zero)
                return;

            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0);
            // For a managed subclass, the instance is created from GetType() and the signature
            // string, so the Java side builds the subclass's counterpart rather than a plain Pix.
            // This path does not use the cached constructor ID.
            if (GetType() != typeof(Pix))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(J)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(J)V", args);
                return;
            }

            if (id_ctor_J == IntPtr.Zero)
                id_ctor_J = JNIEnv.GetMethodID(class_ref, "<init>", "(J)V");
            // Creation happens in two steps: the new object's local reference is stored on this
            // wrapper with ownership transferred, and only then does the Java constructor run, so
            // the wrapper is already bound while it executes.
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_J, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_J, args);
        }

        /// <summary>
        /// Follows the same creation steps as the long constructor, with p0, p1 and p2 passed in
        /// that order as the three int arguments of (III)V.
        /// </summary>
        [Register(".ctor", "(III)V", "")]
        public unsafe Pix(int p0, int p1, int p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            JValue* args = stackalloc JValue[3];
            args[0] = new JValue(p0);
            args[1] = new JValue(p1);
            args[2] = new JValue(p2);
            if (GetType() != typeof(Pix))
            {
                SetHandle(JNIEnv.StartCreateInstance(GetType(), "(III)V", args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance(Handle, "(III)V", args);
                return;
            }

            // The ID is cached only for the plain Pix path; the subclass branch above resolves its
            // constructor by signature on each call.
            if (id_ctor_III == IntPtr.Zero)
                id_ctor_III = JNIEnv.GetMethodID(class_ref, "<init>", "(III)V");
            SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_III, args), JniHandleOwnership.TransferLocalRef);
            JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_III, args);
        }

        /// <summary>
        /// Named in the Register attribute on getDepth. It builds the delegate around n_GetDepth
        /// once, wrapped by JNINativeWrapper, and returns the cached instance on later calls.
        /// </summary>
        static Delegate GetGetDepthHandler()
        {
            if (cb_getDepth == null)
                cb_getDepth = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetDepth));
            return cb_getDepth;
        }

        /// <summary>
        /// Entry point when Java calls getDepth on an object backed by a managed subclass. The Java
        /// receiver is mapped to its managed wrapper without taking ownership of the reference, and
        /// the virtual Depth is read so that a managed override supplies the answer.
        /// </summary>
        static int n_GetDepth(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return pix.Depth;
        }

        public virtual int Depth
        {
            [Register("getDepth", "()I", "GetGetDepthHandler")]
            get
            {
                if (id_getDepth == IntPtr.Zero)
                    id_getDepth = JNIEnv.GetMethodID(class_ref, "getDepth", "()I");

                // For a plain Pix, a normal virtual Java call is made. For a subclass, the call is
                // non-virtual on ThresholdClass. For example, if MyPix overrides Depth and calls
                // base.Depth, GetType() is MyPix, so the Pix getDepth body runs directly instead
                // of being dispatched back into the override, which would recurse. On this path,
                // the method ID is looked up on every call.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getDepth);
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDepth", "()I"));
            }
        }

        static Delegate GetGetHeightHandler()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetHeight));
            return cb_getHeight;
        }

        static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return pix.Height;
        }

        public virtual int Height
        {
            [Register("getHeight", "()I", "GetGetHeightHandler")]
            get
            {
                if (id_getHeight == IntPtr.Zero)
                    id_getHeight = JNIEnv.GetMethodID(class_ref, "getHeight", "()I");

                // Uses the same dispatch as Depth: the cached ID for a plain Pix, or a fresh
                // lookup and a non-virtual call for subclasses.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getHeight);
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getHeight", "()I"));
            }
        }

        static Delegate GetGetNativePixHandler()
        {
            if (cb_getNativePix == null)
                cb_getNativePix = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, long>(n_GetNativePix));
            return cb_getNativePix;
        }

        static long n_GetNativePix(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return pix.NativePix;
        }

        /// <summary>
        /// The Java signature returns J, a 64-bit value, so it maps to a C# long rather than an
        /// int.
        /// </summary>
        public virtual long NativePix
        {
            [Register("getNativePix", "()J", "GetGetNativePixHandler")]
            get
            {
                if (id_getNativePix == IntPtr.Zero)
                    id_getNativePix = JNIEnv.GetMethodID(class_ref, "getNativePix", "()J");

                // Calls the long-returning JNI variant; an int call here would not match the ()J
                // signature.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallLongMethod(Handle, id_getNativePix);
                return JNIEnv.CallNonvirtualLongMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getNativePix", "()J"));
            }
        }

        static Delegate GetGetRectHandler()
        {
            if (cb_getRect == null)
                cb_getRect = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetRect));
            return cb_getRect;
        }

        static IntPtr n_GetRect(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed Rect, possibly produced by an override, into a local JNI
            // reference that Java receives as the return value.
            return JNIEnv.ToLocalJniHandle(pix.Rect);
        }

        public virtual global::Android.Graphics.Rect Rect
        {
            [Register("getRect", "()Landroid/graphics/Rect;", "GetGetRectHandler")]
            get
            {
                if (id_getRect == IntPtr.Zero)
                    id_getRect = JNIEnv.GetMethodID(class_ref, "getRect", "()Landroid/graphics/Rect;");

                // TransferLocalRef hands the local reference returned by getRect to the Rect
                // wrapper obtained from GetObject, so this method does not release it itself.
                if (GetType() == ThresholdType)
                    return GetObject<global::Android.Graphics.Rect>(JNIEnv.CallObjectMethod(Handle, id_getRect), JniHandleOwnership.TransferLocalRef);
                return GetObject<global::Android.Graphics.Rect>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getRect", "()Landroid/graphics/Rect;")), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetWidthHandler()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetWidth));
            return cb_getWidth;
        }

        static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return pix.Width;
        }

        public virtual int Width
        {
            [Register("getWidth", "()I", "GetGetWidthHandler")]
            get
            {
                if (id_getWidth == IntPtr.Zero)
                    id_getWidth = JNIEnv.GetMethodID(class_ref, "getWidth", "()I");

                // Uses the same plain-versus-subclass dispatch as Depth and Height.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallIntMethod(Handle, id_getWidth);
                return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getWidth", "()I"));
            }
        }

        static Delegate GetCloneHandler()
        {
            if (cb_clone == null)
                cb_clone = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_Clone));
            return cb_clone;
        }

        static IntPtr n_Clone(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Turns the managed Clone result into a local reference for Java; an override in a
            // subclass decides which Pix is returned.
            return JNIEnv.ToLocalJniHandle(pix.Clone());
        }

        [Register("clone", "()Lcom/googlecode/leptonica/android/Pix;", "GetCloneHandler")]
        public virtual Pix Clone()
        {
            if (id_clone == IntPtr.Zero)
                id_clone = JNIEnv.GetMethodID(class_ref, "clone", "()Lcom/googlecode/leptonica/android/Pix;");

            // The returned object comes back through GetObject with TransferLocalRef, so the
            // caller receives a managed Pix wrapper that owns the returned reference.
            if (GetType() == ThresholdType)
                return GetObject<Pix>(JNIEnv.CallObjectMethod(Handle, id_clone), JniHandleOwnership.TransferLocalRef);
            return GetObject<Pix>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "clone", "()Lcom/googlecode/leptonica/android/Pix;")), JniHandleOwnership.TransferLocalRef);
        }

        static Delegate GetCopyHandler()
        {
            if (cb_copy == null)
                cb_copy = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_Copy));
            return cb_copy;
        }

        static IntPtr n_Copy(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Works like n_Clone, but forwards to the virtual Copy instead.
            return JNIEnv.ToLocalJniHandle(pix.Copy());
        }

        [Register("copy", "()Lcom/googlecode/leptonica/android/Pix;", "GetCopyHandler")]
        public virtual Pix Copy()
        {
            if (id_copy == IntPtr.Zero)
                id_copy = JNIEnv.GetMethodID(class_ref, "copy", "()Lcom/googlecode/leptonica/android/Pix;");

            if (GetType() == ThresholdType)
                return GetObject<Pix>(JNIEnv.CallObjectMethod(Handle, id_copy), JniHandleOwnership.TransferLocalRef);
            return GetObject<Pix>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "copy", "()Lcom/googlecode/leptonica/android/Pix;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// A static call has no handler and no non-virtual branch, because a managed subclass
        /// cannot override a static Java method.
        /// </summary>
        [Register("createFromPix", "([BIII)Lcom/googlecode/leptonica/android/Pix;", "")]
        public static unsafe Pix CreateFromPix(byte[] p0, int p1, int p2, int p3)
        {
            if (id_createFromPix_arrayBIII == IntPtr.Zero)
                id_createFromPix_arrayBIII = JNIEnv.GetStaticMethodID(class_ref, "createFromPix", "([BIII)Lcom/googlecode/leptonica/android/Pix;");

            // p0 is copied into a newly created Java byte array; the Java method sees that copy,
            // not the managed array.
            IntPtr nativeData = JNIEnv.NewArray(p0);
            try
            {
                JValue* args = stackalloc JValue[4];
                args[0] = new JValue(nativeData);
                args[1] = new JValue(p1);
                args[2] = new JValue(p2);
                args[3] = new JValue(p3);
                return GetObject<Pix>(JNIEnv.CallStaticObjectMethod(class_ref, id_createFromPix_arrayBIII, args), JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Runs even if the call throws. The Java array's contents are copied back into p0
                // so that writes made on the Java side reach the caller, and the local reference
                // is released. With a null p0 there is no managed array to copy into, so the step
                // is skipped.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(nativeData, p0);
                    JNIEnv.DeleteLocalRef(nativeData);
                }
            }
        }

        static Delegate GetGetDataHandler()
        {
            if (cb_getData == null)
                cb_getData = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetData));
            return cb_getData;
        }

        static IntPtr n_GetData(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed byte array into a new Java array, which is returned to Java as
            // a local reference.
            return JNIEnv.NewArray(pix.GetData());
        }

        [Register("getData", "()[B", "GetGetDataHandler")]
        public virtual byte[] GetData()
        {
            if (id_getData == IntPtr.Zero)
                id_getData = JNIEnv.GetMethodID(class_ref, "getData", "()[B");

            // GetArray copies the returned Java array into a new managed byte array and releases
            // the Java reference through TransferLocalRef, so later changes to the result do not
            // reach the Java side.
            if (GetType() == ThresholdType)
                return (byte[]) JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getData), JniHandleOwnership.TransferLocalRef, typeof(byte));
            return (byte[]) JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getData", "()[B")), JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        static Delegate GetGetDimensionsHandler()
        {
            if (cb_getDimensions == null)
                cb_getDimensions = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr>(n_GetDimensions));
            return cb_getDimensions;
        }

        static IntPtr n_GetDimensions(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the managed int array to Java as a newly created Java int array.
            return JNIEnv.NewArray(pix.GetDimensions());
        }

        [Register("getDimensions", "()[I", "GetGetDimensionsHandler")]
        public virtual int[] GetDimensions()
        {
            if (id_getDimensions == IntPtr.Zero)
                id_getDimensions = JNIEnv.GetMethodID(class_ref, "getDimensions", "()[I");

            if (GetType() == ThresholdType)
                return (int[]) JNIEnv.GetArray(JNIEnv.CallObjectMethod(Handle, id_getDimensions), JniHandleOwnership.TransferLocalRef, typeof(int));
            return (int[]) JNIEnv.GetArray(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDimensions", "()[I")), JniHandleOwnership.TransferLocalRef, typeof(int));
        }

        static Delegate GetGetDimensions_arrayIHandler()
        {
            if (cb_getDimensions_arrayI == null)
                cb_getDimensions_arrayI = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, bool>(n_GetDimensions_arrayI));
            return cb_getDimensions_arrayI;
        }

        /// <summary>
        /// Java passes its own int array. It is copied into a managed array and handed to the
        /// virtual GetDimensions(int[]), so an override can write into it. Any values written are
        /// then copied back into the Java array before the boolean result is returned.
        /// DoNotTransfer leaves the array reference with Java, and a null Java array arrives as
        /// null and skips the copy-back.
        /// </summary>
        static bool n_GetDimensions_arrayI(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            int[] dimensions = (int[]) JNIEnv.GetArray(native_p0, JniHandleOwnership.DoNotTransfer, typeof(int));
            bool result = pix.GetDimensions(dimensions);
            if (dimensions != null)
                JNIEnv.CopyArray(dimensions, native_p0);
            return result;
        }

        [Register("getDimensions", "([I)Z", "GetGetDimensions_arrayIHandler")]
        public virtual unsafe bool GetDimensions(int[] p0)
        {
            if (id_getDimensions_arrayI == IntPtr.Zero)
                id_getDimensions_arrayI = JNIEnv.GetMethodID(class_ref, "getDimensions", "([I)Z");

            // The Java method works on a copy of p0; the finally block below copies that copy back
            // so writes into the array reach the caller.
            IntPtr nativeDimensions = JNIEnv.NewArray(p0);
            try
            {
                JValue* args = stackalloc JValue[1];
                args[0] = new JValue(nativeDimensions);
                // The single argument is the Java array reference, not the managed array, so p0
                // itself is untouched until the copy-back.
                if (GetType() == ThresholdType)
                    return JNIEnv.CallBooleanMethod(Handle, id_getDimensions_arrayI, args);
                return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getDimensions", "([I)Z"), args);
            }
            finally
            {
                // As in CreateFromPix, the copy-back and release run even when the call throws,
                // and are skipped for a null p0.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(nativeDimensions, p0);
                    JNIEnv.DeleteLocalRef(nativeDimensions);
                }
            }
        }

        static Delegate GetGetPixel_IIHandler()
        {
            if (cb_getPixel_II == null)
                cb_getPixel_II = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int, int, int>(n_GetPixel_II));
            return cb_getPixel_II;
        }

        static int n_GetPixel_II(IntPtr jnienv, IntPtr native__this, int p0, int p1)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards p0 and p1 unchanged to the virtual GetPixel, so a managed override supplies
            // the value returned to Java.
            return pix.GetPixel(p0, p1);
        }

        [Register("getPixel", "(II)I", "GetGetPixel_IIHandler")]
        public virtual unsafe int GetPixel(int p0, int p1)
        {
            if (id_getPixel_II == IntPtr.Zero)
                id_getPixel_II = JNIEnv.GetMethodID(class_ref, "getPixel", "(II)I");

            // Both ints go into a two-slot stack buffer in signature order, p0 then p1; the buffer
            // lives only for this call.
            JValue* args = stackalloc JValue[2];
            args[0] = new JValue(p0);
            args[1] = new JValue(p1);
            if (GetType() == ThresholdType)
                return JNIEnv.CallIntMethod(Handle, id_getPixel_II, args);
            return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getPixel", "(II)I"), args);
        }

        static Delegate GetInvertHandler()
        {
            if (cb_invert == null)
                cb_invert = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, bool>(n_Invert));
            return cb_invert;
        }

        static bool n_Invert(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the managed Invert result directly to Java as its boolean.
            return pix.Invert();
        }

        [Register("invert", "()Z", "GetInvertHandler")]
        public virtual bool Invert()
        {
            if (id_invert == IntPtr.Zero)
                id_invert = JNIEnv.GetMethodID(class_ref, "invert", "()Z");

            // Uses the same dispatch as the getters, using the boolean-returning JNI variant.
            if (GetType() == ThresholdType)
                return JNIEnv.CallBooleanMethod(Handle, id_invert);
            return JNIEnv.CallNonvirtualBooleanMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "invert", "()Z"));
        }

        static Delegate GetRecycleHandler()
        {
            // n_Recycle returns nothing, so its delegate is an Action rather than a Func.
            if (cb_recycle == null)
                cb_recycle = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_Recycle));
            return cb_recycle;
        }

        static void n_Recycle(IntPtr jnienv, IntPtr native__this)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            pix.Recycle();
        }

        [Register("recycle", "()V", "GetRecycleHandler")]
        public virtual void Recycle()
        {
            if (id_recycle == IntPtr.Zero)
                id_recycle = JNIEnv.GetMethodID(class_ref, "recycle", "()V");

            // With no return value, each branch only issues the call; plain Pix uses the cached
            // ID, and subclasses look it up each time.
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_recycle);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "recycle", "()V"));
        }

        static Delegate GetSetPixel_IIIHandler()
        {
            if (cb_setPixel_III == null)
                cb_setPixel_III = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int, int, int>(n_SetPixel_III));
            return cb_setPixel_III;
        }

        static void n_SetPixel_III(IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2)
        {
            Pix pix = GetObject<Pix>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards all three ints unchanged to the virtual SetPixel, so a managed override
            // handles writes that Java initiates.
            pix.SetPixel(p0, p1, p2);
        }

        [Register("setPixel", "(III)V", "GetSetPixel_IIIHandler")]
        public virtual unsafe void SetPixel(int p0, int p1, int p2)
        {
            if (id_setPixel_III == IntPtr.Zero)
                id_setPixel_III = JNIEnv.GetMethodID(class_ref, "setPixel", "(III)V");

            // The three ints are placed in (III)V order, p0, p1, p2, and there is no return value
            // to convert afterwards.
            JValue* args = stackalloc JValue[3];
            args[0] = new JValue(p0);
            args[1] = new JValue(p1);
            args[2] = new JValue(p2);
            if (GetType() == ThresholdType)
                JNIEnv.CallVoidMethod(Handle, id_setPixel_III, args);
            else
                JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setPixel", "(III)V"), args);
        }
    }
}
