/*
 * Runs a word-matching puzzle. Buttons are filled with shuffled words and their meanings, and the
 * user taps two buttons at a time to pair each word with its meaning. OnCreate reads the lesson
 * code and levels from the starting intent, then picks the puzzle size from the code: 6, 8 or 10
 * pairs on 12, 16 or 20 buttons. It calls LoadButtons, which draws random entries from
 * ClassLoadLesson and deals them onto the buttons. All button handlers share the HoldA/HoldB
 * selection state: the first tap stores a pick, the second is checked with StringAnswers, and the
 * pair is either disabled through InvisibleButtons or flashed red through ShowWrongPair, both
 * ending in Reset. Matches advance the progress bar and counter until the check button appears;
 * BtnCheck_Click turns the wrong-attempt count into a score, saves it through ClassLoadLesson and
 * returns to CourseListLesson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Net;
using Android.Graphics;

namespace English_Course
{
    [Activity(Label = "تمرین پازل", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LessonPuzzle : Activity , MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Player for the success and error sounds. PlaySuccess and PlayError replace it with a
        /// fresh instance on each call, and OnBackPressed releases whichever instance is current at
        /// that moment.
        /// </summary>
        MediaPlayer player2;

        Button btnCheck;
        /// <summary>
        /// Button rows. OnCreate sizes them from buttons 1, 5, 9, 13 and 17 and hides lin5, or both
        /// lin4 and lin5, for the smaller puzzles.
        /// </summary>
        LinearLayout lin1, lin2, lin3, lin4, lin5;

        /// <summary>
        /// Button n is known by the plain number n in HoldABtnNumber, HoldBBtnNumber,
        /// InvisibleButtons and ShowWrongPair, so the number written in each handler must stay in
        /// step with its button.
        /// </summary>
        Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10, btn11, btn12, btn13, btn14, btn15, btn16, btn17, btn18, btn19, btn20;
        /// <summary>
        /// Lesson data for the current level and code. DBWords and DBWordsMean are read as parallel
        /// lists: entry i of one is taken as the partner of entry i of the other.
        /// </summary>
        ClassLoadLesson cllesson;
        string[][] dbl1;

        /// <summary>
        /// Amount added to pBar for each correct pair, chosen so that ExamCount steps fill pBar.Max
        /// of 10000: 10 × 1000 = 10000, 8 × 1250 = 10000, 6 × 1666 = 9996. BtnCheck_Click also uses
        /// it as the penalty weight for each wrong attempt.
        /// </summary>
        int ProgressSeek;
        ProgressBar pBar;

        /// <summary>
        /// Number of pairs matched so far, shown as Counter/ExamCount in txtCounter and compared
        /// with ExamCount to reveal the check button.
        /// </summary>
        int Counter;
        /// <summary>
        /// Lesson code from the intent. It selects the puzzle size in OnCreate and is passed to
        /// ClassLoadLesson.
        /// </summary>
        string codeID;
        string level;
        /// <summary>
        /// Pairs in this puzzle. It stays 0 when codeID is none of the three codes OnCreate
        /// recognises.
        /// </summary>
        int ExamCount = 0;

        /// <summary>
        /// Texts of the first and second picked buttons. An empty string means that slot is free,
        /// and each handler tests the slots in that order.
        /// </summary>
        string HoldA = "", HoldB = "";
        /// <summary>
        /// Numbers (1–20) of the buttons behind HoldA and HoldB. 0 means no button, a value that no
        /// branch in InvisibleButtons or ShowWrongPair matches.
        /// </summary>
        int HoldABtnNumber, HoldBBtnNumber;
        /// <summary>
        /// Result of the latest StringAnswers check; it is read only right after being set.
        /// </summary>
        Boolean IsCorrect;
        Color HoldColor, GreenColor, RedColor;
        /// <summary>
        /// Incoming MainLevel extra, sent back under the key Level when returning to
        /// CourseListLesson.
        /// </summary>
        string mainlevel;

        TextView txtCounter;
        /// <summary>
        /// WrongAnswers counts failed pair attempts for the score in BtnCheck_Click. Selection is
        /// an incoming extra passed back unchanged to CourseListLesson.
        /// </summary>
        int WrongAnswers, Selection;

        /// <summary>
        /// The order matters here. Buttons must be found before LoadButtons writes their texts and
        /// before row heights are derived from them, and click handlers are attached last, once the
        /// puzzle is dealt.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.LessonPuzzle);
            // Code, Level, MainLevel and Selection must all be present in the intent extras. A
            // missing one makes ToString or the unboxing cast throw, and Selection must be stored
            // as an int for the cast to succeed.
            codeID = Intent.Extras.Get("Code").ToString();

            var s = FindViewById<ScrollView>(Resource.Id.scrollView1);

            // The background follows the theme value held by SplashScreen. Any value other than
            // "light" gets the default picture.
            if (SplashScreen.MyTheme == "light")
            {
                s.SetBackgroundResource(Resource.Drawable.MainPicL);
            }
            else
            {
                s.SetBackgroundResource(Resource.Drawable.MainPic);
            }
            level = Intent.Extras.Get("Level").ToString();
            mainlevel = Intent.Extras.Get("MainLevel").ToString();
            Selection = (int)Intent.Extras.Get("Selection");
            // ClassLoadLesson is built here, before LoadButtons runs below, because the deal reads
            // its word count and word lists.
            cllesson = new ClassLoadLesson(level, codeID);

            pBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
            // With a maximum of 10000, the per-pair steps chosen below fill the bar exactly for 10
            // or 8 pairs and reach 9996 for 6.
            pBar.Max = 10000;
            txtCounter = (TextView)FindViewById(Resource.Id.txtCounter);
            // Initial instance, so that the first PlaySuccess or PlayError has a player to call
            // Reset on before replacing it.
            player2 = new MediaPlayer();

            //define buttons

            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            lin1 = FindViewById<LinearLayout>(Resource.Id.Lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.Lin2);
            lin3 = FindViewById<LinearLayout>(Resource.Id.Lin3);
            lin4 = FindViewById<LinearLayout>(Resource.Id.Lin4);
            lin5 = FindViewById<LinearLayout>(Resource.Id.Lin5);

            btn1 = FindViewById<Button>(Resource.Id.button1);
            btn2 = FindViewById<Button>(Resource.Id.button2);

            btn3 = FindViewById<Button>(Resource.Id.button3);
            btn4 = FindViewById<Button>(Resource.Id.button4);

            btn5 = FindViewById<Button>(Resource.Id.button5);
            btn6 = FindViewById<Button>(Resource.Id.button6);

            btn7 = FindViewById<Button>(Resource.Id.button7);
            btn8 = FindViewById<Button>(Resource.Id.button8);

            btn9 = FindViewById<Button>(Resource.Id.button9);
            btn10 = FindViewById<Button>(Resource.Id.button10);

            btn11 = FindViewById<Button>(Resource.Id.button11);
            btn12 = FindViewById<Button>(Resource.Id.button12);

            btn13 = FindViewById<Button>(Resource.Id.button13);
            btn14 = FindViewById<Button>(Resource.Id.button14);

            btn15 = FindViewById<Button>(Resource.Id.button15);
            btn16 = FindViewById<Button>(Resource.Id.button16);

            btn17 = FindViewById<Button>(Resource.Id.button17);
            btn18 = FindViewById<Button>(Resource.Id.button18);

            btn19 = FindViewById<Button>(Resource.Id.button19);
            btn20 = FindViewById<Button>(Resource.Id.button20);

            //define buttons

            if (codeID == "B7K3T9")
            {
                ExamCount = 10;
                LoadButtons(20);
                ProgressSeek = 1000;
            }
            else if (codeID == "R9X7P2")
            {
                ExamCount = 8;
                LoadButtons(16);
                ProgressSeek = 1250;
            }
            else if (codeID == "D5H2L7")
            {
                ExamCount = 6;
                LoadButtons(12);
                ProgressSeek = 1666;
            }

            // Each row gets its first button's height plus 20. This runs in OnCreate, before the
            // first layout pass, so the new heights apply without asking for another layout. The
            // rows hidden below are the ones sized from btn17, and from btn13 and btn17, whose
            // buttons get no dealt text in the 16- and 12-button puzzles.
            if (codeID == "B7K3T9")
            {
                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
                lin4.LayoutParameters.Height = btn13.LayoutParameters.Height + 20;
                lin5.LayoutParameters.Height = btn17.LayoutParameters.Height + 20;

            }
            else if (codeID == "R9X7P2")
            {
                lin5.Visibility = ViewStates.Gone;
                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
                lin4.LayoutParameters.Height = btn13.LayoutParameters.Height + 20;
            }
            else if (codeID == "D5H2L7")
            {
                lin4.Visibility = ViewStates.Gone;
                lin5.Visibility = ViewStates.Gone;
                lin1.LayoutParameters.Height = btn1.LayoutParameters.Height + 20;
                lin2.LayoutParameters.Height = btn5.LayoutParameters.Height + 20;
                lin3.LayoutParameters.Height = btn9.LayoutParameters.Height + 20;
            }

            pBar.Progress = 0;
            // Counter is still 0 here, so the label reads 0/ExamCount, for example 0/10 in the
            // 20-button puzzle.
            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();

            // When SplashScreen.Lang is anything but "mean", the check button gets a fixed label
            // in place of its layout text.
            if (SplashScreen.Lang != "mean")
            {
                btnCheck.Text = "بررسی";
            }

            // Every one of the twenty buttons gets its handler, including buttons 13–20 that a
            // smaller puzzle leaves undealt.
            btnCheck.Click += BtnCheck_Click;
            btn1.Click += Btn1_Click;
            btn2.Click += Btn2_Click;
            btn3.Click += Btn3_Click;
            btn4.Click += Btn4_Click;
            btn5.Click += Btn5_Click;
            btn6.Click += Btn6_Click;
            btn7.Click += Btn7_Click;
            btn8.Click += Btn8_Click;
            btn9.Click += Btn9_Click;
            btn10.Click += Btn10_Click;
            btn11.Click += Btn11_Click;
            btn12.Click += Btn12_Click;
            btn13.Click += Btn13_Click;
            btn14.Click += Btn14_Click;
            btn15.Click += Btn15_Click;
            btn16.Click += Btn16_Click;
            btn17.Click += Btn17_Click;
            btn18.Click += Btn18_Click;
            btn19.Click += Btn19_Click;
            btn20.Click += Btn20_Click;
        }

        /// <summary>
        /// Marks a matched pair as done. Each of the two numbered buttons gets the opbfull
        /// background and is disabled, so it raises no more clicks and ResetButtonsLater skips it.
        /// The buttons stay in the layout and keep their texts. A number outside 1–20 matches no
        /// branch, so only the other button changes. The order of b1 and b2 makes no difference.
        /// </summary>
        public void InvisibleButtons(int b1, int b2)
        {
            if (b1 == 1 || b2 == 1)
            {
                btn1.SetBackgroundResource(Resource.Drawable.opbfull);
                btn1.Enabled = false;
            }
            if (b1 == 2 || b2 == 2)
            {
                btn2.SetBackgroundResource(Resource.Drawable.opbfull);
                btn2.Enabled = false;
            }
            if (b1 == 3 || b2 == 3)
            {
                btn3.SetBackgroundResource(Resource.Drawable.opbfull);
                btn3.Enabled = false;
            }
            if (b1 == 4 || b2 == 4)
            {
                btn4.SetBackgroundResource(Resource.Drawable.opbfull);
                btn4.Enabled = false;
            }

            if (b1 == 5 || b2 == 5)
            {
                btn5.SetBackgroundResource(Resource.Drawable.opbfull);
                btn5.Enabled = false;
            }
            if (b1 == 6 || b2 == 6)
            {
                btn6.SetBackgroundResource(Resource.Drawable.opbfull);
                btn6.Enabled = false;
            }
            if (b1 == 7 || b2 == 7)
            {
                btn7.SetBackgroundResource(Resource.Drawable.opbfull);
                btn7.Enabled = false;
            }
            if (b1 == 8 || b2 == 8)
            {
                btn8.SetBackgroundResource(Resource.Drawable.opbfull);
                btn8.Enabled = false;
            }

            if (b1 == 9 || b2 == 9)
            {
                btn9.SetBackgroundResource(Resource.Drawable.opbfull);
                btn9.Enabled = false;
            }
            if (b1 == 10 || b2 == 10)
            {
                btn10.SetBackgroundResource(Resource.Drawable.opbfull);
                btn10.Enabled = false;
            }
            if (b1 == 11 || b2 == 11)
            {
                btn11.SetBackgroundResource(Resource.Drawable.opbfull);
                btn11.Enabled = false;
            }
            if (b1 == 12 || b2 == 12)
            {
                btn12.SetBackgroundResource(Resource.Drawable.opbfull);
                btn12.Enabled = false;
            }

            if (b1 == 13 || b2 == 13)
            {
                btn13.SetBackgroundResource(Resource.Drawable.opbfull);
                btn13.Enabled = false;
            }
            if (b1 == 14 || b2 == 14)
            {
                btn14.SetBackgroundResource(Resource.Drawable.opbfull);
                btn14.Enabled = false;
            }
            if (b1 == 15 || b2 == 15)
            {
                btn15.SetBackgroundResource(Resource.Drawable.opbfull);
                btn15.Enabled = false;
            }
            if (b1 == 16 || b2 == 16)
            {
                btn16.SetBackgroundResource(Resource.Drawable.opbfull);
                btn16.Enabled = false;
            }

            if (b1 == 17 || b2 == 17)
            {
                btn17.SetBackgroundResource(Resource.Drawable.opbfull);
                btn17.Enabled = false;
            }
            if (b1 == 18 || b2 == 18)
            {
                btn18.SetBackgroundResource(Resource.Drawable.opbfull);
                btn18.Enabled = false;
            }
            if (b1 == 19 || b2 == 19)
            {
                btn19.SetBackgroundResource(Resource.Drawable.opbfull);
                btn19.Enabled = false;
            }
            if (b1 == 20 || b2 == 20)
            {
                btn20.SetBackgroundResource(Resource.Drawable.opbfull);
                btn20.Enabled = false;
            }

            // The selection is cleared only after both buttons are marked, so the next tap on any
            // remaining button starts a new pair as HoldA.
            Reset();
        }
        /// <summary>
        /// Shows a failed pair by painting both numbered buttons with opred, then waits in
        /// ResetButtonsLater before calling Reset. As async void it returns to the calling click
        /// handler at its first await, so the handler's PlayError and WrongAnswers increment run at
        /// once. HoldA and HoldB stay filled for the 500 ms, so any tap in that window falls
        /// through its handler with no effect.
        /// </summary>
        private async void ShowWrongPair(int b1, int b2)
        {
            if (b1 == 1 || b2 == 1)
            {
                btn1.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 2 || b2 == 2)
            {
                btn2.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 3 || b2 == 3)
            {
                btn3.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 4 || b2 == 4)
            {
                btn4.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 5 || b2 == 5)
            {
                btn5.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 6 || b2 == 6)
            {
                btn6.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 7 || b2 == 7)
            {
                btn7.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 8 || b2 == 8)
            {
                btn8.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 9 || b2 == 9)
            {
                btn9.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 10 || b2 == 10)
            {
                btn10.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 11 || b2 == 11)
            {
                btn11.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 12 || b2 == 12)
            {
                btn12.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 13 || b2 == 13)
            {
                btn13.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 14 || b2 == 14)
            {
                btn14.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 15 || b2 == 15)
            {
                btn15.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 16 || b2 == 16)
            {
                btn16.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 17 || b2 == 17)
            {
                btn17.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 18 || b2 == 18)
            {
                btn18.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 19 || b2 == 19)
            {
                btn19.SetBackgroundResource(Resource.Drawable.opred);
            }
            if (b1 == 20 || b2 == 20)
            {
                btn20.SetBackgroundResource(Resource.Drawable.opred);
            }

            // The wait comes before Reset. This keeps the red pair on screen and the selection
            // locked until the colours are restored.
            await ResetButtonsLater();
            Reset();
        }

        /// <summary>
        /// After a 500 ms pause, puts the plain op0 background back on every button that is still
        /// enabled. Disabled buttons keep the opbfull look from InvisibleButtons, so earlier
        /// matches are never repainted. All twenty buttons are checked, including those a smaller
        /// puzzle does not deal.
        /// </summary>
        public async Task ResetButtonsLater()
        {
            // Task.Delay waits without blocking the UI thread, so taps still arrive during the
            // pause and are absorbed by the full selection slots.
            await Task.Delay(500);

            if (btn1.Enabled == true)
            {
                btn1.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn2.Enabled == true)
            {
                btn2.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn3.Enabled == true)
            {
                btn3.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn4.Enabled == true)
            {
                btn4.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn5.Enabled == true)
            {
                btn5.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn6.Enabled == true)
            {
                btn6.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn7.Enabled == true)
            {
                btn7.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn8.Enabled == true)
            {
                btn8.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn9.Enabled == true)
            {
                btn9.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn10.Enabled == true)
            {
                btn10.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn11.Enabled == true)
            {
                btn11.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn12.Enabled == true)
            {
                btn12.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn13.Enabled == true)
            {
                btn13.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn14.Enabled == true)
            {
                btn14.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn15.Enabled == true)
            {
                btn15.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn16.Enabled == true)
            {
                btn16.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn17.Enabled == true)
            {
                btn17.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn18.Enabled == true)
            {
                btn18.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn19.Enabled == true)
            {
                btn19.SetBackgroundResource(Resource.Drawable.op0);
            }
            if (btn20.Enabled == true)
            {
                btn20.SetBackgroundResource(Resource.Drawable.op0);
            }
        }

        /// <summary>
        /// Clears only the selection state. Backgrounds are restored elsewhere: by
        /// ResetButtonsLater after a miss, by opbfull in InvisibleButtons after a match, or by the
        /// deselect branch of a click handler.
        /// </summary>
        public void Reset()
        {
            HoldA = "";
            HoldB = "";
            HoldABtnNumber = 0;
            HoldBBtnNumber = 0;
        }

        /// <summary>
        /// Shuffled index lists. randomnumbersQ is a random order of the lesson's word indices, and
        /// its first entries choose the words dealt. randomnumbersA is a random order of 0 to
        /// button count − 1 and decides which button shows which entry of words.
        /// </summary>
        List<int> randomnumbersQ;
        List<int> randomnumbersA;

        /// <summary>
        /// Shared generator, created anew at the start of each fill method; RandNumber draws from
        /// whichever instance is current.
        /// </summary>
        Random rr;

        /// <summary>
        /// Returns a value from 0 to max − 1. Random.Next returns 0 for a max of 0 and throws for a
        /// negative max.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Builds randomnumbersQ as a random order of 0 to max − 1 by rejection. A draw already in
        /// the list is retried by stepping i back, so the loop ends only once max distinct values
        /// are stored. With max 0 the list stays empty. Example: for max 3, the draws 2, 2, 0, 2, 1
        /// give [2, 0, 1]. Each retry scans the list with Contains, so the last few values of a
        /// large max can take many draws.
        /// </summary>
        public void FillRandomList(int max)
        {
            int rand = 0;
            rr = new Random();

            randomnumbersQ = new List<int>();
            for (int i = 0; i < max; i++)
            {
                rand = RandNumber(max);
                if (randomnumbersQ.Contains(rand))
                {
                    i--;
                    continue;
                }
                randomnumbersQ.Add(rand);
            }
        }
        /// <summary>
        /// Same rejection shuffle as FillRandomList, writing randomnumbersA. LoadButtons passes the
        /// button count, so for 12 buttons the result is a random order of 0 to 11, one slot per
        /// button.
        /// </summary>
        public void FillRandomListA(int max)
        {
            int rand = 0;
            rr = new Random();

            randomnumbersA = new List<int>();
            for (int i = 0; i < max; i++)
            {
                rand = RandNumber(max);
                if (randomnumbersA.Contains(rand))
                {
                    i--;
                    continue;
                }
                randomnumbersA.Add(rand);
            }
        }

        List<string> words;
        string[][] Temp;
        /// <summary>
        /// Deals the puzzle. It shuffles the lesson's word indices and the button positions,
        /// collects code/2 picked words plus their meanings into words, then gives button k the
        /// entry of words at position randomnumbersA[k−1]. The lesson must hold at least code/2
        /// words, or ElementAt throws on the short randomnumbersQ. code is expected to be 12, 16 or
        /// 20, matching the sizes OnCreate passes.
        /// </summary>
        public void LoadButtons(int code)
        {
            FillRandomList(cllesson.WordCount);
            FillRandomListA(code);

            words = new List<string>();
            // The first six picks go in as words at positions 0–5 and then as meanings at
            // positions 6–11, so entries i and i+6 of words form a pair.
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(0)));
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(1)));
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(2)));
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(3)));
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(4)));
            words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(5)));

            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(0)));
            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(1)));
            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(2)));
            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(3)));
            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(4)));
            words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(5)));

            // For 16 buttons, two more words and their meanings follow at positions 12–15. The
            // order inside words does not affect play, because randomnumbersA scatters every entry
            // across the buttons.
            if (code == 16)
            {
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(6)));
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(7)));

                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(6)));
                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(7)));
            }

            // For 20 buttons, the four extra words take positions 12–15 and their meanings 16–19.
            if (code == 20)
            {
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(6)));
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(7)));
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(8)));
                words.Add(cllesson.DBWords.ElementAt(randomnumbersQ.ElementAt(9)));

                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(6)));
                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(7)));
                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(8)));
                words.Add(cllesson.DBWordsMean.ElementAt(randomnumbersQ.ElementAt(9)));
            }

            // Worked example: if randomnumbersA starts [7, 0, …], btn1 shows words[7], the meaning
            // of the second picked word, and btn2 shows words[0], the first picked word itself.
            btn1.Text = words.ElementAt(randomnumbersA.ElementAt(0));
            btn2.Text = words.ElementAt(randomnumbersA.ElementAt(1));
            btn3.Text = words.ElementAt(randomnumbersA.ElementAt(2));
            btn4.Text = words.ElementAt(randomnumbersA.ElementAt(3));
            btn5.Text = words.ElementAt(randomnumbersA.ElementAt(4));
            btn6.Text = words.ElementAt(randomnumbersA.ElementAt(5));
            btn7.Text = words.ElementAt(randomnumbersA.ElementAt(6));
            btn8.Text = words.ElementAt(randomnumbersA.ElementAt(7));
            btn9.Text = words.ElementAt(randomnumbersA.ElementAt(8));
            btn10.Text = words.ElementAt(randomnumbersA.ElementAt(9));
            btn11.Text = words.ElementAt(randomnumbersA.ElementAt(10));
            btn12.Text = words.ElementAt(randomnumbersA.ElementAt(11));

            // Buttons 13–16 are dealt only in the 16- and 20-button puzzles. In the 12-button one
            // they keep their layout text.
            if (code == 16)
            {
                btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
                btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
                btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
                btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
            }

            // Buttons 17–20 are dealt only in the 20-button puzzle.
            if (code == 20)
            {
                btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
                btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
                btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
                btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
                btn17.Text = words.ElementAt(randomnumbersA.ElementAt(16));
                btn18.Text = words.ElementAt(randomnumbersA.ElementAt(17));
                btn19.Text = words.ElementAt(randomnumbersA.ElementAt(18));
                btn20.Text = words.ElementAt(randomnumbersA.ElementAt(19));
            }
        }

        /// <summary>
        /// Decides whether two button texts form a pair by looking each up with StringIndex and
        /// comparing the indices. Example: DBWords[4] on one button and DBWordsMean[4] on the other
        /// both give 4, so the result is true. Swapping the arguments gives the same answer. A text
        /// found nowhere gets index 0, the same index as a real entry at position 0.
        /// </summary>
        public Boolean StringAnswers(string str1, string str2)
        {
            int a = StringIndex(str2);
            int b = StringIndex(str1);
            if (b == a)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scans the parallel lists from index 0 and returns the first i where either the word or
        /// its meaning equals the text under C#'s ordinal, case-sensitive string ==. DBWordsMean is
        /// read at every index DBWords covers, so it needs at least as many entries. When nothing
        /// matches, the loop ends and 0 is returned.
        /// </summary>
        public int StringIndex(string word)
        {
            for (int i = 0; i < this.cllesson.DBWords.Count; i++)
            {
                if (this.cllesson.DBWords.ElementAt(i) == word)
                {
                    {
                        return i;
                    }
                }
                else
                {
                    if (this.cllesson.DBWordsMean.ElementAt(i) == word)
                    {
                        {
                            return i;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Plays only when SplashScreen.Sound is "voice". The current player is reset, then
        /// replaced by a new one created for the success sound, which starts at once; otherwise the
        /// match proceeds silently.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "voice")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }

        /// <summary>
        /// Same reset, replace and start sequence as PlaySuccess, using the error sound, and also
        /// only when SplashScreen.Sound is "voice".
        /// </summary>
        public void PlayError()
        {
            if (SplashScreen.Sound == "voice")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }

        /// <summary>
        /// Completion callback from IOnCompletionListener. It tears down the player passed in,
        /// which may differ from the one currently held in player2.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }

        /// <summary>
        /// base.OnBackPressed runs first and by default finishes this activity. The current player
        /// is then released, and CourseListLesson is started with the same extras as in
        /// BtnCheck_Click, but no score is saved. Key mapping: the Level extra carries mainlevel
        /// (received as MainLevel), and Lvl carries level (received as Level).
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (player2 != null)
            {
                player2.Release();
            }

            Intent i = new Intent(this, typeof(CourseListLesson));
            i.PutExtra("Level", mainlevel);
            i.PutExtra("Lvl", level);
            i.PutExtra("Selection", Selection);
            StartActivity(i);
        }

        /// <summary>
        /// The loop body runs exactly once because of the break. Dispose follows base.OnDestroy,
        /// and a full garbage collection is requested afterwards.
        /// </summary>
        protected override void OnDestroy()
        {
            while (true)
            {
                base.OnDestroy();
                Dispose();
                break;
            }

            GC.Collect();
        }

        /// <summary>
        /// Scores the puzzle, saves the score through cllesson and returns to CourseListLesson.
        /// With no wrong attempts the saved value is "100". Otherwise it is 100 minus WrongAnswers
        /// × ProgressSeek / 100 in integer arithmetic, saved as "0" when it drops below zero.
        /// </summary>
        private void BtnCheck_Click(object sender, EventArgs e)
        {

            if (WrongAnswers != 0)
            {
                // Multiplication runs before the integer division. For 10 pairs (step 1000) and 3
                // wrong attempts, 3 × 1000 / 100 = 30, so the score is 70. For 6 pairs (step 1666)
                // and 7 wrong attempts, 11662 / 100 = 116, giving −16, which is saved as 0.
                var v = 100 - WrongAnswers * ProgressSeek / 100;
                if (v < 0)
                {
                    cllesson.UpdateDBLessonProgress("0");
                }
                else
                {
                    cllesson.UpdateDBLessonProgress(v.ToString());
                }
            }
            else
            {
                cllesson.UpdateDBLessonProgress("100");
            }

            // Same extras as OnBackPressed. Finish then removes this activity, so pressing back on
            // the list does not return to the completed puzzle.
            Intent i = new Intent(this, typeof(CourseListLesson));
            i.PutExtra("Level", mainlevel);
            i.PutExtra("Lvl", level);
            i.PutExtra("Selection", Selection);
            StartActivity(i);
            Finish();
        }
        /// <summary>
        /// Two-tap selection shared by all twenty handlers, which differ only in their button and
        /// its number. The while (true) loop runs once and is there for its break exits. A first
        /// tap fills HoldA and highlights the button with op1; a second tap fills HoldB and checks
        /// the pair. A tap while both slots are still full, during a red flash, reaches the final
        /// break and does nothing.
        /// </summary>
        private void Btn1_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn1.Text;
                    HoldABtnNumber = 1;
                    btn1.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn1.Text;
                    HoldBBtnNumber = 1;

                    // Equal texts, such as tapping the same button twice, cancel the pick: this
                    // button's background returns to op0 and both slots are cleared with no delay.
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            // InvisibleButtons disables both buttons and calls Reset before the
                            // progress update runs, so the next tap starts a fresh pair.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // Each match adds ProgressSeek. For example, the 4th of 8 pairs brings
                            // the bar to 4 × 1250 = 5000 of 10000.
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            // The check button is made visible exactly when the last pair is
                            // found. With ExamCount 0 the test never succeeds, because Counter is
                            // already 1 after its first increment.
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            // Not awaited, so this handler finishes at once. The red colours and
                            // the locked selection are cleared later by ShowWrongPair itself.
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn1.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 2 follows the same flow. The number 2 stored here is what InvisibleButtons and
        /// ShowWrongPair use to find btn2 again.
        /// </summary>
        private void Btn2_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn2.Text;
                    HoldABtnNumber = 2;
                    btn2.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn2.Text;
                    HoldBBtnNumber = 2;

                    // Trace: tap btn1 showing a word, then btn2 showing its meaning. The texts
                    // differ, StringAnswers finds the same index for both, so buttons 1 and 2 are
                    // disabled and Counter goes from 0 to 1.
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;

                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn2.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 3 can be either pick of a pair; the check does not depend on which button was
        /// tapped first.
        /// </summary>
        private void Btn3_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn3.Text;
                    HoldABtnNumber = 3;
                    btn3.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn3.Text;
                    HoldBBtnNumber = 3;
                    if (HoldA != HoldB)
                    {
                        // Trace of a miss: HoldA comes from some button and HoldB from btn3, whose
                        // text has another index. Both turn red, WrongAnswers rises by one, and
                        // the slots free up about 500 ms later.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;

                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);

                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn3.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Button 4 completes the first row, whose height OnCreate takes from btn1.
        /// </summary>
        private void Btn4_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn4.Text;
                    HoldABtnNumber = 4;
                    btn4.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn4.Text;
                    HoldBBtnNumber = 4;

                    if (HoldA != HoldB)
                    {
                        // If HoldA came from a higher-numbered button, the pair is checked the
                        // same way, since InvisibleButtons and ShowWrongPair accept the two
                        // numbers in either order.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn4.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 5 starts the second row, whose height OnCreate derives from this button's layout
        /// height plus 20.
        /// </summary>
        private void Btn5_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn5.Text;
                    HoldABtnNumber = 5;
                    btn5.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn5.Text;
                    HoldBBtnNumber = 5;

                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            // The counter label is rewritten on every match, not only the last.
                            // For example, after the 7th of 10 matches it reads 7/10.
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn5.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 6 is handled like the others; its op1 highlight stays until the pair resolves.
        /// </summary>
        private void Btn6_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn6.Text;
                    HoldABtnNumber = 6;
                    btn6.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn6.Text;
                    HoldBBtnNumber = 6;

                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {

                            // On a match, the first pick's op1 highlight is replaced by opbfull.
                            // On a miss, it becomes opred and then op0.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn6.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 7 uses the same two slots as every other handler, so only one pick can be pending
        /// at a time.
        /// </summary>
        private void Btn7_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn7.Text;
                    HoldABtnNumber = 7;
                    btn7.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn7.Text;
                    HoldBBtnNumber = 7;

                    if (HoldA != HoldB)
                    {
                        // HoldBBtnNumber is set before this check, so both outcomes, disabling or
                        // the red flash, know exactly which two buttons to repaint.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn7.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 8 completes the second row.
        /// </summary>
        private void Btn8_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn8.Text;
                    HoldABtnNumber = 8;
                    btn8.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn8.Text;
                    HoldBBtnNumber = 8;
                    if (HoldA != HoldB)
                    {
                        // The lookup compares texts, not button numbers, so any two buttons that
                        // show a word and its meaning count as a pair, whatever their positions.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);

                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn8.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 9 starts the third row, the last one shown in the 12-button puzzle.
        /// </summary>
        private void Btn9_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn9.Text;
                    HoldABtnNumber = 9;
                    btn9.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn9.Text;
                    HoldBBtnNumber = 9;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // In the 6-pair puzzle, the sixth match brings the bar to 9996, just
                            // short of its 10000 maximum, and the check button still appears
                            // because the test counts pairs.
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn9.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 10 is handled like the others; a tap here during a red flash is absorbed by the
        /// full slots.
        /// </summary>
        private void Btn10_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn10.Text;
                    HoldABtnNumber = 10;
                    btn10.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn10.Text;
                    HoldBBtnNumber = 10;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            // PlaySuccess runs after the progress update. When SplashScreen.Sound
                            // is not "voice", it plays nothing.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn10.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 11 is always dealt, whatever the puzzle size.
        /// </summary>
        private void Btn11_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn11.Text;
                    HoldABtnNumber = 11;
                    btn11.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn11.Text;
                    HoldBBtnNumber = 11;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            // WrongAnswers is never decreased, so each miss lowers the final score
                            // even if the same pair is matched later.
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn11.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 12 is the last button dealt in every puzzle size.
        /// </summary>
        private void Btn12_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn12.Text;
                    HoldABtnNumber = 12;
                    btn12.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn12.Text;
                    HoldBBtnNumber = 12;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            // Matching removes two buttons at a time. In the 12-button puzzle, six
                            // matches leave every dealt button disabled.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn12.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 13 gets dealt text only in the 16- and 20-button puzzles. In the 12-button one it
        /// keeps its layout text but still has this handler.
        /// </summary>
        private void Btn13_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn13.Text;
                    HoldABtnNumber = 13;
                    btn13.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn13.Text;
                    HoldBBtnNumber = 13;

                    if (HoldA != HoldB)
                    {
                        // A layout text that is in neither lesson list gets index 0 from
                        // StringIndex, the same index as a real entry at position 0.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn13.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 14 is dealt only in the 16- and 20-button puzzles.
        /// </summary>
        private void Btn14_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn14.Text;
                    HoldABtnNumber = 14;
                    btn14.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn14.Text;
                    HoldBBtnNumber = 14;

                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            // The miss is counted whichever pick was wrong. Both buttons flash red
                            // because the code cannot tell which pick was intended.
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn14.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 15 is dealt only in the 16- and 20-button puzzles.
        /// </summary>
        private void Btn15_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn15.Text;
                    HoldABtnNumber = 15;
                    btn15.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn15.Text;
                    HoldBBtnNumber = 15;

                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // In the 8-pair puzzle each match adds 1250, so the eighth match fills
                            // the bar to exactly 10000.
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn15.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 16 is the last button dealt in the 16-button puzzle.
        /// </summary>
        private void Btn16_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn16.Text;
                    HoldABtnNumber = 16;
                    btn16.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn16.Text;
                    HoldBBtnNumber = 16;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();

                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        // The deselect branch clears both slots directly with Reset, without the
                        // 500 ms lock that follows a wrong pair.
                        btn16.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 17 starts the fifth row and gets dealt text only in the 20-button puzzle.
        /// </summary>
        private void Btn17_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn17.Text;
                    HoldABtnNumber = 17;
                    btn17.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn17.Text;
                    HoldBBtnNumber = 17;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // In the 10-pair puzzle each match adds 1000, so the tenth match fills
                            // the bar to 10000.
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();

                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);

                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn17.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 18 is dealt only in the 20-button puzzle.
        /// </summary>
        private void Btn18_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn18.Text;
                    HoldABtnNumber = 18;
                    btn18.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn18.Text;
                    HoldBBtnNumber = 18;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            // Both picks are painted red from their stored numbers, then repainted
                            // op0 by ResetButtonsLater, because they are still enabled.
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn18.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 19 is dealt only in the 20-button puzzle.
        /// </summary>
        private void Btn19_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn19.Text;
                    HoldABtnNumber = 19;
                    btn19.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn19.Text;
                    HoldBBtnNumber = 19;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            // Counter increases only here, in the match branch of each handler, so
                            // it can never exceed the number of pairs actually found.
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn19.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Button 20 is the highest number InvisibleButtons, ShowWrongPair, ResetButtonsLater and
        /// LoadButtons handle. Adding a button means extending all four, along with a handler like
        /// this one.
        /// </summary>
        private void Btn20_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn20.Text;
                    HoldABtnNumber = 20;
                    btn20.SetBackgroundResource(Resource.Drawable.op1);
                    break;
                }
                if (HoldB == string.Empty)
                {
                    HoldB = btn20.Text;
                    HoldBBtnNumber = 20;
                    if (HoldA != HoldB)
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;
                            PlaySuccess();
                            // The counter reaches ExamCount at the last match. BtnCheck_Click then
                            // computes the score from WrongAnswers alone.
                            Counter++;
                            if (Counter == ExamCount)
                            {
                                btnCheck.Visibility = ViewStates.Visible;
                            }
                            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
                            break;
                        }
                        else
                        {
                            ShowWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                            break;
                        }
                    }
                    else
                    {
                        btn20.SetBackgroundResource(Resource.Drawable.op0);
                        Reset();
                        break;
                    }
                }
                break;
            }
        }
    }
}
