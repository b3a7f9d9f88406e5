// Stand-in for Android.Runtime.JavaList<T> (Mono.Android): a managed copy of a java.util.List returned through JNI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Android.Runtime
{
	public class JavaList<T> : Collection<T>
	{
		JavaList(IList<T> items) : base(items)
		{
		}

		/// <summary>
		/// Edits to the returned list stay managed here, whereas Mono.Android's JavaList writes
		/// them through to the Java list.
		/// </summary>
		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			List<T> items = new List<T>();
			foreach (object item in (IList)JNIEnv.Resolve(handle))
				items.Add((T)JNIEnv.ToManaged(item, typeof(T)));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef(handle);
			return new JavaList<T>(items);
		}

		public static IntPtr ToLocalJniHandle(IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			List<object> list = new List<object>();
			foreach (T item in items)
				list.Add(item is IJavaObject java && java.Handle != IntPtr.Zero ? JNIEnv.Resolve(java.Handle) : item);
			return JNIEnv.NewLocalRef(list);
		}
	}
}
