// The online game's lobby: sign in, lobby lists and random duels, friends, the background service; two players
// (two device ids) against the stand-in game server started in-process on a free loopback port.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Valvalia.Tests
{
    public class GameLobbyTests : IDisposable
    {
        readonly WebApplication server;

        public GameLobbyTests()
        {
            // Each test instance has its own server on a free port, and SplashScreen.GAddress is
            // pointed at it.
            server = Phone.Server(out SplashScreen.GAddress);
            // Each test gets a new HOME, so no player saved by an earlier test is found on the
            // device.
            Phone.Home = Path.Combine(Path.GetTempPath(), "valvalia-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Phone.Home);
            Environment.SetEnvironmentVariable("HOME", Phone.Home);
            // Cleared so that the friends screen stays closed unless a test sets it.
            SplashScreen.updateCount = "";
        }

        public void Dispose()
        {
            server.StopAsync().Wait();
        }

        // The player of this device opens the game (GameEnter); a new one types a name. Ends in the lobby.
        internal static GamePage SignIn(string tick, string newName = null)
        {
            AndroidHost.Reset();
            // tick is the device id the server knows the player by.
            SplashScreen.tick = tick;
            AndroidHost.StartActivity(typeof(GameEnter), null);
            if (newName != null)
            {
                Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("editText1") != null, 10000), AndroidHost.Describe(AndroidHost.Current));
                AndroidHost.SetText("editText1", newName);
                AndroidHost.Click("button1");
            }
            return Phone.Screen<GamePage>(10000);
        }

        static string Text(string id) => ((TextView)AndroidHost.Find(id)).Text;

        static int Rows(string listId) => ((ListView)AndroidHost.Find(listId)).Adapter.Count;

        // From the lobby: new game, random duel; ends on the duel's board.
        internal static void RandomDuel()
        {
            AndroidHost.Click("btnNewGame");
            AndroidHost.Click("button2");
            Phone.Screen<GamesList>(10000);
        }

        static bool Logged(string start) => AndroidHost.WaitFor(() => AndroidHost.Log.Any(l => l.StartsWith(start)), 10000);

        [Fact]
        public void SignIn_NewPlayerGivesNameAndLandsInLobby_KnownPlayerGoesStraightIn()
        {
            AndroidHost.Reset();
            SplashScreen.tick = "1aaa";
            AndroidHost.StartActivity(typeof(GameEnter), null);
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("button1") != null, 10000));
            // An empty name is refused with a toast, and the screen stays.
            AndroidHost.Click("button1");
            Assert.Contains("toast: Please Enter User Name.", AndroidHost.Log);
            AndroidHost.SetText("editText1", "Ann");
            AndroidHost.Click("button1");
            Phone.Screen<GamePage>(10000);
            // A new player starts at LV.1 with 1000 points.
            Assert.Equal(new[] { "Ann", "LV.1", "1000" }, new[] { Text("txtProfile"), Text("txtLevel"), Text("txtPoints") });

            // Signing in again with the same device id skips the name step.
            SignIn("1aaa");
            Assert.Equal("Ann", Text("txtProfile"));
        }

        // The shipped commercials file is empty: a tap on the lobby's comment line leaves the lobby as it is.
        [Fact]
        public void Lobby_CommentTappedWithNoCommercials_StaysInTheLobby()
        {
            // The address is read before Phone.Start and set back after it, so the lobby still
            // reaches this test's server.
            string address = SplashScreen.GAddress;
            Phone.Start();
            SplashScreen.GAddress = address;
            SignIn("1aaa", "Ann");
            AndroidHost.Click("txtComment");
            Assert.IsType<GamePage>(AndroidHost.Current);
        }

        [Fact]
        public void Lobby_RandomDuelPairsTwoWaitingPlayers_ListsAndRankingShowThem()
        {
            SignIn("1aaa", "Ann");
            // Ann waits. Bob's random duel pairs him with her, and his board names her as the
            // opponent.
            RandomDuel();
            SignIn("1bbb", "Bob");
            RandomDuel();
            Assert.Equal("Ann", Text("textname2"));

            SignIn("1aaa");
            // Ann is the first player, so the duel is among her games to move, not her waiting
            // ones.
            Assert.Equal(1, Rows("listOpp"));
            Assert.Equal(0, Rows("listWait"));
            Assert.Contains("Game Vs. Bob", AndroidHost.Describe(AndroidHost.Current));
            AndroidHost.Click("btnRanking");
            Phone.Screen<GameRanking>(10000);
            // The signed-in player's own line is marked "(you)".
            Assert.Contains("Ann -- 1000 (you)", Text("txtRanking"));
            Assert.Contains("Bob -- 1000", Text("txtRanking"));

            SignIn("1bbb");
            Assert.Equal(0, Rows("listOpp"));
            Assert.Equal(1, Rows("listWait"));
        }

        // The player signs in and opens the friends screen from the lobby.
        static void Friends(string tick)
        {
            SignIn(tick);
            AndroidHost.Click("btnFriends");
            Phone.Screen<GameFriends>(10000);
        }

        static void Search(string name, string answer)
        {
            AndroidHost.SetText("editSearch", name);
            AndroidHost.Click("btnSearch");
            Assert.True(Logged("toast: " + answer));
        }

        // On the friends screen: the first friend, "Yes" to a duel, back to the lobby where the duel waits.
        static void ProposeDuel()
        {
            AndroidHost.Item("listFriends", 0);
            AndroidHost.Click("buttonTrue");
            Assert.True(Logged("toast: Game request sent to the opponent."));
            AndroidHost.Back();
            Phone.Screen<GamePage>(10000);
        }

        [Fact]
        public void Friends_FindRequestDeclineAcceptThenDuelsProposedDeclinedAndAccepted()
        {
            SignIn("1bbb", "Bob");
            SplashScreen.updateCount = "1";  // an activated copy: the friends screen is for activated users only
            SignIn("1aaa", "Ann");
            AndroidHost.Click("btnFriends");
            Phone.Screen<GameFriends>(10000);
            Search("Nobody", "This username is not found.");
            Search("Bob", "The request sent successfully.");
            Friends("1bbb");
            AndroidHost.Item("listRequest", 0);
            // Declining removes the request, so Ann must send a second one before Bob can accept.
            AndroidHost.Click("buttonCancel");
            Assert.True(AndroidHost.WaitFor(() => Rows("listRequest") == 0, 10000));

            Friends("1aaa");
            Search("Bob", "The request sent successfully.");
            Friends("1bbb");
            AndroidHost.Item("listRequest", 0);
            AndroidHost.Click("buttonTrue");
            Assert.True(AndroidHost.WaitFor(() => Rows("listFriends") == 1 && Rows("listRequest") == 0, 10000));

            Friends("1aaa");
            ProposeDuel();
            SignIn("1bbb");
            AndroidHost.Item("listOpp", 0);
            // button2 declines the proposed duel; button1 accepts it.
            AndroidHost.Click("button2");
            Assert.True(Logged("toast: The duel was declined."));
            Assert.True(AndroidHost.WaitFor(() => Rows("listOpp") == 0, 10000));

            Friends("1aaa");
            ProposeDuel();
            // Ann's proposed duel waits in her list until Bob answers.
            Assert.Equal(1, Rows("listWait"));
            SignIn("1bbb");
            AndroidHost.Item("listOpp", 0);
            AndroidHost.Click("button1");
            Phone.Screen<GamesList>(10000);
            Assert.Equal("Ann", Text("textname2"));
        }

        [Fact]
        public void Service_PollsAndNotifiesWhenItIsThePlayersTurn()
        {
            SignIn("1aaa", "Ann");
            RandomDuel();
            SignIn("1bbb", "Bob");
            RandomDuel();
            SignIn("1aaa");
            AndroidHost.Current.StartService(new Intent(AndroidHost.Current, typeof(GameServiceValvalia)));
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Services.Any(), 5000));
            ((GameServiceValvalia)AndroidHost.Services.Single()).RefreshGames();
            Assert.True(Logged("notification: You have games | Bob..."));
        }

        // CalculatePoints (what the lobby lists show): rounds 1, 3, 5 give 2 to the lower time and 1 each on a tie,
        // rounds 2 and 4 one per right answer, unplayed rounds nothing; the answer is [first player, second player] for either role.
        [Theory]
        [InlineData("S")]
        [InlineData("X")]
        public void CalculatePoints_ScoresRoundsByTheGameRules(string role)
        {
            // Worked example, first player then second: round 1, 0105 beats 0230, gives 2/0. Round
            // 2, two right each, gives 2/2. Round 3 is a tie and gives 1/1. Round 4, three right
            // against XXX, gives 3/0. Round 5 has no second result and gives 0/0. Totals are 8 and
            // 3.
            SplashScreen.Games = new System.Collections.Generic.List<Game> { new Game { GameID = "7", Game1R = "0105,0230", Game2R = "110,011",
                Game3R = "0040,0040", Game4R = "111,XXX", Game5R = "0300,X" } };
            var calculate = typeof(Game).Assembly.GetType("English_Course.CalculatePoints");
            var points = (string[])calculate.GetMethod("EventCalculatePoints").Invoke(Activator.CreateInstance(calculate), new object[] { "7", role });
            Assert.Equal(new[] { "8", "3" }, points);
        }
    }
}
