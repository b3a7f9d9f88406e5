/*
 * Managed proxy for the Java class com/googlecode/leptonica/android/Pixa: class_ref resolves that
 * class once and caches its handle in java_class_handle, and the Threshold overrides with the
 * handle-taking constructor let Java.Lang.Object wrap existing Java instances.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
    [Register("com/googlecode/leptonica/android/Pixa", DoNotGenerateAcw = true)]
    public partial class Pixa : Java.Lang.Object
    {
        internal static nint java_class_handle;

        internal static nint class_ref
        {
            get
            {
                return JNIEnv.FindClass("com/googlecode/leptonica/android/Pixa", ref java_class_handle);
            }
        }

        protected override nint ThresholdClass { get { return class_ref; } }

        protected override global::System.Type ThresholdType { get { return typeof (Pixa); } }

        protected Pixa(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
