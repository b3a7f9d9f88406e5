// Stand-in for Java.Lang.Object (Mono.Android): the base of every Java-side type. Handle is a JNI reference into the
// stand-in's table (Android/Runtime/JNIEnv); an object made in C# gets its own handle, a bound one gets the Java object's.
using System;
using System.Threading;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Object", DoNotGenerateAcw = true)]
	public partial class Object : IDisposable, IJavaObject
	{
		IntPtr handle;
		readonly bool managedPeer;

		/// <summary>
		/// Unlike Mono.Android, which creates the Java instance in this constructor, the stub makes
		/// no handle until Handle is first read.
		/// </summary>
		public Object()
		{
			managedPeer = true;
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle
		{
			get
			{
				if (handle == IntPtr.Zero && managedPeer)
				{
					IntPtr own = JNIEnv.NewWeakRef(this);
					if (Interlocked.CompareExchange(ref handle, own, IntPtr.Zero) != IntPtr.Zero)
						JNIEnv.DeleteGlobalRef(own);
				}
				return handle;
			}
		}

		protected virtual IntPtr ThresholdClass
		{
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType
		{
			get { return typeof(Object); }
		}

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			if (transfer == JniHandleOwnership.TransferGlobalRef)
				handle = value;
			else
				handle = JNIEnv.NewGlobalRef(value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef(value);
			JNIEnv.SetPeer(handle, this);
		}

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T)JNIEnv.GetObject(handle, transfer, typeof(T));
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			IntPtr old = Interlocked.Exchange(ref handle, IntPtr.Zero);
			if (old != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef(old);
		}
	}
}
