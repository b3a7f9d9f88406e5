// Stand-in for the Java VM's classes behind JNIEnv (Mono.Android): each Java class the binding reaches is a C# class here,
// marked [JavaClass("jni/name")], whose [JavaMethod(name, signature)] members are found by GetMethodID and run by Call*Method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = true)]
	internal sealed class JavaMethodAttribute : Attribute
	{
		public JavaMethodAttribute(string name, string signature)
		{
			Name = name;
			Signature = signature;
		}

		public string Name { get; }

		public string Signature { get; }
	}

	// Base of the stand-in Java objects (the "Java side" that a binding object's Handle points at).
	internal abstract class JavaInstance
	{
	}

	internal sealed class JavaMethod
	{
		public JavaMethod(JavaClass owner, string name, string signature, MethodInfo target)
		{
			Owner = owner;
			Name = name;
			Signature = signature;
			Target = target;
			int close = signature.IndexOf(')');
			Parameters = SplitTypes(signature.Substring(1, close - 1));
			Return = signature.Substring(close + 1);
		}

		public JavaClass Owner { get; }

		public string Name { get; }

		public string Signature { get; }

		public MethodInfo Target { get; }

		public IntPtr Id { get; set; }

		public string[] Parameters { get; }

		public string Return { get; }

		static string[] SplitTypes(string list)
		{
			List<string> types = new List<string>();
			int i = 0;
			while (i < list.Length)
			{
				int start = i;
				while (list[i] == '[')
					i++;
				if (list[i] == 'L')
					i = list.IndexOf(';', i);
				i++;
				types.Add(list.Substring(start, i - start));
			}
			return types.ToArray();
		}
	}

	internal sealed class JavaClass
	{
		readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod>();

		public JavaClass(string name, Type clrType, JavaClass super)
		{
			Name = name;
			ClrType = clrType;
			Super = super;
		}

		public string Name { get; }

		// The C# type whose instances are this class's objects: a JavaInstance class, or a managed type for managed peers.
		public Type ClrType { get; }

		public JavaClass Super { get; }

		public bool IsStandIn
		{
			get { return typeof(JavaInstance).IsAssignableFrom(ClrType) && !ClrType.IsAbstract; }
		}

		public void Add(string name, string signature, MethodInfo target)
		{
			methods[name + signature] = new JavaMethod(this, name, signature, target);
		}

		public JavaMethod Find(string name, string signature)
		{
			for (JavaClass c = this; c != null; c = c.Super)
			{
				if (c.methods.TryGetValue(name + signature, out JavaMethod method))
					return method;
			}
			return null;
		}

		public bool IsInstance(object obj)
		{
			return obj != null && ClrType.IsInstanceOfType(obj);
		}

		// The stand-in classes of this assembly, by JNI name.
		public static Dictionary<string, JavaClass> LoadStandIns()
		{
			Dictionary<string, JavaClass> byName = new Dictionary<string, JavaClass>();
			Dictionary<Type, JavaClass> byType = new Dictionary<Type, JavaClass>();
			foreach (Type type in TypesOf(typeof(JavaClass).Assembly).Where(t => t.GetCustomAttribute<JavaClassAttribute>() != null))
				Define(type, byName, byType);
			return byName;
		}

		public static Type[] TypesOf(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				return e.Types.Where(t => t != null).ToArray();
			}
		}

		static JavaClass Define(Type type, Dictionary<string, JavaClass> byName, Dictionary<Type, JavaClass> byType)
		{
			if (byType.TryGetValue(type, out JavaClass known))
				return known;
			JavaClass super = null;
			if (type.BaseType != null && type.BaseType.GetCustomAttribute<JavaClassAttribute>() != null)
				super = Define(type.BaseType, byName, byType);
			JavaClass cls = new JavaClass(type.GetCustomAttribute<JavaClassAttribute>().Name, type, super);
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			foreach (MethodInfo method in type.GetMethods(flags))
			{
				foreach (JavaMethodAttribute java in method.GetCustomAttributes<JavaMethodAttribute>())
					cls.Add(java.Name, java.Signature, method);
			}
			byType[type] = cls;
			byName[cls.Name] = cls;
			return cls;
		}

		// A class for a managed type (a Java.Lang.Object subclass written in C#, or a bound interface): its methods are the
		// [Register(name, signature, connector)] members of the type and its interfaces.
		public static JavaClass ForManagedType(Type type, string name)
		{
			JavaClass cls = new JavaClass(name, type, null);
			IEnumerable<Type> types = new[] { type }.Concat(type.GetInterfaces());
			for (Type t = type.BaseType; t != null; t = t.BaseType)
				types = types.Append(t);
			foreach (Type t in types)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					RegisterAttribute register = method.GetCustomAttribute<RegisterAttribute>();
					if (register == null || register.Signature == null || cls.Find(register.Name, register.Signature) != null)
						continue;
					cls.Add(register.Name, register.Signature, method);
				}
			}
			return cls;
		}
	}
}
