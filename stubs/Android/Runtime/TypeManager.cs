// Stand-in for Android.Runtime.TypeManager, JNINativeWrapper and IJavaObject (Mono.Android): the binding's registration hooks.
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2
	}

	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}

	public static class JNINativeWrapper
	{
		// Java never calls back into managed code through these delegates here; the stand-in Java classes call C# directly.
		public static Delegate CreateDelegate(Delegate dlg)
		{
			return dlg;
		}
	}

	public static class TypeManager
	{
		public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
		{
		}

		public static string LookupTypeMapping(string[] mappings, string javaType)
		{
			// mappings holds pairs "java/name:Managed.Type, Assembly"
			foreach (string mapping in mappings)
			{
				int colon = mapping.IndexOf(':');
				if (colon > 0 && mapping.Substring(0, colon) == javaType)
					return mapping.Substring(colon + 1);
			}
			return null;
		}
	}
}
