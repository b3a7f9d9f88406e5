// The 11 exercise screens: each opened from lesson m1x1's list, question 1 answered right and question 2 wrong (each seen
// marked so), the rest right; the score saved at the end is read back by the list (one wrong answer of n: (n-1) * (10000/n) / 100).
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Widget;
using English_Course;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// Plays the exercises of lesson m1x1 one screen at a time, and checks both how each answer is
    /// marked and the percentage saved in the list row.
    /// </summary>
    public class LessonTests
    {
        // Opens exercise row of lesson m1x1 and plays its n questions: answer(right) gives the answer (and checks it where the screen
        // checks by itself), check is the button that checks, goes on and finishes, mark() tells how the answer is shown ("right",
        // "wrong"), setup what to change in the installed lesson first. Ends on the exercise list; returns that exercise's row.
        static string Play(int row, int n, Action<bool> answer, string check, Func<string> mark, Action setup = null)
        {
            // setup runs inside Course.Lesson after the level list opens and before the lesson
            // list is built, so it can change the installed files that the list reads.
            Course.Lesson(setup);
            AndroidHost.Item("list", row);
            Assert.True(AndroidHost.WaitFor(() => Course.Screens[row].IsInstanceOfType(AndroidHost.Current), 5000), AndroidHost.Describe(AndroidHost.Current));
            for (int q = 0; q < n; q++)
            {
                // Only the second question (q == 1) is answered wrong. With one wrong answer out
                // of n = 5, the saved score is 4 * (10000 / 5) / 100 = 80.
                answer(q != 1);
                if (check != null)
                {
                    AndroidHost.Click(check);
                }
                // How an answer is marked is checked only for the first two questions: the right
                // one and the wrong one.
                if (q < 2)
                {
                    Assert.Equal(q == 0 ? "right" : "wrong", mark());
                }
                // The same button that checked now moves on, and after the last question it
                // finishes. Speaking has no check button, so btnStart does this there.
                AndroidHost.Click(check ?? "btnStart");
            }
            Phone.Screen<CourseListLesson>();
            return Course.Row(row);
        }

        static string Mark(string right, string wrong, params string[] ids)
        {
            // Wrong is tested first, so a screen that marks a chosen wrong option and also shows
            // the right one counts as "wrong".
            return ids.Any(id => Course.Bg(id) == wrong) ? "wrong" : ids.Any(id => Course.Bg(id) == right) ? "right" : "none";
        }

        // The first index of items that matches.
        static int Index(string[] items, Func<int, bool> match)
        {
            // First throws when no index matches, which fails the test at that point.
            return Enumerable.Range(0, items.Length).First(match);
        }

        /// <summary>
        /// Field 0 of each G4DB.xml line is the sentence and field 2 its meaning; both arrays keep
        /// line order, so an index into Meaning also picks the matching sentence.
        /// </summary>
        static string[] Sentence => Course.Data("G4DB.xml").Select(l => l.Split('/')[0]).ToArray();

        static string[] Meaning => Course.Data("G4DB.xml").Select(l => l.Split('/')[2]).ToArray();

        /// <summary>
        /// The exercise screens spell their four option ids in three different ways.
        /// </summary>
        static readonly string[] R4 = { "RadioButton1", "RadioButton2", "RadioButton3", "RadioButton4" };
        static readonly string[] r4 = { "radio1", "radio2", "radio3", "radio4" };
        static readonly string[] rb4 = { "radioButton1", "radioButton2", "radioButton3", "radioButton4" };

        // A sentence that isn't the right one among the options shown.
        static string Other(string rightText, string[] ids)
        {
            // Returns the first option whose text differs from the right one; it throws if every
            // option shows the right text.
            return ids.Select(Course.Text).First(t => t != rightText);
        }

        [Fact]
        public void Reading()
        {
            string row = Play(0, 5, right =>
            {
                AndroidHost.Click("BtnCheck"); // nothing chosen yet: Check does nothing
                // The screen shows a meaning, and its index in Meaning gives the sentence to pick.
                string sentence = Sentence[Array.IndexOf(Meaning, Course.Text("txtGramerF"))];
                Course.Tap(right ? sentence : Other(sentence, R4), R4);
            }, "BtnCheck", () => Mark("MyRadioButtonRight", "MyRadioButtonWrong", R4));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Writing()
        {
            string row = Play(1, 5, right =>
            {
                // The question index k is the one where putting words[k] in the blank marker's
                // place reproduces " " + sentence k; "xyz" is typed as the wrong answer.
                string[] words = Course.Field("GazelS1.txt", 0), sentences = Sentence;
                int i = Index(sentences, k => Course.Text("txtGrammar").Replace(" ایموج", " " + words[k]) == " " + sentences[k]);
                AndroidHost.SetText("editGrammar", right ? words[i] : "xyz");
            }, "btnCheck", () => Mark("GreenBorder", "RedBorder", "linGrammar"));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Speaking()
        {
            // Each answer starts the mic and speaks the shown sentence, or "banana" to get it
            // wrong. After a wrong answer a popup has to be closed before Play presses btnStart to
            // go on.
            string row = Play(2, 5, right =>
            {
                AndroidHost.Click("btnStart");
                Assert.True(AndroidHost.Say(right ? Course.Text("txtGramer") : "banana"));
                if (!right)
                {
                    AndroidHost.Click("btnPopupRight");
                }
            }, null, () => Mark("start", "errorn", "linText"));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Listening()
        {
            string[] ids = { "rbtn1", "rbtn2", "rbtn3", "rbtn4" };
            string row = Play(3, 5, right =>
            {
                // The right option is the one whose text equals the sentence held in txtGramer.
                string sentence = Course.Text("txtGramer");
                Course.Tap(right ? sentence : Other(sentence, ids), ids);
            }, "btnCheck", () => Mark("rbtn_true", "rbtn_false", "rBackground1", "rBackground2", "rBackground3", "rBackground4"));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Grammar()
        {
            string row = Play(4, 5, right =>
            {
                // The right answer is the one that fills the "_____" blank so that the text equals
                // " " + a sentence of the lesson.
                string[] answers = Course.Field("Ascg1.txt", 0), sentences = Sentence;
                int i = Index(sentences, k => Course.Text("txtGramer").Replace("_____", " " + answers[k] + " ") == " " + sentences[k]);
                Course.Tap(right ? answers[i] : Other(answers[i], r4), r4);
            }, "btnCheck", () => Mark("greenSquare", "redSquare", "lin1", "lin2", "lin3", "lin4"));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Vocabulary()
        {
            // Six questions: 5 * (10000 / 6) = 5 * 1666 = 8330, and / 100 gives 83 in integer
            // division.
            string row = Play(5, 6, right =>
            {
                string[] words = Course.Data("ENDB.xml");
                string mean = words.First(w => w.Split('/')[0] == Course.Text("txtGramer")).Split('/')[1];
                Course.Tap(right ? mean : Other(mean, rb4), rb4);
            }, "btncheck1", () => Mark("roundright", "roundwrong", "rel1", "rel2", "rel3", "rel4"));
            Assert.Contains("پیشرفت: 83%", row);
        }

        [Fact]
        public void Puzzle()
        {
            Course.Lesson();
            AndroidHost.Item("list", 6);
            Phone.Screen<LessonPuzzle>();
            string[] ids = Enumerable.Range(1, 12).Select(i => "button" + i).ToArray();
            string[][] pairs = Course.Data("ENDB.xml").Select(l => l.Split('/')).ToArray();
            // Only the ENDB.xml pairs whose English word is on one of the twelve buttons take
            // part.
            string[][] shown = pairs.Where(p => ids.Any(id => Course.Text(id) == p[0])).ToArray();

            // Tapping a word and then its own meaning marks both buttons as matched.
            Course.Tap(shown[0][0], ids);
            Course.Tap(shown[0][1], ids);
            Assert.All(shown[0], t => Assert.Equal("opbfull", Course.Bg(ids.First(id => Course.Text(id) == t))));

            // Tapping a word and then another pair's meaning marks the first tap as a mismatch;
            // the 700 ms wait lets that mark clear before play goes on.
            Course.Tap(shown[1][0], ids);
            Course.Tap(shown[2][1], ids);
            Assert.Equal("opred", Course.Bg(ids.First(id => Course.Text(id) == shown[1][0])));
            AndroidHost.Wait(700);

            // Every pair but the first is then matched, the first having been matched already, and
            // btnCheck ends the puzzle.
            foreach (string[] pair in shown.Skip(1))
            {
                Course.Tap(pair[0], ids);
                Course.Tap(pair[1], ids);
            }
            AndroidHost.Click("btnCheck");
            Phone.Screen<CourseListLesson>();
            Assert.Contains("پیشرفت: 84%", Course.Row(6));
        }

        [Fact]
        public void SentenceBuilding()
        {
            string[] ids = Enumerable.Range(1, 8).Select(i => "btn" + i).ToArray();
            string row = Play(7, 5, right =>
            {
                // The sentence's words, without its final period, are tapped in order for a right
                // answer and in reverse for a wrong one.
                string[] words = Sentence[Array.IndexOf(Meaning, Course.Text("txtGramer"))].TrimEnd('.').Split(' ');
                foreach (string word in right ? words : words.Reverse())
                {
                    Course.Tap(word, ids);
                }
            }, "btnCheck", () =>
            {
                Color? color = AndroidHost.Current.FindViewById(AndroidHost.Id("relativeLayout1")).BackgroundColor;
                // Right and wrong are told apart by the layout's background colour, #1B5E20 or
                // #FF1744; any other colour counts as "none".
                return color == Color.ParseColor("#1B5E20") ? "right" : color == Color.ParseColor("#FF1744") ? "wrong" : "none";
            });
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Questions()
        {
            string row = Play(8, 30, right =>
            {
                string answer = Course.Field("isNew.txt", 0).First(x => x.Split('!')[0] + "!" == Course.Text("textGramer")).Split('!')[1];
                Course.Tap(right ? answer : Other(answer, rb4), rb4);
            }, "btnCheck", () => Mark("redtrans2", "wrongtrans", rb4));
            Assert.Contains("پیشرفت: 96%", row);
        }

        // The same questions under the code isNew2: asked by picture and sound, the answer known by the options shown.
        [Fact]
        public void QuestionsByPicture()
        {
            string row = Play(8, 30, right =>
            {
                string answer = Course.Field("isNew2.txt", 0)[Array.IndexOf(Course.Field("isNew2.txt", 1), string.Join("_", rb4.Select(Course.Text)))].Split('!')[1];
                Course.Tap(right ? answer : Other(answer, rb4), rb4);
            }, "btnCheck", () => Mark("redtrans2", "wrongtrans", rb4), () =>
            {
                // Renames the exercise isNew to isNew2 in all three places: the static project
                // list, the lesson's m1x1.txt and the file name. Row 8 then opens the
                // picture-and-sound variant.
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "m1x1");
                int k = SplashScreen.DBProjectList.FindIndex(l => l.StartsWith("m1x1/"));
                SplashScreen.DBProjectList[k] = SplashScreen.DBProjectList[k].Replace(",isNew,", ",isNew2,");
                File.WriteAllText(Path.Combine(dir, "m1x1.txt"), File.ReadAllText(Path.Combine(dir, "m1x1.txt")).Replace("isNew/", "isNew2/"));
                File.Move(Path.Combine(dir, "isNew.txt"), Path.Combine(dir, "isNew2.txt"));
            });
            Assert.Contains("پیشرفت: 96%", row);
        }

        [Fact]
        public void WrongWord()
        {
            string row = Play(9, 5, right =>
            {
                string bad = Course.Field("wrong1.txt", 1).First(w => Course.Text("txtGramer").Contains(" " + w + " "));
                Course.Tap(right ? bad : Other(bad, r4), r4);
            }, "btnCheck", () => Mark("options_back3", "options_back4", "rel1", "rel2", "rel3", "rel4"));
            Assert.Contains("پیشرفت: 80%", row);
        }

        [Fact]
        public void Letters()
        {
            string row = Play(10, 13, right =>
            {
                string answer = Course.Field("pron.txt", 0)[Array.IndexOf(Course.Field("pron.txt", 2), Course.Text("txtGramer"))];
                Course.Tap(right ? answer : Other(answer, r4), r4);
            }, "btnCheck", () => Mark("radiotrue", "radiowrong", "layradio1", "layradio2", "layradio3", "layradio4"));
            Assert.Contains("پیشرفت: 92%", row);
        }
    }
}
