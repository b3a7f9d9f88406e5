// Stand-in for Android.Runtime.JNIEnv (Mono.Android): JNI over a table of handles. A handle is one reference (local or global)
// to a stand-in Java object: a JavaInstance (the classes in Android/Libs), a managed Java.Lang.Object, a string or an array.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		static readonly object sync = new object();
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object>();
		static readonly Dictionary<IntPtr, WeakReference> weakRefs = new Dictionary<IntPtr, WeakReference>();
		static readonly ConditionalWeakTable<object, Java.Lang.Object> peers = new ConditionalWeakTable<object, Java.Lang.Object>();
		static readonly Dictionary<string, JavaClass> classes = JavaClass.LoadStandIns();
		static readonly Dictionary<Type, JavaClass> managedClasses = new Dictionary<Type, JavaClass>();
		static readonly List<JavaMethod> methodIds = new List<JavaMethod>();
		static readonly Dictionary<(string, Type), Type> peerTypes = new Dictionary<(string, Type), Type>();
		static long lastHandle = 0x1000;
		static int sweepAt = 1024;

		// ---- references

		internal static IntPtr NewLocalRef(object target)
		{
			// A local reference here lives in the same table as a global one until it is deleted;
			// on Android a local reference is also freed when the native call that made it
			// returns.
			return NewRef(target);
		}

		static IntPtr NewRef(object target)
		{
			if (target == null)
				return IntPtr.Zero;
			lock (sync)
			{
				lastHandle += 8;
				refs[(IntPtr)lastHandle] = target;
				return (IntPtr)lastHandle;
			}
		}

		// The handle of a Java.Lang.Object made on the managed side: it does not keep the object alive.
		internal static IntPtr NewWeakRef(Java.Lang.Object target)
		{
			lock (sync)
			{
				if (weakRefs.Count >= sweepAt)
				{
					foreach (IntPtr dead in weakRefs.Where(w => !w.Value.IsAlive).Select(w => w.Key).ToList())
						weakRefs.Remove(dead);
					sweepAt = Math.Max(1024, weakRefs.Count * 2);
				}
				lastHandle += 8;
				weakRefs[(IntPtr)lastHandle] = new WeakReference(target);
				return (IntPtr)lastHandle;
			}
		}

		internal static object Resolve(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (sync)
			{
				if (refs.TryGetValue(handle, out object target))
					return target;
				if (weakRefs.TryGetValue(handle, out WeakReference weak) && weak.Target != null)
					return weak.Target;
			}
			throw new InvalidOperationException("JNI: invalid or deleted reference 0x" + handle.ToString("x"));
		}

		/// <summary>
		/// Local and global handles share one table, so DeleteLocalRef and DeleteGlobalRef each
		/// remove any kind of handle, where JNI requires the matching call.
		/// </summary>
		internal static void DeleteRef(IntPtr handle)
		{
			lock (sync)
			{
				if (!refs.Remove(handle))
					weakRefs.Remove(handle);
			}
		}

		public static IntPtr NewGlobalRef(IntPtr jobject)
		{
			return NewRef(Resolve(jobject));
		}

		public static void DeleteGlobalRef(IntPtr jobject)
		{
			DeleteRef(jobject);
		}

		public static void DeleteLocalRef(IntPtr jobject)
		{
			DeleteRef(jobject);
		}

		public static IntPtr ToLocalJniHandle(IJavaObject value)
		{
			return value == null || value.Handle == IntPtr.Zero ? IntPtr.Zero : NewRef(Resolve(value.Handle));
		}

		// ---- managed peers (the Java.Lang.Object wrapping a Java object)

		internal static void SetPeer(IntPtr handle, Java.Lang.Object peer)
		{
			object target = Resolve(handle);
			lock (sync)
				peers.AddOrUpdate(target, peer);
		}

		internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			object result = ToManaged(Resolve(handle), handle, type);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef(handle);
			return result;
		}

		internal static object ToManaged(object target, Type type)
		{
			return target == null ? null : ToManaged(target, IntPtr.Zero, type);
		}

		static object ToManaged(object target, IntPtr handle, Type type)
		{
			if (type.IsInstanceOfType(target))
				return target;
			Java.Lang.Object peer;
			lock (sync)
			{
				if (peers.TryGetValue(target, out peer))
					return peer;
			}
			Type peerType = FindPeerType(ClassOf(target).Name, type);
			ConstructorInfo ctor = peerType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
			if (ctor == null)
				throw new InvalidCastException("JNI: no managed peer type for " + ClassOf(target).Name + " as " + type.FullName);
			if (handle != IntPtr.Zero)
				return ctor.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer });
			IntPtr local = NewRef(target);
			return ctor.Invoke(new object[] { local, JniHandleOwnership.TransferLocalRef });
		}

		// The bound type registered for a Java class name ([Register("jni/name")]), else the type asked for (or its Invoker).
		static Type FindPeerType(string jniName, Type wanted)
		{
			lock (sync)
			{
				if (peerTypes.TryGetValue((jniName, wanted), out Type known))
					return known;
			}
			Type type = FindPeerTypeUncached(jniName, wanted);
			lock (sync)
				peerTypes[(jniName, wanted)] = type;
			return type;
		}

		static Type FindPeerTypeUncached(string jniName, Type wanted)
		{
			Type found = RegisteredTypes(jniName).FirstOrDefault(t => !t.IsInterface && !t.IsAbstract && wanted.IsAssignableFrom(t));
			if (found != null)
				return found;
			if (wanted.IsInterface)
				return JavaClass.TypesOf(wanted.Assembly).FirstOrDefault(t => t.Name == wanted.Name + "Invoker" && wanted.IsAssignableFrom(t)) ?? wanted;
			return wanted;
		}

		// The types of this assembly and of those built on it that carry [Register(jniName)].
		static IEnumerable<Type> RegisteredTypes(string jniName)
		{
			Assembly self = typeof(JNIEnv).Assembly;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly != self && !assembly.GetReferencedAssemblies().Any(a => a.Name == self.GetName().Name))
					continue;
				foreach (Type t in JavaClass.TypesOf(assembly))
				{
					if (t.GetCustomAttribute<RegisterAttribute>(false)?.Name == jniName)
						yield return t;
				}
			}
		}

		// ---- classes

		public static IntPtr FindClass(string classname)
		{
			return NewRef(LookupClass(classname));
		}

		public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass(classname);
			return cachedJniClassHandle;
		}

		static JavaClass LookupClass(string classname)
		{
			lock (sync)
			{
				if (classes.TryGetValue(classname, out JavaClass cls))
					return cls;
			}
			Type type = RegisteredTypes(classname).FirstOrDefault();
			if (type == null)
				throw new Java.Lang.NoClassDefFoundError(classname);
			lock (sync)
			{
				JavaClass cls = ManagedClass(type);
				classes[classname] = cls;
				return cls;
			}
		}

		static JavaClass ManagedClass(Type type)
		{
			lock (sync)
			{
				if (!managedClasses.TryGetValue(type, out JavaClass cls))
				{
					cls = JavaClass.ForManagedType(type, GetJniName(type));
					managedClasses[type] = cls;
				}
				return cls;
			}
		}

		static JavaClass ClassOf(object target)
		{
			switch (target)
			{
			case JavaInstance _:
				lock (sync)
					return classes.Values.First(c => c.ClrType == target.GetType());
			case JavaClass _:
				return LookupClassOrNew("java/lang/Class", typeof(JavaClass));
			case string _:
				return LookupClassOrNew("java/lang/String", typeof(string));
			case byte[] _:
				return LookupClassOrNew("[B", typeof(byte[]));
			case int[] _:
				return LookupClassOrNew("[I", typeof(int[]));
			case IList _:
				return LookupClassOrNew("java/util/ArrayList", typeof(IList));
			default:
				return ManagedClass(target.GetType());
			}
		}

		static JavaClass LookupClassOrNew(string name, Type type)
		{
			lock (sync)
			{
				if (!classes.TryGetValue(name, out JavaClass cls))
					classes[name] = cls = new JavaClass(name, type, null);
				return cls;
			}
		}

		static JavaClass AsClass(IntPtr jclass)
		{
			return Resolve(jclass) as JavaClass ?? throw new ArgumentException("JNI: not a class reference");
		}

		public static IntPtr GetObjectClass(IntPtr jobject)
		{
			return NewRef(ClassOf(Resolve(jobject)));
		}

		public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
		{
			return AsClass(jclass).IsInstance(Resolve(jobject));
		}

		public static string GetClassNameFromInstance(IntPtr jobject)
		{
			return ClassOf(Resolve(jobject)).Name;
		}

		public static string GetJniName(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				RegisterAttribute register = t.GetCustomAttribute<RegisterAttribute>(false);
				if (register != null)
					return t == type ? register.Name : type.FullName.Replace('.', '/');
			}
			return type.FullName.Replace('.', '/');
		}

		// ---- methods

		public static IntPtr GetMethodID(IntPtr jclass, string name, string signature)
		{
			JavaClass cls = AsClass(jclass);
			JavaMethod method = cls.Find(name, signature);
			if (method == null || method.Target.IsStatic)
				throw new Java.Lang.NoSuchMethodError(cls.Name + "." + name + signature);
			return IdOf(method);
		}

		public static IntPtr GetStaticMethodID(IntPtr jclass, string name, string signature)
		{
			JavaClass cls = AsClass(jclass);
			JavaMethod method = cls.Find(name, signature);
			if (method == null || !method.Target.IsStatic)
				throw new Java.Lang.NoSuchMethodError(cls.Name + "." + name + signature);
			return IdOf(method);
		}

		static IntPtr IdOf(JavaMethod method)
		{
			lock (sync)
			{
				if (method.Id == IntPtr.Zero)
				{
					methodIds.Add(method);
					method.Id = (IntPtr)methodIds.Count;
				}
				return method.Id;
			}
		}

		static JavaMethod MethodOf(IntPtr methodID)
		{
			lock (sync)
				return methodIds[(int)methodID - 1];
		}

		static unsafe JValue[] Copy(IntPtr methodID, JValue* args)
		{
			JValue[] copy = new JValue[MethodOf(methodID).Parameters.Length];
			for (int i = 0; i < copy.Length; i++)
				copy[i] = args[i];
			return copy;
		}

		static object Invoke(object target, IntPtr methodID, JValue[] args)
		{
			JavaMethod method = MethodOf(methodID);
			ParameterInfo[] parameters = method.Target.GetParameters();
			object[] values = new object[parameters.Length];
			for (int i = 0; i < values.Length; i++)
			{
				JValue arg = args != null && i < args.Length ? args[i] : default(JValue);
				values[i] = FromJValue(arg, method.Parameters[i], parameters[i].ParameterType);
			}
			return method.Target.Invoke(method.Target.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, values, null);
		}

		static object FromJValue(JValue arg, string jniType, Type type)
		{
			// Only boolean, int and long parameters are read as primitives; a float, double, byte,
			// char or short parameter goes on to the object branch and is read from the reference
			// field, where JNI passes each primitive type by value.
			switch (jniType[0])
			{
			case 'Z':
				return arg.z != 0;
			case 'I':
				return arg.i;
			case 'J':
				return arg.j;
			}
			if (arg.l == IntPtr.Zero)
				return null;
			object target = Resolve(arg.l);
			if (type.IsInstanceOfType(target))
				return target;
			return ToManaged(target, IntPtr.Zero, type);
		}

		static object CallOn(IntPtr jobject, IntPtr methodID, JValue[] args)
		{
			return Invoke(Resolve(jobject), methodID, args);
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			CallOn(jobject, jmethod, parms);
		}

		public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (bool)CallOn(jobject, jmethod, parms);
		}

		public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (int)CallOn(jobject, jmethod, parms);
		}

		public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (int)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (long)CallOn(jobject, jmethod, parms);
		}

		public static unsafe float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (float)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return NewRef(CallOn(jobject, jmethod, parms));
		}

		public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return NewRef(CallOn(jobject, jmethod, Copy(jmethod, parms)));
		}

		// The stand-in classes are C#: a non-virtual call runs the method the id names, on the given object.
		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			CallOn(jobject, jmethod, parms);
		}

		public static unsafe void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (bool)CallOn(jobject, jmethod, parms);
		}

		public static unsafe bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (bool)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (int)CallOn(jobject, jmethod, parms);
		}

		public static unsafe int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (int)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (long)CallOn(jobject, jmethod, parms);
		}

		public static unsafe float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return (float)CallOn(jobject, jmethod, Copy(jmethod, parms));
		}

		public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return NewRef(CallOn(jobject, jmethod, parms));
		}

		public static unsafe IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return NewRef(CallOn(jobject, jmethod, Copy(jmethod, parms)));
		}

		public static unsafe IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
		{
			return NewRef(Invoke(null, jmethod, Copy(jmethod, parms)));
		}

		// ---- instances

		static IntPtr Allocate(JavaClass cls)
		{
			if (!cls.IsStandIn)
				throw new Java.Lang.InstantiationException(cls.Name);
			return NewRef(Activator.CreateInstance(cls.ClrType, true));
		}

		static JavaClass ClassFor(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				RegisterAttribute register = t.GetCustomAttribute<RegisterAttribute>(false);
				if (register != null && classes.TryGetValue(register.Name, out JavaClass cls))
					return cls;
			}
			throw new Java.Lang.NoClassDefFoundError(GetJniName(type));
		}

		public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return Allocate(ClassFor(type));
		}

		public static unsafe IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
		{
			return Allocate(ClassFor(type));
		}

		public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return Allocate(AsClass(jclass));
		}

		public static unsafe IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			return Allocate(AsClass(jclass));
		}

		public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			IntPtr cls = GetObjectClass(instance);
			IntPtr ctor = GetMethodID(cls, "<init>", jniCtorSignature);
			DeleteLocalRef(cls);
			CallOn(instance, ctor, constructorParameters);
		}

		public static unsafe void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
		{
			IntPtr cls = GetObjectClass(instance);
			IntPtr ctor = GetMethodID(cls, "<init>", jniCtorSignature);
			DeleteLocalRef(cls);
			CallOn(instance, ctor, Copy(ctor, constructorParameters));
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			CallOn(instance, constructorId, constructorParameters);
		}

		public static unsafe void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
		{
			CallOn(instance, constructorId, Copy(constructorId, constructorParameters));
		}

		// ---- strings and arrays

		public static IntPtr NewString(string text)
		{
			return NewRef(text);
		}

		public static string GetString(IntPtr value, JniHandleOwnership transfer)
		{
			return (string)GetObject(value, transfer, typeof(string));
		}

		public static IntPtr NewArray(byte[] array)
		{
			return NewRef(array?.Clone());
		}

		public static IntPtr NewArray(int[] array)
		{
			return NewRef(array?.Clone());
		}

		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			Array array = (Array)GetObject(array_ptr, transfer, typeof(Array));
			return (Array)array?.Clone();
		}

		public static void CopyArray(IntPtr src, byte[] dest)
		{
			Array.Copy((byte[])Resolve(src), dest, dest.Length);
		}

		public static void CopyArray(IntPtr src, int[] dest)
		{
			Array.Copy((int[])Resolve(src), dest, dest.Length);
		}

		public static void CopyArray(byte[] src, IntPtr dest)
		{
			Array.Copy(src, (byte[])Resolve(dest), src.Length);
		}

		public static void CopyArray(int[] src, IntPtr dest)
		{
			Array.Copy(src, (int[])Resolve(dest), src.Length);
		}
	}
}
