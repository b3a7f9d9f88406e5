// Stand-in for Android.Provider.Settings and MediaStore (Mono.Android). ANDROID_ID is made once per device, that is
// per HOME: a fresh HOME is a freshly set-up phone.
using System;
using System.IO;
using System.Security.Cryptography;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public class Settings : Java.Lang.Object
    {
        public const string ActionLocaleSettings = "android.settings.LOCALE_SETTINGS";
        public const string ActionVoiceInputSettings = "android.settings.VOICE_INPUT_SETTINGS";

        public class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            static readonly object idLock = new object();

            public static string GetString(ContentResolver resolver, string name)
            {
                // Every name but AndroidId gives null here, where Android returns whatever value
                // that secure setting holds.
                if (name != AndroidId)
                {
                    return null;
                }
                lock (idLock)
                {
                    string file = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".android_id");
                    if (!File.Exists(file))
                    {
                        File.WriteAllText(file, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant());
                    }
                    return File.ReadAllText(file).Trim();
                }
            }
        }
    }

    public class MediaStore : Java.Lang.Object
    {
        public const string ExtraOutput = "output";

        public class Images : Java.Lang.Object
        {
            public class Media : Java.Lang.Object
            {
                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    using (Stream input = cr.OpenInputStream(url))
                    {
                        return BitmapFactory.DecodeStream(input);
                    }
                }

                public class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }
}
