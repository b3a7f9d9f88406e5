// The online game's duel: the duel board, the five rounds, score and end, pausing and resuming a round;
// two players (two device ids) on one install against the stand-in game server started in-process on a free loopback port.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// Every test gets its own in-process server and a fresh install from Phone.Start. GAddress is
    /// set only after Phone.Start, so the app reaches this test's server. The lobby tests pair the
    /// two calls in the same order.
    /// </summary>
    public class GameRoundsTests : IDisposable
    {
        readonly WebApplication server;
        /// <summary>
        /// Kept in a field so the pause test can point the restarted install back at the same
        /// server.
        /// </summary>
        readonly string address;

        public GameRoundsTests()
        {
            server = Phone.Server(out address);
            Phone.Start();
            SplashScreen.GAddress = address;
        }

        public void Dispose()
        {
            // Blocks until the server has stopped, so it is down before the next test builds its
            // own.
            server.StopAsync().Wait();
        }

        /// <summary>
        /// newName is passed only on a device id's first visit. A known id goes straight to the
        /// lobby.
        /// </summary>
        static void SignIn(string tick, string newName = null) => GameLobbyTests.SignIn(tick, newName);

        // Ann opens a random duel and Bob joins it: Ann is the first player (S) and moves first.
        static void NewDuel()
        {
            // Ann's random duel waits for an opponent, and Bob's random duel is paired with it.
            // Afterwards the current screen is Bob's board, where Start is disabled because Ann
            // moves first.
            SignIn("1aaa", "Ann");
            GameLobbyTests.RandomDuel();
            SignIn("1bbb", "Bob");
            GameLobbyTests.RandomDuel();
        }

        // The player's board of the duel (the lobby's first row of "your turn"), then Start: the round's screen.
        static void StartRound<T>(string tick) where T : Activity
        {
            SignIn(tick);
            // Row 0 of listOpp opens the duel's board. With a single duel this is the only one.
            AndroidHost.Item("listOpp", 0);
            Phone.Screen<GamesList>(10000);
            AndroidHost.Click("start");
            Phone.Screen<T>(10000);
        }

        static string Text(string id) => ((TextView)AndroidHost.Find(id)).Text;

        /// <summary>
        /// Describe gives one line per view. The trailing space in "#id " keeps "#e1 " from
        /// matching the "#e14" line. First throws if the view isn't described.
        /// </summary>
        static string Background(string id) => AndroidHost.Describe(AndroidHost.Current).Split('\n').First(l => l.Contains("#" + id + " "));

        /// <summary>
        /// Tries prefix plus each name in order and returns the first existing view showing text,
        /// or null if none does. For example, prefix "btn" with Twenty and text "cat" gives "btn7"
        /// when btn7 shows cat. PlayPuzzle relies on the null to skip pairs that are not on the
        /// board.
        /// </summary>
        static string Button(string prefix, string names, string text) => names.Split(',').Select(n => prefix + n)
            .FirstOrDefault(id => AndroidHost.Find(id) != null && Text(id) == text);

        /// <summary>
        /// Suffixes for btn1 to btn20, the largest board the puzzle test expects (level 3).
        /// </summary>
        const string Twenty = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20";

        // Round 1: each word tapped with its meaning, after `think` ms.
        static void PlayPuzzle(int think = 200)
        {
            // The first btnCheck starts the round and the last one sends it. Waiting think ms
            // first makes the sent time at least that long, so Ann's 1500 ms loses round 1 to
            // Bob's 200 ms.
            AndroidHost.Click("btnCheck");
            AndroidHost.Wait(think);
            // Game1Data can hold pairs that are not on the board, so only pairs whose word is
            // shown are played. ToList fixes that set before any tap changes the buttons.
            foreach (var pair in SplashScreen.Game1Data.Where(p => Button("btn", Twenty, p.Word) != null).ToList())
            {
                AndroidHost.Click(Button("btn", Twenty, pair.Word));
                AndroidHost.Click(Button("btn", Twenty, pair.WordMean));
            }
            AndroidHost.Click("btnCheck");
        }

        // Round 2: three questions, the first `right` of them answered right.
        static void PlayGrammar(int right, bool started = false)
        {
            for (int q = 0; q < 3; q++)
            {
                // With started true, the caller has already pressed btnStart for the first
                // question.
                if (q > 0 || !started)
                    AndroidHost.Click("btnStart");
                string answer = SplashScreen.Game2Data[q].Answer;
                // Picks the first option whose "is the answer" equals "q < right". With right = 1,
                // question 0 gets the answer and questions 1 and 2 get their first wrong option.
                AndroidHost.Click(new[] { "txtText1", "txtText2", "txtText3", "txtText4" }.First(id => (Text(id) == answer) == (q < right)));
            }
            // This extra btnStart after the third answer ends the round.
            AndroidHost.Click("btnStart");
        }

        // Round 3: the sentence read aloud is tapped in the text (`think` ms each), until all are found; then the word quiz and Done.
        static void PlayListening(int think = 250)
        {
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("btnStartt") != null, 10000));
            AndroidHost.Click("btnStartt");
            // Confirms the dialog that btnStartt opens before reading starts.
            AndroidHost.Dialog("positive");
            Listen(think);
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("btn1") != null, 10000));
            // The word quiz is answered with btn1 whether it is right or not. Only the listening
            // time matters to callers.
            AndroidHost.Click("btn1");
            AndroidHost.Click("btnStartt");
        }

        static void Listen(int think)
        {
            // btnStartt is gone while sentences are being read and returns once all are found.
            while (AndroidHost.Find("btnStartt") == null)
            {
                AndroidHost.Wait(think);
                int logged = AndroidHost.Log.Count;
                // Strips the five-character "TTS: " prefix from the latest spoken line and taps
                // that text. Recording the log count first lets the wait end as soon as the next
                // sentence is spoken. The wait's result is ignored because the last find produces
                // no new speech.
                Assert.True(AndroidHost.ClickText("textView1", AndroidHost.Log.Last(l => l.StartsWith("TTS: ")).Substring(5).Trim()));
                AndroidHost.WaitFor(() => AndroidHost.Log.Count > logged, 3000);
            }
        }

        // Round 4: each sentence built by tapping its words in order.
        static void PlayPhrasing()
        {
            for (int q = 0; q < 3; q++)
            {
                AndroidHost.Click("btnCheck");
                Build(q);
            }
            AndroidHost.Click("btnCheck");
        }

        static void Build(int q)
        {
            // The sentence's words with "?" removed are tapped in their order on btn1 to btn16.
            foreach (string word in SplashScreen.Game4Data[q].TextEn.Replace("?", "").Split(' '))
            {
                AndroidHost.Click(Button("btn", "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16", word));
            }
        }

        // Round 5: the word's missing letters tapped, after `think` ms.
        static void PlayGuess(int think = 200, bool back = false)
        {
            AndroidHost.Click("btnCheck");
            AndroidHost.Wait(think);
            // These are the letters already shown. Remove takes out one occurrence and is false
            // when none is left, so only the missing letters are tapped. For example, word "APPLE"
            // shown as "A_PL_" keeps A, P and L: A, the first P and L are removed, while the
            // second P and E are tapped.
            var shown = Text("txtSentence").Where(char.IsLetter).ToList();
            foreach (char letter in SplashScreen.Game5Data.Text.Where(c => !shown.Remove(c)))
            {
                AndroidHost.Click(Button("btn", "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P", letter.ToString()));
            }
            if (back)
                AndroidHost.Back();
            else
                AndroidHost.Click("btnCheck");
        }

        // Both players play the rounds before `round` (Ann, then Bob twice, then Ann twice, ...: the turn goes to who played fewer);
        // Ann plays slowly and answers one grammar question right, Bob plays quickly and answers all right.
        static void PlayUntil(int round)
        {
            // The player for each play in sequence, with round i / 2 + 1. PlayUntil(n) makes (n -
            // 1) * 2 plays, so PlayUntil(2) plays Ann then Bob in round 1. The next mover is
            // order[(n - 1) * 2]: Bob for 2 and 4, Ann for 3 and 5, matching the round tests.
            string[] order = { "1aaa", "1bbb", "1bbb", "1aaa", "1aaa", "1bbb", "1bbb", "1aaa", "1aaa", "1bbb" };
            for (int i = 0; i < (round - 1) * 2; i++)
            {
                bool ann = order[i] == "1aaa";
                switch (i / 2 + 1)
                {
                    case 1: StartRound<GamePuzzle>(order[i]); PlayPuzzle(ann ? 1500 : 200); break;
                    case 2: StartRound<GameGeneral>(order[i]); PlayGrammar(ann ? 1 : 3); break;
                    case 3: StartRound<GameListen>(order[i]); PlayListening(ann ? 750 : 250); break;
                    case 4: StartRound<GamePhrasing>(order[i]); PlayPhrasing(); break;
                    case 5: StartRound<GameGuess>(order[i]); PlayGuess(ann ? 1500 : 200); break;
                }
                // After every play the app returns to the duel's board before the next sign-in.
                Phone.Screen<GamesList>(10000);
            }
        }

        [Fact]
        public void Board_ShowsTheRoundsStartsTheRoundOfThePlayerToMove_SurrenderEndsTheDuelLost()
        {
            NewDuel();
            // On Bob's board his own round 1 is unplayed, shown as "X".
            Assert.False(AndroidHost.Find("start").Enabled);
            Assert.Equal("X", Text("results_your1"));
            StartRound<GamePuzzle>("1aaa");
            PlayPuzzle();
            Phone.Screen<GamesList>(10000);
            // On Ann's board, Bob's unplayed round 1 shows as "-".
            Assert.Equal("-", Text("results_opp1"));
            Assert.False(AndroidHost.Find("fail").Enabled);

            StartRound<GamePuzzle>("1bbb");
            // Bob's 1500 ms is slower than Ann's 200 ms, so Ann takes round 1's 2 points and Bob
            // gets 0. game_15 marks Bob's lost round.
            PlayPuzzle(1500);
            Phone.Screen<GamesList>(10000);
            Assert.Contains("bg=game_15", Background("lin_g1_result_you"));
            Assert.Equal(new[] { "0", "2" }, new[] { Text("textpoint1"), Text("textpoint2") });
            // Surrendering, then accepting, gives the board the lost-duel text for Bob.
            AndroidHost.Click("fail");
            AndroidHost.Click("accept");
            Assert.True(AndroidHost.WaitFor(() => Text("start") == "شما مغلوب شدید", 10000));

            SignIn("1aaa");
            // btnMore shows the finished duels. Ann's one duel there opens with the won text.
            AndroidHost.Click("btnMore");
            Assert.Equal(1, ((ListView)AndroidHost.Find("listOver")).Adapter.Count);
            AndroidHost.Item("listOver", 0);
            Phone.Screen<GamesList>(10000);
            Assert.Equal("شما برنده شدید", Text("start"));
        }

        [Theory]
        [InlineData("1", 12)]
        [InlineData("2", 16)]
        [InlineData("3", 20)]
        public void Puzzle_HasTwelveSixteenOrTwentyButtonsByTheDuelsLevel(string level, int buttons)
        {
            NewDuel();
            SignIn("1aaa");
            AndroidHost.Item("listOpp", 0);
            Phone.Screen<GamesList>(10000);
            // The level is changed on the app's own copy of the duel just before Start, so the
            // puzzle is built from it.
            SplashScreen.Games.Single().GameLevel = level;
            AndroidHost.Click("start");
            Phone.Screen<GamePuzzle>(10000);
            AndroidHost.Click("btnCheck");
            // Counts only buttons that exist and show text.
            Assert.Equal(buttons, Twenty.Split(',').Count(n => AndroidHost.Find("btn" + n) != null && Text("btn" + n) != ""));
        }

        [Fact]
        public void Round1_Puzzle_RightPairsGoWrongPairIsMarked_TimeIsSent()
        {
            NewDuel();
            StartRound<GamePuzzle>("1aaa");
            AndroidHost.Click("btnCheck");
            var pairs = SplashScreen.Game1Data.Where(p => Button("btn", Twenty, p.Word) != null).ToList();
            string word = Button("btn", Twenty, pairs[0].Word), otherMeaning = Button("btn", Twenty, pairs[1].WordMean);
            AndroidHost.Click(word);
            // A word tapped with another pair's meaning marks that meaning red and costs 5
            // seconds.
            AndroidHost.Click(otherMeaning);
            Assert.Contains("bg=btnbordereffectred", Background(otherMeaning));
            Assert.Contains("toast: +5 seconds", AndroidHost.Log);
            AndroidHost.Wait(1000);
            AndroidHost.Click(word);
            AndroidHost.Click(Button("btn", Twenty, pairs[0].WordMean));
            // A matched word is disabled and the counter moves to 1.
            Assert.False(AndroidHost.Find(word).Enabled);
            Assert.StartsWith("1 ", Text("txtCounter"));
            foreach (var pair in pairs.Skip(1))
            {
                AndroidHost.Click(Button("btn", Twenty, pair.Word));
                AndroidHost.Click(Button("btn", Twenty, pair.WordMean));
            }
            string time = Text("txtTimer");
            AndroidHost.Click("btnCheck");
            Phone.Screen<GamesList>(10000);
            // The sent round 1 result is the timer's text without its colon.
            Assert.Equal(time.Replace(":", ""), Text("results_your1"));
        }

        [Fact]
        public void Round2_Grammar_ThreeQuestionsTenSecondsEach_NumberRightIsSent()
        {
            NewDuel();
            PlayUntil(2);
            StartRound<GameGeneral>("1bbb");
            AndroidHost.Click("btnStart");
            // Each question starts at 10 seconds, so "9" shows within 3 seconds of btnStart.
            Assert.True(AndroidHost.WaitFor(() => Text("txtTimer") == "9", 3000));
            PlayGrammar(2, true);
            Phone.Screen<GamesList>(10000);
            // Bob answers two of three right: e1 and e2 show game_14 (right) and e3 shows game_15
            // (wrong).
            Assert.Equal(new[] { "game_14", "game_14", "game_15" }, new[] { "e1", "e2", "e3" }.Select(id => Background(id).Split("bg=")[1]));
        }

        [Fact]
        public void Round3_Listening_TheSentenceReadAloudIsTappedInTheText_TimeIsSent()
        {
            NewDuel();
            PlayUntil(3);
            StartRound<GameListen>("1aaa");
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("btnStartt") != null, 10000));
            AndroidHost.Click("btnStartt");
            AndroidHost.Dialog("positive");
            // The last log line is the first spoken sentence. The prefix assertion comes right
            // after.
            string said = AndroidHost.Log.Last().Substring(5).Trim();
            Assert.StartsWith("TTS: ", AndroidHost.Log.Last());
            Assert.Contains(said, SplashScreen.Game3Data.Text);
            Assert.True(AndroidHost.ClickText("textView1", said));
            // Finding one sentence moves the counter to "1 / 4" and speaks a different sentence.
            Assert.True(AndroidHost.WaitFor(() => Text("counterlayout") == "1 / 4", 3000));
            Assert.StartsWith("TTS: ", AndroidHost.Log.Last());
            Assert.NotEqual(said, AndroidHost.Log.Last().Substring(5).Trim());
            Listen(250);
            string time = Text("timerlayout");
            Assert.True(AndroidHost.WaitFor(() => AndroidHost.Find("btn1") != null, 10000));
            // The asked word is the text after the first colon, up to the line's end.
            string asked = Text("result").Split(':')[1].Split('\n')[0].Trim();
            // Its meaning is the part before the first separator, used to find the option that
            // starts with it.
            string meaning = new Translate(false).StemMeaning(asked).Split(',', '-', '|', '(')[0];
            var right = (Button)AndroidHost.Find(new[] { "btn1", "btn2", "btn3", "btn4" }.First(id => Text(id).StartsWith(meaning)));
            // PerformClick on the button itself lets its background colour be read back
            // afterwards.
            right.PerformClick();
            Assert.Equal(Android.Graphics.Color.ParseColor("#4174ff"), right.BackgroundColor);
            AndroidHost.Click("btnStartt");
            Phone.Screen<GamesList>(10000);
            // The sent round 3 result equals the timer as it stood when listening ended.
            Assert.Equal(time, Text("results_your3"));
        }

        [Fact]
        public void Round4_Phrasing_ThreeSentencesFromShuffledWords_NumberRightIsSent()
        {
            NewDuel();
            PlayUntil(4);
            StartRound<GamePhrasing>("1bbb");
            AndroidHost.Click("btnCheck");
            string sentence = SplashScreen.Game4Data[0].TextEn.Replace("?", "");
            // The buttons hold exactly the sentence's words, in some order. Sorting both sides
            // compares them regardless of shuffle.
            Assert.Equal(sentence.Split(' ').OrderBy(w => w), Enumerable.Range(1, 16).Select(i => "btn" + i).Where(id => AndroidHost.Find(id) != null).Select(Text).OrderBy(w => w));
            Build(0);
            // The built sentence is compared with the full TextEn, "?" included.
            Assert.Equal(SplashScreen.Game4Data[0].TextEn, Text("txtSen"));
            for (int q = 1; q < 3; q++)
            {
                AndroidHost.Click("btnCheck");
                Build(q);
            }
            AndroidHost.Click("btnCheck");
            Phone.Screen<GamesList>(10000);
            // e14, e24 and e34 are the three round 4 marks. All show game_14, so all three
            // sentences were right.
            Assert.Equal(new[] { "game_14", "game_14", "game_14" }, new[] { "e14", "e24", "e34" }.Select(id => Background(id).Split("bg=")[1]));
        }

        [Fact]
        public void Round5_Guess_LetterByLetter_WrongLetterCostsTenSeconds_ResultIsSent()
        {
            NewDuel();
            PlayUntil(5);
            StartRound<GameGuess>("1aaa");
            AndroidHost.Click("btnCheck");
            // The first letter button whose letter is not in the word, used as the wrong tap.
            string missing = "ABCDEFGHIJKLMNOP".Select(c => "btn" + c).Where(id => AndroidHost.Find(id) != null).Select(Text)
                .First(c => !SplashScreen.Game5Data.Text.Contains(c));
            AndroidHost.Click(Button("btn", "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P", missing));
            Assert.Contains("toast: You missed 10 seconds", AndroidHost.Log);
            var shown = Text("txtSentence").Where(char.IsLetter).ToList();
            foreach (char letter in SplashScreen.Game5Data.Text.Where(c => !shown.Remove(c)))
            {
                AndroidHost.Click(Button("btn", "A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P", letter.ToString()));
            }
            // Once the word is complete, txtText shows its meaning.
            Assert.Equal(SplashScreen.Game5Data.Mean, Text("txtText"));
            string time = Text("txtTimer");
            AndroidHost.Click("btnCheck");
            Phone.Screen<GamesList>(10000);
            Assert.Equal(time.Replace(":", ""), Text("results_your5"));
            Assert.Empty(AndroidHost.Popups);
        }

        // Back on the finished round 5 ends it as Finish does: the result is sent and no round is held.
        [Fact]
        public void Round5_BackWhenOver_SendsTheResultAndHoldsNoRound()
        {
            NewDuel();
            PlayUntil(5);
            StartRound<GameGuess>("1aaa");
            PlayGuess(back: true);
            Phone.Screen<GamesList>(10000);
            // Round 5's result no longer reads "X", so it was sent.
            Assert.NotEqual("X", Text("results_your5"));
            Assert.Empty(SplashScreen.GamesHold);
        }

        [Fact]
        public void Score_AfterBothPlayedRoundFiveTheDuelEndsWithTheAppsWinnerAndPoints()
        {
            NewDuel();
            PlayUntil(6);
            Assert.Equal("شما برنده شدید", Text("start"));
            // With the lobby's rules, Bob's faster rounds 1, 3 and 5 give him 2 each, making 6.
            // Round 2 gives Bob 3 and Ann 1, and round 4 gives 3 each. Bob's board therefore shows
            // 12 and 4. Ann's board shows the same pair reversed.
            Assert.Equal(new[] { "12", "4" }, new[] { Text("textpoint1"), Text("textpoint2") });
            SignIn("1aaa");
            AndroidHost.Click("btnMore");
            Assert.Equal(1, ((ListView)AndroidHost.Find("listOver")).Adapter.Count);
            AndroidHost.Item("listOver", 0);
            Phone.Screen<GamesList>(10000);
            Assert.Equal("شما مغلوب شدید", Text("start"));
            Assert.Equal(new[] { "4", "12" }, new[] { Text("textpoint1"), Text("textpoint2") });
            SignIn("1bbb");
            Assert.Equal("1060", Text("txtPoints"));
            AndroidHost.Click("btnRanking");
            Phone.Screen<GameRanking>(10000);
            Assert.Contains("Bob -- 1060 (you)", Text("txtRanking"));
            Assert.Contains("Ann -- 1000", Text("txtRanking"));
        }

        [Fact]
        public void PauseAndResume_ARoundLeftMidwayIsSavedAndResumedFromTheBoardAfterARestart()
        {
            NewDuel();
            StartRound<GamePuzzle>("1aaa");
            AndroidHost.Click("btnCheck");
            AndroidHost.Wait(500);
            // Home in the middle of the round holds it in GamesHold. The held entry carries the
            // round's marker.
            AndroidHost.Home();
            Assert.Contains("x-x-xQ01x-x-x", SplashScreen.GamesHold.Single());

            // Restarting on the same home directory keeps the held round. The address is set again
            // after the restart.
            Phone.Start(Phone.Home);
            SplashScreen.GAddress = address;
            Assert.Contains("x-x-xQ01x-x-x", SplashScreen.GamesHold.Single());
            StartRound<GamePuzzle>("1aaa");
            string held = Text("txtTimer").Replace(":", "");
            // The resumed timer starts from the held time, not zero, and the hold is cleared once
            // the round resumes.
            Assert.NotEqual("0000", held);
            Assert.Empty(SplashScreen.GamesHold);
            PlayPuzzle();
            Phone.Screen<GamesList>(10000);
            // The round's time keeps running from the held value, so the sent time is larger.
            Assert.True(float.Parse(Text("results_your1")) > float.Parse(held));
        }
    }
}
