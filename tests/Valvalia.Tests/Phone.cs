// Test helper: starts the app through the stand-in host, as the launcher does, on a fresh home folder (a fresh install).
using System;
using System.IO;
using Android.App;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valvalia.Tests
{
    public static class Phone
    {
        public static string Home;

        // A fresh install: new HOME, empty host, then the app's launcher activity (SplashScreen) until MainPage shows.
        public static Activity Start(string home = null)
        {
            Home = home ?? Path.Combine(Path.GetTempPath(), "valvalia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            Directory.CreateDirectory(Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            AndroidHost.Reset();
            AndroidHost.Start(typeof(English_Course.SplashScreen).Assembly);
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current is English_Course.MainPage, 20000), AndroidHost.Describe(AndroidHost.Current));
            return AndroidHost.Current;
        }

        public static T Screen<T>(int timeoutMs = 5000) where T : Activity
        {
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current is T, timeoutMs), "expected " + typeof(T).Name + ", got " + AndroidHost.Describe(AndroidHost.Current));
            return (T)AndroidHost.Current;
        }
    }
}
