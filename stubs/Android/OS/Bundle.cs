// Stand-in for Android.OS.Bundle: a map of named extras; Get returns the stored value itself.
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal void Put(string key, object value)
        {
            values[key] = value;
        }

        public object Get(string key)
        {
            object value;
            values.TryGetValue(key, out value);
            return value;
        }

        public string GetString(string key)
        {
            return Get(key) as string;
        }
    }

    public interface IParcelable
    {
    }

    public interface IBinder
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    // Stand-in for Android.OS.ParcelFileDescriptor: an open file named by path.
    public class ParcelFileDescriptor : Java.Lang.Object
    {
        internal ParcelFileDescriptor(string path)
        {
            FileDescriptor = new Java.IO.FileDescriptor(path);
        }

        public Java.IO.FileDescriptor FileDescriptor { get; }

        public void Close()
        {
        }
    }
}
