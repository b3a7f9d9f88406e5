// Stand-in for Java.Lang.Throwable and the Java exceptions and errors the stand-in throws (Mono.Android): plain .NET exceptions.
using System;

namespace Java.Lang
{
	/// <summary>
	/// Unlike Mono.Android's Throwable, this is no Java object: it has no Handle, and
	/// PrintStackTrace prints the .NET exception text.
	/// </summary>
	public class Throwable : System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}

		public void PrintStackTrace()
		{
			Console.Error.WriteLine(ToString());
		}
	}

	public class Exception : Throwable
	{
		public Exception(string message) : base(message)
		{
		}
	}

	public class RuntimeException : Exception
	{
		public RuntimeException(string message) : base(message)
		{
		}
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message)
		{
		}
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message)
		{
		}
	}

	public class InstantiationException : Exception
	{
		public InstantiationException(string message) : base(message)
		{
		}
	}

	public class Error : Throwable
	{
		public Error(string message) : base(message)
		{
		}
	}

	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}

	public class NoSuchMethodError : Error
	{
		public NoSuchMethodError(string message) : base(message)
		{
		}
	}
}
