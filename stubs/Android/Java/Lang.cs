// Stand-in for Java.Lang's small types (Mono.Android): Class, Runnable/IRunnable, ICharSequence, String, Float.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public interface IRunnable : IJavaObject
	{
		void Run();
	}

	public interface ICharSequence : IJavaObject
	{
	}

	public sealed class Runnable : Object, IRunnable
	{
		readonly Action handler;

		public Runnable(Action handler)
		{
			this.handler = handler;
		}

		public void Run()
		{
			handler();
		}
	}

	public sealed class Class : Object
	{
		Class(Type type)
		{
			Type = type;
		}

		internal Type Type { get; }

		public static Class FromType(Type type)
		{
			return new Class(type);
		}
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message)
		{
		}
	}

	// java.lang.String and java.lang.Float as Java objects (e.g. inside a Pair).
	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			return value;
		}
	}

	public sealed class Float : Object
	{
		readonly float value;

		public Float(float value)
		{
			this.value = value;
		}

		public override string ToString()
		{
			// Java writes 1f as "1.0" and 1e10f as "1.0E10"; this invariant .NET format gives "1"
			// and "1E+10".
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
