// Test helper: starts the app through the stand-in host, as the launcher does, on a fresh home folder (a fresh install).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Valvalia.Tests
{
    /// <summary>
    /// Tests share process-wide state (HOME, the host, SplashScreen's static fields), so the
    /// assembly turns off parallel tests.
    /// </summary>
    public static class Phone
    {
        public static string Home;

        // A fresh install: new HOME, empty host, then the app's launcher activity (SplashScreen) until MainPage shows.
        public static Activity Start(string home = null)
        {
            // A new folder per start unless a home is passed in; passing Phone.Home restarts on
            // the same install.
            Home = home ?? Path.Combine(Path.GetTempPath(), "valvalia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            Directory.CreateDirectory(Path.Combine(Home, ".config"));
            // SpecialFolder.Personal resolves from HOME, so the app's files land in the new home.
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            // Reset clears the previous screens, log and popups before the app starts.
            AndroidHost.Reset();
            AndroidHost.Start(typeof(English_Course.SplashScreen).Assembly);
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current is English_Course.MainPage, 20000), AndroidHost.Describe(AndroidHost.Current));
            return AndroidHost.Current;
        }

        // The stand-in server in-process on a free loopback port, started; address is its host:port.
        public static WebApplication Server(out string address, string dataDir = null)
        {
            // Port 0 makes the system pick a free port; the listener is stopped so the server can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            address = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Valvalia.Server.ValvaliaServer.Build("http://" + address, dataDir ?? Path.Combine(AppContext.BaseDirectory, "data"));
            server.StartAsync().Wait();
            return server;
        }

        public static T Screen<T>(int timeoutMs = 5000) where T : Activity
        {
            // On timeout the message names the expected screen and describes the one shown.
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Current is T, timeoutMs), "expected " + typeof(T).Name + ", got " + AndroidHost.Describe(AndroidHost.Current));
            return (T)AndroidHost.Current;
        }
    }
}
