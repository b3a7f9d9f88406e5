// Stand-in for Java.Util.Zip's ZipInputStream, ZipOutputStream and ZipEntry (Mono.Android), over System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Java.Util.Zip
{
	public class ZipEntry : Java.Lang.Object
	{
		public ZipEntry(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class ZipInputStream : Java.Lang.Object
	{
		readonly IReadOnlyList<ZipArchiveEntry> entries;
		readonly ZipArchive archive;
		readonly Stream input;
		int next;
		Stream current;

		// Like java.util.zip: an empty or non-zip input simply has no entries.
		public ZipInputStream(Stream stream)
		{
			input = stream;
			// Unlike java.util.zip, which reads entries as they arrive, the whole input is copied
			// into memory before any entry is returned.
			MemoryStream data = new MemoryStream();
			stream.CopyTo(data);
			data.Position = 0;
			try
			{
				archive = new ZipArchive(data, ZipArchiveMode.Read);
				entries = archive.Entries;
			}
			catch (InvalidDataException)
			{
				entries = new ZipArchiveEntry[0];
			}
		}

		public ZipEntry NextEntry
		{
			get
			{
				CloseEntry();
				if (next >= entries.Count)
					return null;
				ZipArchiveEntry entry = entries[next++];
				current = entry.FullName.EndsWith("/") ? Stream.Null : entry.Open();
				return new ZipEntry(entry.FullName);
			}
		}

		// -1 at the end of the current entry, as in Java.
		public int Read(byte[] buffer, int byteOffset, int byteCount)
		{
			if (current == null)
				return -1;
			if (byteCount == 0)
				return 0;
			int count = current.Read(buffer, byteOffset, byteCount);
			return count == 0 ? -1 : count;
		}

		public void CloseEntry()
		{
			current?.Dispose();
			current = null;
		}

		public void Close()
		{
			CloseEntry();
			archive?.Dispose();
			input.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public class ZipOutputStream : Java.Lang.Object
	{
		readonly Stream output;
		ZipArchive archive;
		Stream current;

		public ZipOutputStream(Stream stream)
		{
			output = stream;
			archive = new ZipArchive(stream, ZipArchiveMode.Create, true);
		}

		public void PutNextEntry(ZipEntry e)
		{
			CloseEntry();
			// ZipArchive accepts a repeated name, where Java throws ZipException for a duplicate
			// entry.
			current = archive.CreateEntry(e.Name).Open();
		}

		public void Write(byte[] buffer)
		{
			Write(buffer, 0, buffer.Length);
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			if (current == null)
				throw new ZipException("no current ZIP entry");
			current.Write(buffer, offset, count);
		}

		public void CloseEntry()
		{
			current?.Dispose();
			current = null;
		}

		// Writes the central directory (an empty archive is fine) and closes the stream below.
		public void Close()
		{
			if (archive == null)
				return;
			CloseEntry();
			archive.Dispose();
			archive = null;
			output.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public class ZipException : Java.IO.IOException
	{
		public ZipException(string message) : base(message)
		{
		}
	}
}
