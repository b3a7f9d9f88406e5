/*
 * Runs a timed letter-placement exercise. The target sentence from SplashScreen.Game5Data is shown
 * as one placeholder slot per character, with one random character already revealed, and up to
 * sixteen shuffled letter buttons fill the remaining slots. The check button starts the timer and
 * loads the question. Each letter tap goes through InsertChar, which either fills the leftmost
 * matching empty slot or adds a ten-unit time penalty, and CheckAnswer ends the round once the
 * text equals the answer. A System.Timers.Timer advances countSeconds on a worker thread and stops
 * at 600. CalculatePoints compares the final time with the opponent's stored time, and
 * SaveGame5Data sends the result over a SignalR hub; while paused, an unfinished round is saved to
 * an encrypted store and removed again on resume.
 */
namespace English_Course
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using System.Threading.Tasks;
	using System.Timers;
	using Android.App;
	using Android.Content;
	using Android.Content.PM;
	using Android.Graphics;
	using Android.Media;
    using Android.OS;
    using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using Microsoft.AspNet.SignalR.Client;
	using English_Course;
	using Environment = System.Environment;
	using File = System.IO.File;
	using Path = System.IO.Path;

	[Activity(Label = "تمرین جمله سازی", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]

	public class GameGuess : Activity
    {
        #region Fields
        private MediaPlayer player2;
        private Button btnCheck, btn1, btn2, btn3, btn4, btn5, btn6, btn7;
        private Button btn8, btn9, btn10, btn11, btn12, btn13, btn14, btn15;
        private Button btn16;
        private TextView txtGramer, txtSen, txtTimer;
        private LinearLayout lin1, lin2, lin3, lin4, myrel;
        private string[][] dbl1;
        /// <summary>
        /// ForS is compared with Constants.First to decide which entry of the game's Game5R pair
        /// belongs to the opponent. gameData holds the timer text that is scored and sent. wResult
        /// stays null unless CalculatePoints reaches its winner/loser step.
        /// </summary>
        private string Action, answer, gameID, gameData, wResult, ForS, HoldTime;
        /// <summary>
        /// TextCount is the length of the target sentence, and wordsCount is the number of letter
        /// characters offered as buttons.
        /// </summary>
        private int counter, TextCount, wordsCount;
        private int yPoints, oPoints,MaxQuestion, maxLimit;
        /// <summary>
        /// isGameOver is set when the round ends by a correct answer or by time-out, or it comes
        /// from the launching intent. isGameDone is set only when the activity leaves for
        /// GamesList, which stops OnPause from saving. isResumed marks that a pause saved a
        /// snapshot, which OnResume must remove.
        /// </summary>
        private bool isGameDone, isGameOver, isResumed;
        /// <summary>
        /// filledIndexes lists slot indexes that already show their character. startIndexes holds
        /// each slot's current character offset inside txtSen.Text. randomnumbersA is the shuffled
        /// order in which letters go onto the buttons.
        /// </summary>
        private List<int> randomnumbersA, randomnumbersF, filledIndexes, startIndexes;
        private Random rr;
        /// <summary>
        /// The target sentence as characters, one per slot; InsertChar matches button text against
        /// these.
        /// </summary>
        private char[] texts;
        private Timer timer;
        /// <summary>
        /// Written by the timer's worker thread and by InsertChar's penalty on the UI thread; it is
        /// the elapsed value that is displayed, saved and scored.
        /// </summary>
        private float countSeconds;
        private TimeSpan ts;
        private decimal decimalValue;
        private string[] G5Result;
        private Game thisGame;
        private PopupWindow popupLoading;
        #endregion
        #region OnCreate
        /// <summary>
        /// Binds the views, restores an optional saved time, hides every letter row and button
        /// until a question loads, and wires the check button and the letter buttons.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GuessLayout);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            txtGramer = FindViewById<TextView>(Resource.Id.txtText);
            txtSen = FindViewById<TextView>(Resource.Id.txtSentence);
            txtTimer = FindViewById<TextView>(Resource.Id.txtTimer);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            lin3 = FindViewById<LinearLayout>(Resource.Id.lin3);
            lin4 = FindViewById<LinearLayout>(Resource.Id.lin4);
            btn1 = FindViewById<Button>(Resource.Id.btnA);
            btn2 = FindViewById<Button>(Resource.Id.btnB);
            btn3 = FindViewById<Button>(Resource.Id.btnC);
            btn4 = FindViewById<Button>(Resource.Id.btnD);
            btn5 = FindViewById<Button>(Resource.Id.btnE);
            btn6 = FindViewById<Button>(Resource.Id.btnF);
            btn7 = FindViewById<Button>(Resource.Id.btnG);
            btn8 = FindViewById<Button>(Resource.Id.btnH);
            btn9 = FindViewById<Button>(Resource.Id.btnI);
            btn10 = FindViewById<Button>(Resource.Id.btnJ);
            btn11 = FindViewById<Button>(Resource.Id.btnK);
            btn12 = FindViewById<Button>(Resource.Id.btnL);
            btn13 = FindViewById<Button>(Resource.Id.btnM);
            btn14 = FindViewById<Button>(Resource.Id.btnN);
            btn15 = FindViewById<Button>(Resource.Id.btnO);
            btn16 = FindViewById<Button>(Resource.Id.btnP);
            myrel = FindViewById<LinearLayout>(Resource.Id.mylay);
            Android.Widget.ScrollView s = FindViewById<Android.Widget.ScrollView>(Resource.Id.myscrl);
            if (SplashScreen.MyTheme == Constants.LightTheme)
            {
                s.SetBackgroundResource(Resource.Drawable.backgroundLight);
            }
            else if (SplashScreen.MyTheme == Constants.DarkTheme)
            {
                s.SetBackgroundResource(Resource.Drawable.backgroundNight);
            }
            if (SplashScreen.Lang != Constants.Persian)
            {
                btnCheck.Text = Constants.Next;
            }
            // The game id, the ForS marker and both points extras are required; the int casts on
            // Points and PointsEnemy throw if those extras are missing.
            gameID = (string)Intent.Extras.Get(Constants.gameIDD);
            ForS = (string)Intent.Extras.Get(Constants.TextKey);
            HoldTime = (string)Intent.Extras.Get(Constants.gameTime);
            // A gameTime extra marks a resumed round. The saved counter becomes the starting
            // value, and the IsGameOver extra, which must then be present, says whether that round
            // had already ended; if it had, the button goes straight to scoring.
            if (HoldTime != null)
            {
                countSeconds = float.Parse(HoldTime);
                // A saved value of 1.5 rounds to 1.50 and is displayed as
                // TimeSpan.FromMinutes(1.5), which is 1 minute 30 seconds, in
                // Constants.TimeFormat.
                decimalValue = Math.Round((decimal)countSeconds, 2);
                ts = TimeSpan.FromMinutes((double)decimalValue);
                txtTimer.Text = ts.ToString(Constants.TimeFormat);
                isGameOver = (bool)Intent.Extras.Get(Constants.IsGameOver);
                if (isGameOver)
                {
                    btnCheck.Text = Constants.Finish;
                }
            }
			// Looked up once here; CalculatePoints looks it up again so that it uses the list as
			// it stands at scoring time.
			thisGame = SplashScreen.Games.FirstOrDefault(a => a.GameID == gameID);
            yPoints = (int)Intent.Extras.Get(Constants.Points);
            oPoints = (int)Intent.Extras.Get(Constants.PointsEnemy);
            Action = Constants.Start;
            txtGramer.Text = "";
            if (SplashScreen.Lang == Constants.Persian)
            {
                btnCheck.Typeface = SplashScreen.font;
                txtGramer.Typeface = SplashScreen.font;
            }
            player2 = new MediaPlayer();
            // All rows and buttons start Gone; LoadButtons later shows only as many as the
            // question has letters.
            lin1.Visibility = ViewStates.Gone;
            lin2.Visibility = ViewStates.Gone;
            lin3.Visibility = ViewStates.Gone;
            lin4.Visibility = ViewStates.Gone;
            btn1.Visibility = ViewStates.Gone;
            btn2.Visibility = ViewStates.Gone;
            btn3.Visibility = ViewStates.Gone;
            btn4.Visibility = ViewStates.Gone;
            btn5.Visibility = ViewStates.Gone;
            btn6.Visibility = ViewStates.Gone;
            btn7.Visibility = ViewStates.Gone;
            btn8.Visibility = ViewStates.Gone;
            btn9.Visibility = ViewStates.Gone;
            btn10.Visibility = ViewStates.Gone;
            btn11.Visibility = ViewStates.Gone;
            btn12.Visibility = ViewStates.Gone;
            btn13.Visibility = ViewStates.Gone;
            btn14.Visibility = ViewStates.Gone;
            btn15.Visibility = ViewStates.Gone;
            btn16.Visibility = ViewStates.Gone;
            // These captions replace the earlier Next label, so an unfinished round always opens
            // with a Start caption.
            if (SplashScreen.Lang == Constants.Persian && !isGameOver)
            {
                btnCheck.Text = Constants.StartPersian;
            }
            else if (!isGameOver)
            {
                btnCheck.Text = Constants.Start;
            }
            // The same button has two roles. Before the round ends, it hides itself, starts the
            // timer and loads the question. Once isGameOver is set, it captures the displayed
            // time, scores it, shows the loading popup and sends the result. Scoring has to run
            // before SaveGame5Data because it sets wResult, which is part of what is sent.
            btnCheck.Click += (a, b) =>
            {
                if (!isGameOver)
                {
                    btnCheck.Visibility = ViewStates.Gone;
                    StartTimer();
                    LoadQuestion();
                    Action = Constants.Continue;
                }
                else
                {
                    // The scored time is the displayed text, not countSeconds, so it carries
                    // Constants.TimeFormat's layout into CalculatePoints and the server.
                    gameData = txtTimer.Text;
                    this.CalculatePoints();
                    ShowLoadingPopup();
                    SaveGame5Data();
                }
            };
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
        }
        #endregion
        #region Letter Buttons
        /// <summary>
        /// A letter is placed only if an empty slot still wants it, and the answer is checked only
        /// after a successful placement. The button becomes Invisible, not Gone, so the rest of its
        /// row keeps its layout. It also disappears after a wrong letter, so that letter cannot be
        /// tried again. Btn2_Click to Btn16_Click repeat this for their own buttons.
        /// </summary>
        private void Btn1_Click(object a, EventArgs b)
        {
            if (InsertChar(btn1.Text))
            {
                CheckAnswer();
            }
            btn1.Visibility = ViewStates.Invisible;
        }
        private void Btn2_Click(object a, EventArgs b)
        {
            if (InsertChar(btn2.Text))
            {
                CheckAnswer();
            }
            btn2.Visibility = ViewStates.Invisible;
        }
        private void Btn3_Click(object a, EventArgs b)
        {
            if (InsertChar(btn3.Text))
            {
                CheckAnswer();
            }
            btn3.Visibility = ViewStates.Invisible;
        }
        private void Btn4_Click(object a, EventArgs b)
        {
            if (InsertChar(btn4.Text))
            {
                CheckAnswer();
            }
            btn4.Visibility = ViewStates.Invisible;
        }
        private void Btn5_Click(object a, EventArgs b)
        {
            if (InsertChar(btn5.Text))
            {
                CheckAnswer();
            }
            btn5.Visibility = ViewStates.Invisible;
        }
        private void Btn6_Click(object a, EventArgs b)
        {
            if (InsertChar(btn6.Text))
            {
                CheckAnswer();
            }
            btn6.Visibility = ViewStates.Invisible;
        }
        private void Btn7_Click(object a, EventArgs b)
        {
            if (InsertChar(btn7.Text))
            {
                CheckAnswer();
            }
            btn7.Visibility = ViewStates.Invisible;
        }
        private void Btn8_Click(object a, EventArgs b)
        {
            if (InsertChar(btn8.Text))
            {
                CheckAnswer();
            }
            btn8.Visibility = ViewStates.Invisible;
        }
        private void Btn9_Click(object a, EventArgs b)
        {
            if (InsertChar(btn9.Text))
            {
                CheckAnswer();
            }
            btn9.Visibility = ViewStates.Invisible;
        }
        private void Btn10_Click(object a, EventArgs b)
        {
            if (InsertChar(btn10.Text))
            {
                CheckAnswer();
            }
            btn10.Visibility = ViewStates.Invisible;
        }
        private void Btn11_Click(object a, EventArgs b)
        {
            if (InsertChar(btn11.Text))
            {
                CheckAnswer();
            }
            btn11.Visibility = ViewStates.Invisible;
        }
        private void Btn12_Click(object a, EventArgs b)
        {
            if (InsertChar(btn12.Text))
            {
                CheckAnswer();
            }
            btn12.Visibility = ViewStates.Invisible;
        }
        private void Btn13_Click(object a, EventArgs b)
        {
            if (InsertChar(btn13.Text))
            {
                CheckAnswer();
            }
            btn13.Visibility = ViewStates.Invisible;
        }
        private void Btn14_Click(object a, EventArgs b)
        {
            if (InsertChar(btn14.Text))
            {
                CheckAnswer();
            }
            btn14.Visibility = ViewStates.Invisible;
        }
        private void Btn15_Click(object a, EventArgs b)
        {
            if (InsertChar(btn15.Text))
            {
                CheckAnswer();
            }
            btn15.Visibility = ViewStates.Invisible;
        }
        private void Btn16_Click(object a, EventArgs b)
        {
            if (InsertChar(btn16.Text))
            {
                CheckAnswer();
            }
            btn16.Visibility = ViewStates.Invisible;
        }
        #endregion
        #region Other Methods
        /// <summary>
        /// InsertChar calls this without awaiting it, so the penalty highlight reverts 1.5 seconds
        /// later while play continues. Padding is set again after each background change, the same
        /// way InsertChar does.
        /// </summary>
        public async Task ResetTimerBackgroundLater()
        {
            await Task.Delay(1500);
            txtTimer.SetBackgroundResource(Resource.Drawable.myshapegame);
            txtTimer.SetPadding(40, 40, 40, 40);
        }

        /// <summary>
        /// Scans slots left to right and fills the first one that is still empty and whose target
        /// character equals cText, so with repeated letters the leftmost open occurrence is used
        /// first. Filling writes the character at the slot's offset and deletes the two characters
        /// after it, shrinking the slot by two. FixArray then moves every later slot two characters
        /// left. Example: with offsets 0,4,8,12, filling slot 1 writes at 4, and slots 2 and 3
        /// become 6 and 10.
        /// </summary>
        public bool InsertChar(string cText)
        {
            var sb = new StringBuilder(txtSen.Text);
            int pos = 0;
            for (int i = 0; i < TextCount; i++)
            {
                if (filledIndexes.Contains(i))
                {
                    continue;
                }
                if (cText == texts[i].ToString())
                {
                    filledIndexes.Add(i);
                    pos = startIndexes.ElementAt(i);
                    sb[pos] = texts[i];
                    pos++;
                    sb.Remove(pos, 2);
                    txtSen.Text = sb.ToString();
                    FixArray(i);
                    return true;
                }
            }
            // No open slot matches. This plays the error sound, tints the timer, adds 10 to the
            // elapsed counter (the worth of 1000 timer ticks) and returns false, so no answer
            // check runs.
            PlayError();
            txtTimer.SetBackgroundResource(Resource.Drawable.myshapegame2);
            txtTimer.SetPadding(40, 40, 40, 40);
            countSeconds += 10;
            Toast.MakeText(this, Constants.MissedTenSeconds, ToastLength.Short).Show();
            ResetTimerBackgroundLater();
            return false;
        }

        /// <summary>
        /// Builds the placeholder sentence. Every character gets Constants.Underline except one
        /// randomly chosen slot, which is written already filled and recorded in filledIndexes.
        /// startIndexes starts at i*4, one four-character slot each, and FixArray(a) pulls the
        /// slots after the revealed one two characters left. Both lists are rebuilt here, so this
        /// must run before any InsertChar.
        /// </summary>
        public void LoadText()
        {
            filledIndexes = new List<int>();
			startIndexes = new List<int>();
            txtSen.Text = "";
            // The sentence comes from SplashScreen.Game5Data, which must be set before the round
            // starts.
            texts = SplashScreen.Game5Data.Text.ToCharArray();
            TextCount = texts.Count();
            rr = new Random();
            int a = RandNumber(TextCount);
            filledIndexes.Add(a);
            for (int i = 0; i < TextCount; i++)
            {
                startIndexes.Add(i * 4);
            }
            for (int i = 0; i < TextCount; i++)
            {
                if (i == a)
                {
                    txtSen.Text += texts[i].ToString() + Constants.Seprator;
                    FixArray(i);
                }
                else
                {
                    txtSen.Text += Constants.Underline;
                }
            }
        }

        /// <summary>
        /// Subtracts 2 from the stored offset of every slot after a, keeping startIndexes aligned
        /// after slot a shrinks; h refers to the same list, so the change is kept.
        /// </summary>
        private void FixArray(int a)
        {
            for (int i = 0; i < TextCount; i++)
            {
                if (i > a)
                {
                    var h = startIndexes; h[i] = h[i] - 2;
                }
            }
        }

        /// <summary>
        /// Labels the first wordsCount buttons with the question's letters in shuffled order.
        /// randomnumbersA is a permutation of 0..wordsCount-1, so each character index lands on one
        /// button. A row becomes visible when its first button (1, 5, 9 or 13) is used, giving four
        /// buttons per row. Letters past the sixteenth get no button.
        /// </summary>
        public void LoadButtons()
        {
            var Charachters = SplashScreen.Game5Data.Chars.ToCharArray();
            wordsCount = Charachters.Count();
            FillRandomListA(wordsCount);
            if (wordsCount > 0) { btn1.Text = Charachters[randomnumbersA.ElementAt(0)] + ""; }
            if (wordsCount > 1) { btn2.Text = Charachters[randomnumbersA.ElementAt(1)] + ""; }
            if (wordsCount > 2) { btn3.Text = Charachters[randomnumbersA.ElementAt(2)] + ""; }
            if (wordsCount > 3) { btn4.Text = Charachters[randomnumbersA.ElementAt(3)] + ""; }
            if (wordsCount > 4) { btn5.Text = Charachters[randomnumbersA.ElementAt(4)] + ""; }
            if (wordsCount > 5) { btn6.Text = Charachters[randomnumbersA.ElementAt(5)] + ""; }
            if (wordsCount > 6) { btn7.Text = Charachters[randomnumbersA.ElementAt(6)] + ""; }
            if (wordsCount > 7) { btn8.Text = Charachters[randomnumbersA.ElementAt(7)] + ""; }
            if (wordsCount > 8) { btn9.Text = Charachters[randomnumbersA.ElementAt(8)] + ""; }
            if (wordsCount > 9) { btn10.Text = Charachters[randomnumbersA.ElementAt(9)] + ""; }
            if (wordsCount > 10) { btn11.Text = Charachters[randomnumbersA.ElementAt(10)] + ""; }
            if (wordsCount > 11) { btn12.Text = Charachters[randomnumbersA.ElementAt(11)] + ""; }
            if (wordsCount > 12) { btn13.Text = Charachters[randomnumbersA.ElementAt(12)] + ""; }
            if (wordsCount > 13) { btn14.Text = Charachters[randomnumbersA.ElementAt(13)] + ""; }
            if (wordsCount > 14) { btn15.Text = Charachters[randomnumbersA.ElementAt(14)] + ""; }
            if (wordsCount > 15) { btn16.Text = Charachters[randomnumbersA.ElementAt(15)] + ""; }
            if (wordsCount > 0) { btn1.Visibility = ViewStates.Visible; lin1.Visibility = ViewStates.Visible; }
            if (wordsCount > 1) { btn2.Visibility = ViewStates.Visible; }
            if (wordsCount > 2) { btn3.Visibility = ViewStates.Visible; }
            if (wordsCount > 3) { btn4.Visibility = ViewStates.Visible; }
            if (wordsCount > 4) { btn5.Visibility = ViewStates.Visible; lin2.Visibility = ViewStates.Visible; }
            if (wordsCount > 5) { btn6.Visibility = ViewStates.Visible; }
            if (wordsCount > 6) { btn7.Visibility = ViewStates.Visible; }
            if (wordsCount > 7) { btn8.Visibility = ViewStates.Visible; }
            if (wordsCount > 8) { btn9.Visibility = ViewStates.Visible; lin3.Visibility = ViewStates.Visible; }
            if (wordsCount > 9) { btn10.Visibility = ViewStates.Visible; }
            if (wordsCount > 10) { btn11.Visibility = ViewStates.Visible; }
            if (wordsCount > 11) { btn12.Visibility = ViewStates.Visible; }
            if (wordsCount > 12) { btn13.Visibility = ViewStates.Visible; lin4.Visibility = ViewStates.Visible; }
            if (wordsCount > 13) { btn14.Visibility = ViewStates.Visible; }
            if (wordsCount > 14) { btn15.Visibility = ViewStates.Visible; }
            if (wordsCount > 15) { btn16.Visibility = ViewStates.Visible; }
        }

        /// <summary>
        /// Hint is shown while solving, Text is the answer compared in CheckAnswer, and Mean is
        /// shown after the round.
        /// </summary>
        public string StringList()
        {
            return SplashScreen.Game5Data.Hint;
        }
        public string StringAnswers()
        {
            return SplashScreen.Game5Data.Text;
        }
        public string StringMean()
        {
            return SplashScreen.Game5Data.Mean;
        }
        #endregion
        #region MyFunctions
        /// <summary>
        /// Returns a value in 0..max-1 from rr, so rr must already exist; LoadText and the
        /// FillRandomList methods create it first.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }
        /// <summary>
        /// Builds a random permutation of 0..max-1 by drawing repeatedly and keeping only unseen
        /// values, and a max of 0 gives an empty list. As the list fills, most draws repeat, so the
        /// loop usually runs many more than max times; for max 4, the last value is accepted on
        /// average once every four draws.
        /// </summary>
        public void FillRandomListA(int max)
        {
            randomnumbersA = new List<int>();
            int numb = 0;
            rr = new Random();
            while (numb < max)
            {
                int b = RandNumber(max);
                if (!randomnumbersA.Contains(b))
                {
                    randomnumbersA.Add(b);
                    numb++;
                }
            }
        }
        public void FillRandomListF(int max)
        {
            rr = new Random();
            randomnumbersF = new List<int>();
            int numb = 0;
            while (numb < max)
            {
                int b = RandNumber(max);
                if (!randomnumbersF.Contains(b))
                {
                    randomnumbersF.Add(b);
                    numb++;
                }
            }
        }
        #endregion
        #region More Functions
        /// <summary>
        /// The loop body runs once because of the break. Order matters here: LoadText rebuilds the
        /// slot state before LoadButtons labels the letters.
        /// </summary>
        public void LoadQuestion()
        {
            while (true)
			{
                answer = "";
                txtSen.Text="";
                txtGramer.Text = StringList();
                LoadText();
                LoadButtons();
                break;
            }
        }
        /// <summary>
        /// Removes every Constants.Seprator from the displayed sentence and compares the result
        /// with Game5Data.Text. On a match, the timer stops (which also sets isGameOver), the
        /// letter rows hide, the meaning is shown, and the check button reappears as Finish, so its
        /// next click scores the round.
        /// </summary>
        private void CheckAnswer()
        {
            answer=txtSen.Text.Replace(Constants.Seprator, "");
            string List = StringAnswers();
            if (answer == List)
            {
                StopTimer();
                myrel.SetBackgroundColor(Color.ParseColor(Constants.colorRight));
                Action = Constants.Continue;
                PlaySuccess();
                txtGramer.Text = StringMean();
                lin1.Visibility = ViewStates.Gone;
                lin2.Visibility = ViewStates.Gone;
                lin3.Visibility = ViewStates.Gone;
                lin4.Visibility = ViewStates.Gone;
                btnCheck.Visibility = ViewStates.Visible;
                btnCheck.Text = Constants.Finish;
            }
            else if (counter == MaxQuestion)
            {
                btnCheck.Text = Constants.NextPersian;
                if (SplashScreen.Lang != Constants.Persian)
                {
                    btnCheck.Text = Constants.Continue;
                }
                Action = Constants.Continue;
            }
        }
        #endregion
        #region Timer Stuff
        /// <summary>
        /// Creates a fresh timer that fires every 10 ms on a thread-pool thread; the loop runs once
        /// because of the break.
        /// </summary>
        private void StartTimer()
        {
			while (true)
			{
                timer = new Timer();
                timer.Interval = 10;
                timer.Elapsed += Timer_Elapsed;
                timer.Enabled = true;
                break;
			}
        }

        /// <summary>
        /// Stopping also marks the round over, which switches the check button to scoring and lets
        /// OnBackPressed act.
        /// </summary>
        private void StopTimer()
        {
            timer.Stop();
            isGameOver = true;
        }

        /// <summary>
        /// Each tick adds 0.01, so 100 ticks add 1.0; the sum is rounded to two decimals before
        /// display because repeated float additions drift. UI changes go through RunOnUiThread
        /// because this handler runs off the UI thread. At 600, which is 60,000 ticks without
        /// penalties, the timer stops and the time-up screen is shown.
        /// </summary>
        private void Timer_Elapsed(object a, ElapsedEventArgs b)
        {
            countSeconds += 0.01f;
            decimalValue = Math.Round((decimal)countSeconds, 2);
            RunOnUiThread(() =>
            {
                UpdateTimerText();
            });
            if (countSeconds >= 600)
            {
                timer.Stop();
                RunOnUiThread(() =>
                {
                    StopTimeGame5();
                });
            }
        }
        #endregion
        #region Points Storing
        /// <summary>
        /// Re-reads the game from SplashScreen.Games by id and splits Game5R on commas: entry 0 is
        /// read as the First side's time and entry 1 as the other side's. If the opponent's entry
        /// is Constants.Unplayed, it returns at once and leaves points and wResult unchanged. Times
        /// are compared by removing colons and parsing, so a text such as 01:30 becomes 130. The
        /// lower time earns 2 points, and in both branches an equal time goes to the side that is
        /// not First.
        /// </summary>
        public void CalculatePoints()
        {
            thisGame = SplashScreen.Games.FirstOrDefault(a => a.GameID == gameID);
            G5Result = thisGame.Game5R.Split(new char[] { ',' });
            if (ForS == Constants.First)
            {
                if (G5Result[1] == Constants.Unplayed)
                {
                    return;
                }
                float s = float.Parse(gameData.Replace(":", ""));
                float m = float.Parse(G5Result[1].Replace(":", ""));
                if (s < m)
                {
                    yPoints += 2;
                }
                else
                {
                    oPoints += 2;
                }
            }
            else
            {
                if (G5Result[0] == Constants.Unplayed)
                {
                    return;
                }
                float m = float.Parse(G5Result[0].Replace(":", ""));
                float s = float.Parse(gameData.Replace(":", ""));
                if (m < s)
                {
                    oPoints += 2;
                }
                else
                {
                    yPoints += 2;
                }
            }
            // wResult depends on both the point comparison and ForS. With yPoints ahead, the First
            // side gets Winner and the other side Loser, and the reverse holds when oPoints is
            // ahead. A tie sets Neutral and returns before the user's points change.
            if (yPoints > oPoints)
            {
                wResult = ForS == Constants.First ? Constants.Winner : Constants.Loser;
            }
            else if (yPoints < oPoints)
            {
                wResult = ForS == Constants.First ? Constants.Loser : Constants.Winner;
            }
            else
            {
                wResult = Constants.Neutral;
                return;
            }
            // UserPoints is parsed as a 16-bit integer, so values above 32767 throw
            // OverflowException. The leading digit of the current total sets the step: when
            // yPoints is ahead it adds 60, 40, 20 or 10, and otherwise it subtracts 30, 20, 10 or
            // 5, for a digit matching n1, n2, n3 or none of them.
            int x = Convert.ToInt16(SplashScreen.CurrentUser.UserPoints);
            string v = x.ToString();
            SplashScreen.CurrentUser.UserLevel = v.Substring(0, 1);
            string w = v.Substring(0, 1);
            if (yPoints > oPoints)
            {
                if (w == Constants.n1)
                {
                    x += 60;
                }
                else if (w == Constants.n2)
                {
                    x += 40;
                }
                else if (w == Constants.n3)
                {
                    x += 20;
                }
                else
                {
                    x += 10;
                }
            }
            else
            {
                if (w == Constants.n1)
                {
                    x -= 30;
                }
                else if (w == Constants.n2)
                {
                    x -= 20;
                }
                else if (w == Constants.n3)
                {
                    x -= 10;
                }
                else
                {
                    x -= 5;
                }
            }
            // A result under 1000 only resets the level to n1 and returns, so the stored points
            // stay unchanged. Otherwise, the level is taken from the leading digit before the
            // change and the new total is stored. For example, 1450, if its digit matches n1,
            // becomes 1510 after a win and keeps the level from 1450.
            if (1000 > x)
            {
                SplashScreen.CurrentUser.UserLevel = Constants.n1;
                return;
            }
            SplashScreen.CurrentUser.UserLevel = v.Substring(0, 1);
            SplashScreen.CurrentUser.UserPoints = x.ToString();
        }
        /// <summary>
        /// Shows a modal loading popup centred on the screen while the result is sent, and touches
        /// outside it are ignored. popupLoading must exist before ShowConnectError or ShowSendError
        /// dismisses it. The loop runs once.
        /// </summary>
        private void ShowLoadingPopup()
        {
            while (true)
            {
                var view = LayoutInflater.FromContext(this).Inflate(Resource.Layout.LoadingPopUp, null);
                popupLoading = new PopupWindow(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
                popupLoading.Focusable = true;
                popupLoading.OutsideTouchable = false;
                TextView t = (TextView)view.FindViewById(Resource.Id.pTxt);
                switch (SplashScreen.Lang)
                {
                    case Constants.Persian:
                        t.Typeface = SplashScreen.font;
                        t.Text = Constants.PersianText;
                        break;
                    default:
                        t.Text = Constants.EnglishText;
                        break;
                }
                popupLoading.ShowAtLocation(lin1, GravityFlags.Center, 0, 0);
                break;
            }
        }
        #endregion
        #region  OnPause
        /// <summary>
        /// Back does nothing until the round is over, because base.OnBackPressed is never called.
        /// After that, it releases the sound player and runs the same scoring and send sequence as
        /// the Finish button.
        /// </summary>
        public override void OnBackPressed()
        {
            if (isGameOver)
            {
                if (player2 != null)
                {
                    player2.Release();
                }
                gameData = txtTimer.Text;
                this.CalculatePoints();
                ShowLoadingPopup();
                SaveGame5Data();
            }
        }
        /// <summary>
        /// After the base cleanup, the activity's managed peer is disposed and a garbage collection
        /// is forced.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            System.GC.Collect();
        }
        #endregion
        #region Saved Games
        /// <summary>
        /// Appends a snapshot of the current round to the encrypted saved-games store. The store is
        /// decrypted to a plain file in the personal folder, one line is appended, the file is
        /// encrypted back over the store, and the plain copy is deleted; with no existing store,
        /// the appended file starts fresh. The line holds the game id, the Q05 tag, Text, Hint,
        /// Chars and Mean joined by an inner separator, then the elapsed counter and isGameOver.
        /// The same line goes into GamesHold so that the list mirrors the file.
        /// </summary>
        private void SaveGameToFile()
        {
			string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string folder = Resources.GetString(Resource.String.file16);
            string folderPath = Path.Combine(path, folder);
            string filePath = Path.Combine(path, "GludeDb.txt");
            if (File.Exists(folderPath))
                CryptoStuff.Decryption("fire", folderPath, filePath);
            using (StreamWriter sw = new StreamWriter(filePath, true))
            {
                string txt = SplashScreen.Game5Data.Text + "x--x--x" + SplashScreen.Game5Data.Hint + "x--x--x" +
                         SplashScreen.Game5Data.Chars + "x--x--x" + SplashScreen.Game5Data.Mean;
                sw.WriteLine(gameID + "x-x-xQ05x-x-x" + txt + "x-x-x" + countSeconds.ToString() + "x-x-x" + isGameOver.ToString());
                SplashScreen.GamesHold.Add(gameID + "x-x-xQ05x-x-x" + txt + "x-x-x" + countSeconds.ToString() + "x-x-x" + isGameOver.ToString());
            }
            CryptoStuff.Encryption("fire", filePath, folderPath);
            File.Delete(filePath);
        }
        /// <summary>
        /// Undoes the snapshot from SaveGameToFile by dropping the last GamesHold entry and
        /// rewriting the whole store from GamesHold. This relies on the newest entry being the one
        /// the last pause added and on GamesHold holding the full file contents; an empty list
        /// makes RemoveAt(-1) throw.
        /// </summary>
        private void RemoveLastSavedGame()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string folder = Resources.GetString(Resource.String.file16);
            string folderPath = Path.Combine(path, folder);
            string filePath = Path.Combine(path, "GludeDb.txt");
            int i = SplashScreen.GamesHold.Count - 1;
            SplashScreen.GamesHold.RemoveAt(i);
            File.WriteAllLines(filePath, SplashScreen.GamesHold.ToArray());
            CryptoStuff.Encryption("fire", filePath, folderPath);
            File.Delete(filePath);
        }
        /// <summary>
        /// A round still running in this activity is saved on every pause; once LoadGoToGA5 sets
        /// isGameDone, leaving for GamesList saves nothing.
        /// </summary>
        protected override void OnPause()
        {
            if (!isGameDone)
            {
                SaveGameToFile();
                isResumed = true;
            }
            base.OnPause();
        }
        /// <summary>
        /// isResumed stays true after the first pause, so each later resume removes one entry,
        /// matching the one each pause adds.
        /// </summary>
        protected override void OnResume()
        {
            if (isResumed)
            {
                RemoveLastSavedGame();
            }
            base.OnResume();
        }
        #endregion

        /// <summary>
        /// The previous player is released before a new one is created for each sound; with sound
        /// off, nothing plays and the old player is kept.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == Constants.OnSound)
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.SuccessSound);
                player2.Start();
            }
        }
        public void PlayError()
        {
            if (SplashScreen.Sound == Constants.OnSound)
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.ErrorSound);
                player2.Start();
            }
        }
        public void OnCompletion(MediaPlayer mp)
        {
            while (true)
			{
                mp.Reset();
                mp.Stop();
                mp.Release();
                break;
            }
        }

		#region Game Server
        /// <summary>
        /// Opens a new hub connection at the address built from the constants and
        /// SplashScreen.GAddress, and stores it and its proxy on SplashScreen. It subscribes to
        /// NewGames before starting. A failed start or send shows the error toast and dismisses the
        /// popup. A successful invoke does nothing more here; the user moves on only when the
        /// server pushes NewGames. wResult is sent as null if scoring returned early.
        /// </summary>
        public async void SaveGame5Data()
        {
            SplashScreen.gameHub = new HubConnection(Constants.GameHubUrlStart + SplashScreen.GAddress + Constants.GameHubUrlEnd);
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy(Constants.GameHub);
            SplashScreen.gameProxy.On<List<Game>>(Constants.NewGames, OnGamesReceived);
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                RunOnUiThread(() =>
                {
                    ShowConnectError();
                });
                return;
            }
            try
            {
                // Sends the connection tick, the game id, the displayed time, the ForS marker and
                // the result, in this order.
                await SplashScreen.gameProxy.Invoke(Constants.game5Add, new object[] { SplashScreen.tick, gameID, gameData, ForS, wResult });
            }
            catch
            {
                RunOnUiThread(() =>
                {
                    ShowSendError();
                });
            }
        }
        /// <summary>
        /// Sets isGameDone before Finish so that the OnPause which follows saves no snapshot of the
        /// finished round, then opens GamesList with the source marker and the game id.
        /// </summary>
        void LoadGoToGA5()
        {
            isGameDone = true;
            Intent i = new Intent(this, typeof(GamesList));
            i.PutExtra(Constants.From, Constants.fromGameService);
            i.PutExtra(Constants.gameIDD, gameID);
            StartActivity(i);
            Finish();
        }
        #endregion
        #region Wait
        void ShowConnectError()
        {
            Toast.MakeText(this, Constants.LoadError, ToastLength.Short).Show();
            popupLoading.Dismiss();
        }
        void ShowSendError()
        {
            Toast.MakeText(this, Constants.LoadError, ToastLength.Short).Show();
            popupLoading.Dismiss();
        }
        /// <summary>
        /// Reads the rounded counter as minutes, so 2.25 is shown as 2 minutes 15 seconds.
        /// </summary>
        void UpdateTimerText()
        {
            ts = TimeSpan.FromMinutes((double)decimalValue);
            txtTimer.Text = ts.ToString(Constants.TimeFormat);
        }
        /// <summary>
        /// The new list is stored directly, while navigation is moved to the UI thread because the
        /// hub callback is not guaranteed to run there.
        /// </summary>
        void OnGamesReceived(List<Game> a)
        {
            SplashScreen.Games = a;
            RunOnUiThread(() =>
            {
                LoadGoToGA5();
            }); 
        }
        #endregion
        /// <summary>
        /// Time-up end of the round, run on the UI thread. It marks the round over, reveals the
        /// full answer and the meaning, hides the letter rows, and shows Finish so the next click
        /// scores the elapsed time.
        /// </summary>
        void StopTimeGame5()
        {
            isGameOver = true;
			myrel.SetBackgroundColor(Color.ParseColor(Constants.colorTimeUp));
			btnCheck.Text = Constants.Finish;
			txtSen.Text = StringAnswers();
			txtGramer.Text = SplashScreen.Game5Data.Mean;
			lin1.Visibility = ViewStates.Gone;
			lin2.Visibility = ViewStates.Gone;
			lin3.Visibility = ViewStates.Gone;
			lin4.Visibility = ViewStates.Gone;
			btnCheck.Visibility = ViewStates.Visible;
			Action = Constants.Continue;
			PlayError();
		}
    }
}
