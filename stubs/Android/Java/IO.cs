// Stand-in for Java.IO (Mono.Android): File is a path on the local file system; FileDescriptor names an open file.
using System;
using Android.Runtime;

namespace Java.IO
{
	public interface ISerializable : IJavaObject
	{
	}

	[Register("java/io/File", DoNotGenerateAcw = true)]
	public class File : Java.Lang.Object, ISerializable
	{
		public File(string pathname)
		{
			Path = pathname;
		}

		public File(File parent, string child)
		{
			Path = System.IO.Path.Combine(parent.Path, child);
		}

		public string Path { get; }

		public bool Exists()
		{
			return System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
		}

		public bool Mkdirs()
		{
			if (Exists())
				return false;
			// Java's mkdirs returns false when the folder cannot be made; CreateDirectory throws
			// instead.
			System.IO.Directory.CreateDirectory(Path);
			return true;
		}

		public override string ToString()
		{
			return Path;
		}
	}

	public sealed class FileDescriptor : Java.Lang.Object
	{
		internal FileDescriptor(string path)
		{
			Path = path;
		}

		internal string Path { get; }
	}

	public class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message)
		{
		}
	}
}
