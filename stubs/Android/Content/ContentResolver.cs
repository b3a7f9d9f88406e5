// Stand-in for Android.Content.ContentResolver: opens file and content Uris as local files.
using System.IO;
using Android.OS;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            // Any Uri's path is opened as a local file; Android resolves content Uris through
            // their provider.
            return File.OpenRead(uri.Path);
        }

        public ParcelFileDescriptor OpenFileDescriptor(Android.Net.Uri uri, string mode)
        {
            return new ParcelFileDescriptor(uri.Path);
        }
    }

    public class DialogClickEventArgs : System.EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public interface IDialogInterface
    {
        void Dismiss();
    }
}
