// TEMPORARY (H5 dev only, removed before report): installs the data without SplashScreen while its first run is broken.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Android.App;
using English_Course;

namespace Valvalia.Tests
{
    public static class H5Scratch
    {
        public static void Install()
        {
            Phone.Home = Path.Combine(Path.GetTempPath(), "valvalia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Phone.Home, ".config"));
            Environment.SetEnvironmentVariable("HOME", Phone.Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Phone.Home, ".config"));
            AndroidHost.Reset();
            AndroidHost.App = typeof(SplashScreen).Assembly;
            string assets = Path.Combine(AppContext.BaseDirectory, "Assets");
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            ZipFile.ExtractToDirectory(Path.Combine(assets, "nnfkwehtg3.zip"), appData, true);
            SplashScreen.DBProjectList = Decrypt(Path.Combine(assets, "ProjectList.sqlite"));
            SplashScreen.DBKey = Decrypt(Path.Combine(assets, "key.sqlite"));
            SplashScreen.DBSettings = new System.Collections.Generic.List<string>();
            SplashScreen.News = new System.Collections.Generic.List<string>();
            SplashScreen.DBShortList = new System.Collections.Generic.List<string> { "I'm/I am" };
            SplashScreen.Lang = "fa";
            SplashScreen.MyTheme = "dark";
            SplashScreen.Sound = "1";
            SplashScreen.updateCount = "New";
            SplashScreen.getString = "از نسخه رایگان استفاده شده است.";
            SplashScreen.linWidth = 400;
        }

        static System.Collections.Generic.List<string> Decrypt(string file)
        {
            string tmp = Path.GetTempFileName();
            CryptoStuff.Decryption("fire", file, tmp);
            return File.ReadAllLines(tmp).ToList();
        }
    }
}
