// The online game's duel (issue 10): the board of a duel, its five rounds, the score and end, pausing and resuming a round;
// two players (two device ids) against the stand-in game server started in-process on a free loopback port.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.App;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;
using Xunit.Abstractions;

namespace Valvalia.Tests
{
    public class GameRoundsTests : IDisposable
    {
        readonly WebApplication server;
        readonly ITestOutputHelper output;

        public GameRoundsTests(ITestOutputHelper output)
        {
            this.output = output;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Valvalia.Server.ValvaliaServer.Build("http://127.0.0.1:" + port, Path.Combine(AppContext.BaseDirectory, "data"));
            server.StartAsync().Wait();
            Phone.Start();
            SplashScreen.GAddress = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            server.StopAsync().Wait();
        }

        static void SignIn(string tick, string newName = null)
        {
            AndroidHost.Reset();
            SplashScreen.tick = tick;
            AndroidHost.StartActivity(typeof(GameEnter), null);
            if (newName != null)
            {
                Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("editText1") != null, 10000));
                AndroidHost.SetText("editText1", newName);
                AndroidHost.Click("button1");
            }
            Phone.Screen<GamePage>(10000);
        }

        // Ann opens a random duel, Bob joins it; Ann (the first player) is to play.
        static void NewDuel()
        {
            SignIn("1aaa", "Ann");
            AndroidHost.Click("btnNewGame");
            AndroidHost.Click("button2");
            Phone.Screen<GamesList>(10000);
            SignIn("1bbb", "Bob");
            AndroidHost.Click("btnNewGame");
            AndroidHost.Click("button2");
            Phone.Screen<GamesList>(10000);
        }

        // The player's duel board, from the lobby's first row of "your turn".
        static void Board(string tick)
        {
            SignIn(tick);
            AndroidHost.Item("listOpp", 0);
            Phone.Screen<GamesList>(10000);
        }

        static string Text(string id) => ((TextView)AndroidHost.Find(id)).Text;

        static bool Logged(string start) => AndroidHost.WaitFor(() => AndroidHost.Log.Any(l => l.StartsWith(start)), 10000);

        // Round 1: every word tapped with its meaning; wrong first (a word with another word's meaning) when asked.
        static void PlayPuzzle(bool wrongFirst = false)
        {
            Phone.Screen<GamePuzzle>(10000);
            AndroidHost.Click("btnCheck");
            Func<string, string> button = text => Enumerable.Range(1, 20).Select(i => "btn" + i).First(id => AndroidHost.Find(id) != null && Text(id) == text);
            var pairs = SplashScreen.Game1Data.Where(p => AndroidHost.Find(button(p.Word)) != null).ToList();
            if (wrongFirst)
            {
                AndroidHost.Click(button(pairs[0].Word));
                AndroidHost.Click(button(pairs[1].WordMean));
                AndroidHost.Wait(1000);
            }
            foreach (var pair in pairs)
            {
                AndroidHost.Click(button(pair.Word));
                AndroidHost.Click(button(pair.WordMean));
            }
        }

        [Fact]
        public void Explore()
        {
            NewDuel();
            Board("1aaa");
            AndroidHost.Click("start");
            PlayPuzzle(true);
            output.WriteLine(AndroidHost.Describe(AndroidHost.Current));
            AndroidHost.Click("btnCheck");
            Phone.Screen<GamesList>(10000);
            output.WriteLine(AndroidHost.Describe(AndroidHost.Current));
            output.WriteLine(string.Join("\n", AndroidHost.Log.TakeLast(40)));
        }
    }
}
