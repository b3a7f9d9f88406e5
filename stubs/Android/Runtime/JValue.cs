// Stand-in for Android.Runtime.JValue (Mono.Android): one JNI call argument, an unmanaged 8-byte union (the binding stackallocs it).
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct JValue
	{
		[FieldOffset(0)] internal readonly byte z;
		[FieldOffset(0)] internal readonly int i;
		[FieldOffset(0)] internal readonly long j;
		[FieldOffset(0)] internal readonly IntPtr l;

		public JValue(bool value) : this()
		{
			z = value ? (byte)1 : (byte)0;
		}

		public JValue(int value) : this()
		{
			i = value;
		}

		public JValue(long value) : this()
		{
			j = value;
		}

		public JValue(IntPtr value) : this()
		{
			l = value;
		}

		public JValue(IJavaObject value) : this()
		{
			l = value == null ? IntPtr.Zero : value.Handle;
		}
	}
}
