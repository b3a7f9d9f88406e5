// Stand-in for Android.OS.Build, BuildVersionCodes and Android.OS.Environment (external storage under HOME/sdcard).
using System.IO;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always P (API 28) here; on a device this is the running release's API level.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "sdcard"));

        public static Java.IO.File DataDirectory => new Java.IO.File("/data");

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            return new Java.IO.File(Path.Combine(ExternalStorageDirectory.Path, type.TrimStart('/')));
        }
    }

    public class PowerManager : Java.Lang.Object
    {
        PowerManager()
        {
        }
    }

    public abstract class AsyncTask : Java.Lang.Object
    {
    }
}
