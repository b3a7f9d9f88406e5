/*
 * Runs a timed sentence-building exercise: for each of three questions it shows a prompt, spreads
 * the words of the expected sentence across up to sixteen shuffled buttons, and the player taps
 * them in order to rebuild the sentence. The string field Action steers the Check button through
 * three states. "miss" starts the next question, "بررسی" lets taps be compared, and "انحراف"
 * submits results. counter indexes the current question in SplashScreen.Game4Data. Each question
 * is recorded in the three-character gameData string, as right when the sentence matches or wrong
 * when its time runs out; a resumed game reads this string back to skip answered questions. A
 * snapshot is appended to an encrypted file and to SplashScreen.GamesHold on pause and removed
 * again on resume, and at the end results go over a SignalR hub whose reply reopens the games
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using English_Course;
using Microsoft.AspNet.SignalR.Client;

namespace English_Course
{
    [Activity(Label = "تمرین جمله سازی",Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation= Android.Content.PM.ScreenOrientation.Portrait)]

    public class GamePhrasing : Activity
    {
        private MediaPlayer player2;
        private Button btnCheck;
        private TextView txtGramer;
        private TextView txtSen;
        private ImageButton btnBack;
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Button btn4;
        private Button btn5;
        private Button btn6;
        private Button btn7;
        private Button btn8;
        private Button btn9;
        private Button btn10;
        private Button btn11;
        private Button btn12;
        private Button btn13;
        private Button btn14;
        private Button btn15;
        private Button btn16;
        private TextView txtTimer;
        private LinearLayout lin1;
        private LinearLayout lin2;
        private LinearLayout lin3;
        private LinearLayout lin4;
        private LinearLayout myrel;
        private string[][] dbl1;
        /// <summary>
        /// Three-state driver for the Check button and for answer checking: "miss" means the next
        /// Check tap starts a question, "بررسی" means a question is running and taps are compared,
        /// and "انحراف" means the game is over and the next Check or Back press submits results.
        /// </summary>
        private string Action;
        /// <summary>
        /// The built sentence without its trailing space, as last compared in CheckAnswer.
        /// </summary>
        private string answer;
        /// <summary>
        /// Number of questions per game; SaveGameToFile and SaveAnswerResult also assume three,
        /// reading Game4Data entries 0 to 2 and gameData positions 0 to 2.
        /// </summary>
        private int MaxQuestion = 3;
        /// <summary>
        /// One more than the word count of the current answer, because the built sentence always
        /// ends with a space and so splits into one extra empty entry.
        /// </summary>
        private int maxLimit;
        private string gameID;
        /// <summary>
        /// Per-question result string: position i is '1' for right and '0' for wrong, while the
        /// placeholder digits '2' and '3' mark the second and third questions as not yet answered;
        /// "XXX" is the value before any answer or resumed result.
        /// </summary>
        private string gameData = "XXX";
        /// <summary>
        /// Taken from the "txt" extra and only forwarded to the server in SaveGame4Data.
        /// </summary>
        private string ForS;
        private Game thisGame;
        /// <summary>
        /// Seconds allowed per question, set from the game level in OnCreate.
        /// </summary>
        private int time;
        private string ResultHold;
        /// <summary>
        /// Stack of the numbers (1 to 16) of tapped word buttons, in tap order, so DoBackSpace can
        /// restore the most recent one.
        /// </summary>
        private List<int> removedButtons = new List<int>();
        private bool isGameOver;
        private int RightAnswers;
        /// <summary>
        /// Zero-based index of the current question in SplashScreen.Game4Data; it advances after a
        /// right answer or a timeout.
        /// </summary>
        private int counter;
        private int wordsCount;
        private Random rr;
        private List<int> randomnumbersA;
        private List<int> randomnumbersF;
        private List<string> words;
        /// <summary>
        /// Set once the server reply opens the games list, so the final OnPause does not store a
        /// snapshot.
        /// </summary>
        private bool isGameDone;
        /// <summary>
        /// Set after a snapshot has been stored on pause, so OnResume knows to remove it.
        /// </summary>
        private bool isResumed;
        private PopupWindow popupLoading;
        private System.Timers.Timer timer;
        /// <summary>
        /// Seconds left on the current question; also written into the paused snapshot.
        /// </summary>
        private int countSeconds;

        /// <summary>
        /// Binds views, applies theme and language, reads the game from the intent extras, and
        /// restores progress from a stored result string if one was passed. It then sets the
        /// per-question time from the level and wires every button; no question is loaded until the
        /// first Check tap.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GamePhrasing);

            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);

            btn1 = FindViewById<Button>(Resource.Id.btn1);
            btn2 = FindViewById<Button>(Resource.Id.btn2);
            btn3 = FindViewById<Button>(Resource.Id.btn3);
            btn4 = FindViewById<Button>(Resource.Id.btn4);
            btn5 = FindViewById<Button>(Resource.Id.btn5);
            btn6 = FindViewById<Button>(Resource.Id.btn6);
            btn7 = FindViewById<Button>(Resource.Id.btn7);
            btn8 = FindViewById<Button>(Resource.Id.btn8);
            btn9 = FindViewById<Button>(Resource.Id.btn9);
            btn10 = FindViewById<Button>(Resource.Id.btn10);
            btn11 = FindViewById<Button>(Resource.Id.btn11);
            btn12 = FindViewById<Button>(Resource.Id.btn12);
            btn13 = FindViewById<Button>(Resource.Id.btn13);
            btn14 = FindViewById<Button>(Resource.Id.btn14);
            btn15 = FindViewById<Button>(Resource.Id.btn15);
            btn16 = FindViewById<Button>(Resource.Id.btn16);

            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            txtSen = FindViewById<TextView>(Resource.Id.txtSen);
            txtTimer = FindViewById<TextView>(Resource.Id.txtTimer);
            btnBack = FindViewById<ImageButton>(Resource.Id.btnBack);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            lin3 = FindViewById<LinearLayout>(Resource.Id.lin3);
            lin4 = FindViewById<LinearLayout>(Resource.Id.lin4);
            myrel = FindViewById<LinearLayout>(Resource.Id.layout2);
            ScrollView scrollMain = FindViewById<ScrollView>(Resource.Id.scrollView1);

            // Only the two known theme values change the background; any other value leaves the
            // layout's default.
            if (SplashScreen.MyTheme=="lightmode")
            {
                scrollMain.SetBackgroundResource(Resource.Drawable.backbutton);
            }
            else if (SplashScreen.MyTheme == "darkmode")
            {
                scrollMain.SetBackgroundResource(Resource.Drawable.backbutton1);
            }

            if (SplashScreen.Lang != "eng")
            {
                btnCheck.Text = "بررسی";

            }

            // Intent.Extras must be present; a missing "ans" extra leaves ResultHold null and the
            // game starts from the first question.
            gameID = (string)Intent.Extras.Get("gID");
            ForS = (string)Intent.Extras.Get("txt");
            ResultHold = (string)Intent.Extras.Get("ans");

            // FirstOrDefault returns null when no game has this ID, and the level lookup below
            // would then fail, so the ID must match an entry in SplashScreen.Games.
            thisGame = SplashScreen.Games.FirstOrDefault(a => a.GameID == gameID);
            Action = "miss";
            // Replaces the localized label set above; the Check button first serves as the start
            // button.
            btnCheck.Text = "Start";

            // Resuming: each answered position moves counter past that question. Example: "103"
            // has positions 0 and 1 answered, so counter ends at 2 and the third question loads on
            // Start; "123" gives counter 1. ResultHold needs at least three characters for these
            // Substring calls.
            if (ResultHold != null)
            {
                counter = 0;
                gameData = ResultHold;

                if (gameData.Substring(0, 1) == "1" || gameData.Substring(0, 1) == "0")
                {
                    counter = 1;
                    Action = "miss";
                }

                if (gameData.Substring(1, 1) == "1" || gameData.Substring(1, 1) == "0")
                {
                    counter = 2;
                    Action = "miss";
                }

                // All three answered: counter is not advanced further, and the button goes
                // straight to the finish state so the next tap submits.
                if (gameData.Substring(2, 1) == "1" || gameData.Substring(2, 1) == "0")
                {
                    btnCheck.Visibility = ViewStates.Visible;
                    btnCheck.Text = "Continue";
                    if (SplashScreen.Lang != "eng")
                    {
                        btnCheck.Text = "انحراف";
                    }
                    Action = "انحراف";
                    isGameOver = true;
                }
            }

            // Maps the level to seconds per question: 1 gives 12, 2 gives 14, 3 gives 16, 4 gives
            // 18, and 5 or more gives 20. A level below 1 leaves time at 0, and a non-numeric
            // level makes int.Parse throw.
            int level = int.Parse(thisGame.GameLevel);
            if (level == 1)
            {
                time = 12;
            }
            if (level == 2)
            {
                time = 14;
            }
            if (level == 3)
            {
                time = 16;
            }
            if (level == 4)
            {
                time = 18;
            }
            if (level >= 5)
            {
                time = 20;
            }

            if (SplashScreen.Lang=="eng")
            {
                btnCheck.Typeface = SplashScreen.font;
                txtGramer.Typeface = SplashScreen.font;
            }

            // An empty player, so PlaySuccess and PlayError can always call Release on the current
            // instance before creating a new one.
            player2 = new MediaPlayer();

            btnBack.Click +=(a, b) => { DoBackSpace(); };

            // All rows and word buttons start hidden; LoadQuestions shows only the ones the
            // current sentence needs.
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

            txtTimer.Text = time.ToString();

            btnCheck.Click += (a, b) =>
            {
                // Start or continue: begin the countdown and load the question at counter, then
                // switch to checking so word taps are compared.
                if (Action == "miss")
                {
                    btnBack.Enabled = true;
                    myrel.SetBackgroundColor(Android.Graphics.Color.White);
                    btnCheck.Visibility = ViewStates.Gone;
                    txtTimer.Text = time.ToString();
                    StartTimer();
                    LoadQuestions(counter);
                    Action = "بررسی";
                    return;
                }

                // Finish: the wait popup is shown before the async submit; it is dismissed on
                // failure, and on success the activity is replaced by the games list.
                if (Action == "انحراف")
                {
                    ShowLoading();
                    SaveGame4Data();
                }
            };

            // Each word button appends its word plus a space while the sentence is below its word
            // limit, hides itself (Invisible keeps its place in the row), records its number for
            // undo, then rechecks. Example for a four-word answer with maxLimit 5: "a b c d "
            // splits into five entries, so a fifth tap adds nothing. The other fifteen handlers
            // follow the same pattern.
            btn1.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                            txtSen.Text = txtSen.Text + btn1.Text + " ";
                            btn1.Visibility = ViewStates.Invisible;
                            removedButtons.Add(1);

                }
                CheckAnswer();
            };

            btn2.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn2.Text + " ";
                    btn2.Visibility = ViewStates.Invisible;
                    removedButtons.Add(2);

                }
                CheckAnswer();
            };

            btn3.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    
                    txtSen.Text = txtSen.Text + btn3.Text + " ";
                    btn3.Visibility = ViewStates.Invisible;
                    removedButtons.Add(3);
                }
                CheckAnswer();
            };

            btn4.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn4.Text + " ";
                    btn4.Visibility = ViewStates.Invisible;
                    removedButtons.Add(4);

                }
                CheckAnswer();
            };

            btn5.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn5.Text + " ";
                    btn5.Visibility = ViewStates.Invisible;
                    removedButtons.Add(5);

                }
                CheckAnswer();
            };

            btn6.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn6.Text + " ";
                    btn6.Visibility = ViewStates.Invisible;
                    removedButtons.Add(6);

                }
                CheckAnswer();
            };

            btn7.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn7.Text + " ";
                    btn7.Visibility = ViewStates.Invisible;
                    removedButtons.Add(7);

                }
                CheckAnswer();
            };

            btn8.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn8.Text + " ";
                    btn8.Visibility = ViewStates.Invisible;
                    removedButtons.Add(8);

                }
                CheckAnswer();
            };

            btn9.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn9.Text + " ";
                    btn9.Visibility = ViewStates.Invisible;
                    removedButtons.Add(9);

                }
                CheckAnswer();
            };

            btn10.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn10.Text + " ";
                    btn10.Visibility = ViewStates.Invisible;
                    removedButtons.Add(10);

                }
                CheckAnswer();
            };

            btn11.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn11.Text + " ";
                    btn11.Visibility = ViewStates.Invisible;
                    removedButtons.Add(11);

                }
                CheckAnswer();
            };

            btn12.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn12.Text + " ";
                    btn12.Visibility = ViewStates.Invisible;
                    removedButtons.Add(12);

                }
                CheckAnswer();
            };

            btn13.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn13.Text + " ";
                    btn13.Visibility = ViewStates.Invisible;
                    removedButtons.Add(13);

                }
                CheckAnswer();
            };

            btn14.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {

                    txtSen.Text = txtSen.Text + btn14.Text + " ";
                    btn14.Visibility = ViewStates.Invisible;
                    removedButtons.Add(14);

                }
                CheckAnswer();
            };

            btn15.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn15.Text + " ";
                    btn15.Visibility = ViewStates.Invisible;
                    removedButtons.Add(15);

                }
                CheckAnswer();
            };

            btn16.Click += (a, b) =>
            {
                if (txtSen.Text.Split(' ').Length < maxLimit)
                {
                    txtSen.Text = txtSen.Text + btn16.Text + " ";
                    btn16.Visibility = ViewStates.Invisible;
                    removedButtons.Add(16);

                }
                CheckAnswer();
            };
        }

        /// <summary>
        /// Compares the built sentence with the expected one after every tap, so it only succeeds
        /// once the whole sentence is in the right order. A partial or wrong arrangement changes
        /// nothing, and the player can undo or wait for the timeout.
        /// </summary>
        private void CheckAnswer()
        {
            // Nothing to compare before any word is placed.
            if (txtSen.Text == string.Empty)
            {
                return;
            }

            answer = txtSen.Text;
            // Drops the trailing space that every appended word carries.
            answer = answer.Remove(answer.Length - 1);

            // The checking state is required, so taps made before Start or after a timeout are not
            // compared.
            if (Action != "بررسی" || answer == "")
            {
                return;
            }

            btnCheck.Visibility = ViewStates.Gone;
            btnCheck.Text = "Check";
            // Strips "?" and ". " from the stored answer the same way LoadQuestions and
            // LoadButtons do before splitting it into words, so the joined buttons can equal it;
            // the unstripped sentence is still what is shown after a success.
            string expected = StringAnswers(counter).Replace("?", "");
            expected = expected.Replace(". ", "");

            if (answer == expected)
            {
                StopTimer();
                myrel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#4CAF50"));
                txtSen.Text = StringAnswers(counter);
                // SaveAnswerResult keys on counter, so it must run before counter is advanced.
                SaveAnswerResult(true);
                counter++;
                Action = "miss";
                PlaySuccess();

                // After the last question Action becomes the finish state, so the next Check tap
                // submits instead of loading another question.
                if (counter == MaxQuestion)
                {
                    btnCheck.Text = "Finish";
                    if (SplashScreen.Lang != "eng")
                    {
                        btnCheck.Text = "انحراف";
                    }
                    Action = "انحراف";
                    isGameOver = true;
                }

                // The label becomes Continue in every success case; the Action value, not the
                // label, decides what the next tap does.
                btnCheck.Visibility = ViewStates.Visible;
                btnCheck.Text = "Continue";
            }
            else if (counter == MaxQuestion)
            {
                // Reached only when counter already equals MaxQuestion during checking; it moves
                // the game to the finish state.
                btnCheck.Text = "Finish";
                if (SplashScreen.Lang != "eng")
                {
                    btnCheck.Text = "انحراف";
                }
                Action = "انحراف";
                isGameOver = true;
            }
        }

        /// <summary>
        /// Resets the board for one question: it hides everything, clears the sentence, shows the
        /// prompt for index and the shuffled words for the answer at counter, and sets the word
        /// limit. The only caller passes counter, so prompt and answer come from the same Game4Data
        /// entry.
        /// </summary>
        public void LoadQuestions(int index)
        {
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

            txtSen.Text = "";
            answer = "";
            txtGramer.Text = StringList(index);
            // This count matches the buttons LoadButtons creates, since both split the same
            // stripped sentence on single spaces; a double space would yield an empty word.
            string[] ff = StringAnswers(counter).Replace(". ", "").Replace("?", "").Split(' ');
            wordsCount = ff.Count();
 
            LoadButtons(wordsCount);


            // Set after the buttons so the limit fits this question; see the maxLimit field.
            maxLimit = wordsCount + 1;
            
        }

        /// <summary>
        /// Draws from rr, which FillRandomListA or FillRandomListF must have created first; the
        /// result is in 0 to max-1.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }
        /// <summary>
        /// Builds a random permutation of 0 to max-1 by redrawing any number already taken. Example
        /// with max 3: draws 1, then 1 again (redrawn to 2), then 0 give [1, 2, 0]. With max 0 the
        /// list is empty; the last slot may take several redraws since only one value is left.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            randomnumbersA = new List<int>();
            int nn = 0;
            for (int i = 0; i < max; i++)
            {
                nn = RandNumber(max);
                while (randomnumbersA.Contains(nn))
                {
                    nn = RandNumber(max);
                }

                randomnumbersA.Add(nn);
            }
        }

        /// <summary>
        /// Same shuffle as FillRandomListA, stored in randomnumbersF.
        /// </summary>
        public void FillRandomListF(int max)
        {
            rr = new Random();
            randomnumbersF = new List<int>();
            int nn = 0;
            for (int i = 0; i < max; i++)
            {
                nn = RandNumber(max);
                while (randomnumbersF.Contains(nn))
                {
                    nn = RandNumber(max);
                }

                randomnumbersF.Add(nn);
            }
        }

        public void LoadButtons(int code)
        {
            words = new List<string>();
            FillRandomListA(code);

            string cc = StringAnswers(counter).Replace(". ", "").Replace("?", "");
            string[] sw = cc.Split(' ');
            int c = 0;
            while (c < sw.Count())
            {
                words.Add(sw[c]);
                c++;
            }

            // lin1, lin2, lin3 and lin4 are made visible together with buttons 1, 5, 9 and 13, so
            // each row appears once its first button is needed.
            if (wordsCount > 0)
            {

                btn1.Text = words.ElementAt(randomnumbersA.ElementAt(0));
                btn1.Visibility = ViewStates.Visible;
                lin1.Visibility = ViewStates.Visible;

            }

            if (wordsCount > 1)
            {

                btn2.Text = words.ElementAt(randomnumbersA.ElementAt(1));
                btn2.Visibility = ViewStates.Visible;

            }

            if (wordsCount > 2)
            {

                btn3.Text = words.ElementAt(randomnumbersA.ElementAt(2));
                btn3.Visibility = ViewStates.Visible;

            }

            if (wordsCount > 3)
            {

                btn4.Text = words.ElementAt(randomnumbersA.ElementAt(3));
                btn4.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 4)
            {

                btn5.Text = words.ElementAt(randomnumbersA.ElementAt(4));
                btn5.Visibility = ViewStates.Visible;
                lin2.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 5)
            {

                btn6.Text = words.ElementAt(randomnumbersA.ElementAt(5));
                btn6.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 6)
            {

                btn7.Text = words.ElementAt(randomnumbersA.ElementAt(6));
                btn7.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 7)
            {

                btn8.Text = words.ElementAt(randomnumbersA.ElementAt(7));
                btn8.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 8)
            {

                btn9.Text = words.ElementAt(randomnumbersA.ElementAt(8));
                btn9.Visibility = ViewStates.Visible;
                lin3.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 9)
            {

                btn10.Text = words.ElementAt(randomnumbersA.ElementAt(9));
                btn10.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 10)
            {

                btn11.Text = words.ElementAt(randomnumbersA.ElementAt(10));
                btn11.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 11)
            {

                btn12.Text = words.ElementAt(randomnumbersA.ElementAt(11));
                btn12.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 12)
            {

                btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
                btn13.Visibility = ViewStates.Visible;
                lin4.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 13)
            {

                btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
                btn14.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 14)
            {

                btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
                btn15.Visibility = ViewStates.Visible;

            }
            if (wordsCount > 15)
            {

                btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
                btn16.Visibility = ViewStates.Visible;

            }

        }

        /// <summary>
        /// Prompt text for a question; ElementAt throws if Game4Data has no entry at index.
        /// </summary>
        public string StringList(int index)
        {
            return SplashScreen.Game4Data.ElementAt(index).TextFa;

        }

        /// <summary>
        /// Expected English sentence for a question; callers strip "?" and ". " from it before
        /// comparing or splitting.
        /// </summary>
        public string StringAnswers(int index)
        {

            return SplashScreen.Game4Data.ElementAt(index).TextEn;
           

        }

        /// <summary>
        /// Undoes the last tap: it removes the last word from the sentence and shows the most
        /// recently hidden button again. It relies on the sentence ending with a space, so the
        /// split has one empty entry after the last word.
        /// </summary>
        public void DoBackSpace()
        {
            if (txtSen.Text == "")
            {
                return;
            }

            string wordHolder = txtSen.Text;
            // Example: "a b c " splits into four entries, b becomes 2, and the sentence is rebuilt
            // as "a b ".
            int b = wordHolder.Split(' ').Length;
            b--;
            b--;
            string[] sa = wordHolder.Split(' ');
            string whr = "";
            for (int m = 0; m < b; m++)
            {
                whr = whr + sa[m] + " ";
            }

            txtSen.Text = whr;

            // Pops the last entry of removedButtons, which holds the number of the button that
            // added the removed word.
            int justonemorestep = removedButtons.Count - 1;
            int td = removedButtons.ElementAt(justonemorestep);

            removedButtons.RemoveAt(justonemorestep);

           

            if (td == 1)
            {
                btn1.Visibility = ViewStates.Visible;
            }

            if (td == 2)
            {
                btn2.Visibility = ViewStates.Visible;
            }

            if (td == 3)
            {
                btn3.Visibility = ViewStates.Visible;
            }

            if (td == 4)
            {
                btn4.Visibility = ViewStates.Visible;
            }

            if (td == 5)
            {
                btn5.Visibility = ViewStates.Visible;
            }

            if (td == 6)
            {
                btn6.Visibility = ViewStates.Visible;
            }

            if (td == 7)
            {
                btn7.Visibility = ViewStates.Visible;
            }

            if (td == 8)
            {
                btn8.Visibility = ViewStates.Visible;
            }

            if (td == 9)
            {
                btn9.Visibility = ViewStates.Visible;
            }

            if (td == 10)
            {
                btn10.Visibility = ViewStates.Visible;
            }

            if (td == 11)
            {
                btn11.Visibility = ViewStates.Visible;
            }

            if (td == 12)
            {
                btn12.Visibility = ViewStates.Visible;
            }

            if (td == 13)
            {
                btn13.Visibility = ViewStates.Visible;
            }

            if (td == 14)
            {
                btn14.Visibility = ViewStates.Visible;
            }

            if (td == 15)
            {
                btn15.Visibility = ViewStates.Visible;
            }

            if (td == 16)
            {
                btn16.Visibility = ViewStates.Visible;
            }




        }

        /// <summary>
        /// While the game is unfinished, each pause stores a snapshot so the game can be picked up
        /// later; isResumed then tells OnResume to remove it.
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
        /// Undoes the snapshot stored by the matching OnPause by removing the last entry of
        /// SplashScreen.GamesHold.
        /// </summary>
        protected override void OnResume()
        {
            if (isResumed)
            {
                RemoveLastGameFromFile();
            }
            base.OnResume();

        }
        /// <summary>
        /// Appends one snapshot line to the encrypted saved-games file and to
        /// SplashScreen.GamesHold. The file is decrypted to a plain text file if it exists, the
        /// line is appended, and the plain file is then encrypted back over the original and
        /// deleted.
        /// </summary>
        void SaveGameToFile()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string imageName = Resources.GetString(Resource.String.file16);
            string encryptedPath = System.IO.Path.Combine(folder, imageName);
            string plainPath = System.IO.Path.Combine(folder, "GludeDb.txt");

            if (System.IO.File.Exists(encryptedPath))
                CryptoStuff.Decryption("fire", encryptedPath, plainPath);

            using (System.IO.StreamWriter writer =
                    new System.IO.StreamWriter(plainPath, true))
            {
                // Joins answer and prompt of the first three Game4Data entries plus gameData with
                // "x--x--x". The outer record then joins game ID, a fixed "Q04" tag, this text,
                // seconds left and the game-over flag with "x-x-x". Game4Data must hold at least
                // three entries.
                string questions = SplashScreen.Game4Data.ElementAt(0).TextEn + "x--x--x" + SplashScreen.Game4Data.ElementAt(0).TextFa + "x--x--x" + SplashScreen.Game4Data.ElementAt(1).TextEn + "x--x--x" + SplashScreen.Game4Data.ElementAt(1).TextFa + "x--x--x" + SplashScreen.Game4Data.ElementAt(2).TextEn + "x--x--x" + SplashScreen.Game4Data.ElementAt(2).TextFa + "x--x--x" + gameData;
                writer.WriteLine(gameID + "x-x-xQ04x-x-x" + questions + "x-x-x" + countSeconds + "x-x-x" + isGameOver.ToString());

                // The same line is kept in memory so RemoveLastGameFromFile can rewrite the file
                // without decrypting it.
                SplashScreen.GamesHold.Add(gameID + "x-x-xQ04x-x-x" + questions + "x-x-x" + countSeconds + "x-x-x" + isGameOver.ToString());


            }

            // Uses the same key string and paths as RemoveLastGameFromFile, so both work on one
            // file.
            CryptoStuff.Encryption("fire", plainPath, encryptedPath);
            System.IO.File.Delete(plainPath);
        }
        /// <summary>
        /// Drops the last in-memory snapshot and rewrites the whole file from
        /// SplashScreen.GamesHold, so the file ends up matching the list exactly. GamesHold must
        /// not be empty, or RemoveAt receives -1 and throws.
        /// </summary>
        void RemoveLastGameFromFile()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string imageName = Resources.GetString(Resource.String.file16);
            string encryptedPath = System.IO.Path.Combine(folder, imageName);
            string plainPath = System.IO.Path.Combine(folder, "GludeDb.txt");

            int lastIndex = SplashScreen.GamesHold.Count - 1;
            SplashScreen.GamesHold.RemoveAt(lastIndex);

            System.IO.File.WriteAllLines(plainPath, SplashScreen.GamesHold.ToArray());

            CryptoStuff.Encryption("fire", plainPath, encryptedPath);
            System.IO.File.Delete(plainPath);
        }
        /// <summary>
        /// Plays only when the sound setting is "1"; the previous player is released first so one
        /// instance at a time holds native resources.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.checkingsound2);
                player2.Start();

            }
        }
        /// <summary>
        /// Same as PlaySuccess with the error sound; used when a question times out.
        /// </summary>
        public void PlayError()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.testerror);
                player2.Start();

            }
        }
        /// <summary>
        /// Resets, stops and releases the given player.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            if (mp != null)
            {
                mp.Release();
            }

        }
        /// <summary>
        /// Submits the results: it opens a new hub connection to SplashScreen.GAddress and
        /// registers OnGamesReceived for the server's games-list message before starting, so the
        /// reply has a listener. It then invokes the server method with the session tick, game ID,
        /// gameData and ForS. A failure to connect or to invoke shows a message and dismisses the
        /// wait popup; success is handled only by OnGamesReceived.
        /// </summary>
        public async void SaveGame4Data()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game>>("GrrvNhVJJG", OnGamesReceived);
            try
            {
                // On a start failure the method returns without invoking the server.
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                RunOnUiThread(OnConnectionFailed);
                return;

            }
            try
            {
                await SplashScreen.gameProxy.Invoke("sAsvCsR69", SplashScreen.tick, gameID, gameData, ForS);

            }
            catch
            {
                RunOnUiThread(OnSendFailed);

                
            }
        }



      
        /// <summary>
        /// Shows a modal wait popup in the middle of the screen, using lin1 only to locate the
        /// window; in the shown code it is dismissed only by OnConnectionFailed or OnSendFailed.
        /// </summary>
        void ShowLoading()
        {
            View loadingView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PLogin, null);
            popupLoading = new PopupWindow(loadingView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupLoading.Focusable = true;
            popupLoading.OutsideTouchable = false;
            TextView txtMessage = (TextView)loadingView.FindViewById(Resource.Id.txtMessage);
            if (SplashScreen.Lang == "eng")
            {
                txtMessage.Typeface = SplashScreen.font;
                txtMessage.Text = "Please Wait ...";
            }
            else
            {
                txtMessage.Text = "لطفا منتظر بمانید...";

            }
            popupLoading.ShowAtLocation(lin1, GravityFlags.Center, 0, 0);
        }
        /// <summary>
        /// Starts a fresh one-second countdown from time; each question gets a new Timer, and the
        /// previous one is stopped by a correct answer or by reaching zero.
        /// </summary>
        void StartTimer()
        {
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
            countSeconds = time;
            timer.Enabled = true;
        }

        void StopTimer()
        {
            timer.Stop();

        }
        /// <summary>
        /// Runs on a thread-pool thread, so the label update and TimeOver are posted to the UI
        /// thread. Example: with time 12, the twelfth tick brings countSeconds to 0, stops the
        /// timer and ends the question.
        /// </summary>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            countSeconds--;

            RunOnUiThread(UpdateTimerText);

            if (countSeconds == 0)
            {
                timer.Stop();
                RunOnUiThread(TimeOver);
            }
        }

        /// <summary>
        /// Brings the Continue button back after one second; TimeOver does not await it, so the
        /// rest of TimeOver runs first.
        /// </summary>
        public async Task ShowContinueLater()
        {
            await Task.Delay(1000);
            btnCheck.Text = "Continue";
            btnCheck.Visibility = ViewStates.Visible;
        }
        /// <summary>
        /// Ends a question unanswered: it locks undo, hides the word rows, shows the correct
        /// sentence, and records a wrong answer for the current question before advancing counter.
        /// </summary>
        void TimeOver()
        {
            btnBack.Enabled = false;

            lin1.Visibility = ViewStates.Gone;
            lin2.Visibility = ViewStates.Gone;
            lin3.Visibility = ViewStates.Gone;
            lin4.Visibility = ViewStates.Gone;
            txtSen.Text = StringAnswers(counter);
            SaveAnswerResult(false);
            PlayError();
            myrel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#607D8B"));
            counter++;
            ShowContinueLater();
            if (SplashScreen.Lang == "eng")
            {
                Toast.MakeText(this, "Time Over. this lesson has been completed...", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, "زمان این تمرین به پایان رسید.", ToastLength.Short).Show();
            }
            // counter has already advanced, so counter == MaxQuestion means the last question just
            // ended and the next Check tap submits instead of starting another question.
            Action = "miss";
            if (counter == MaxQuestion)
            {
                Action = "انحراف";
            }
        }
        void UpdateTimerText()
        {
            txtTimer.Text = countSeconds.ToString();
        }
        /// <summary>
        /// Writes the result for question counter into gameData: the first answer sets the whole
        /// string to "123" or "023", and later answers replace the placeholder digit of their
        /// position. Example: "023", then a right second answer gives "013", then a wrong third
        /// gives "010". For counter above 2 nothing changes.
        /// </summary>
        private void SaveAnswerResult(bool a)
        {
            if (counter == 0)
            {
                if (a == true)
                {
                    gameData = "123";
                }
                else
                {
                    gameData = "023";
                }
                return;
            }

            if (counter == 1)
            {
                if (a == true)
                {
                    gameData = gameData.Replace('2', '1');
                }
                else
                {
                    gameData = gameData.Replace('2', '0');
                }
                return;
            }

            if (counter == 2)
            {
                if (a == true)
                {
                    gameData = gameData.Replace('3', '1');
                }
                else
                {
                    gameData = gameData.Replace('3', '0');
                }
            }
        }
        /// <summary>
        /// Receives the updated games list from the server, stores it, and opens the list on the UI
        /// thread; this is the success path of SaveGame4Data.
        /// </summary>
        void OnGamesReceived(List<Game> games)
        {
            SplashScreen.Games = games;
            RunOnUiThread(OpenGamesList);
        }
        /// <summary>
        /// Both failure handlers close the wait popup that ShowLoading opened before the submit.
        /// </summary>
        void OnConnectionFailed()
        {
            Toast.MakeText(this, "Session Expired", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }
        void OnSendFailed()
        {
            Toast.MakeText(this, "Session Expired", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }
        /// <summary>
        /// isGameDone is set first so the OnPause triggered by leaving does not store a snapshot of
        /// a finished game. The games list is then reopened with this game's ID and the activity
        /// finishes.
        /// </summary>
        void OpenGamesList()
        {
            isGameDone = true;
            Intent gamesListIntent = new Intent(this, typeof(GamesList));
            gamesListIntent.PutExtra("mode", "reOpen");

            gamesListIntent.PutExtra("gID", gameID);
            StartActivity(gamesListIntent);
            Finish();
        }
        /// <summary>
        /// Back does nothing until the game reaches the finish state; then it releases the sound
        /// player and submits results like the Check button. base.OnBackPressed is never called, so
        /// Back never closes the activity directly.
        /// </summary>
        public override void OnBackPressed()
        {
            if (Action != "انحراف")
            {
                return;
            }

            if (player2 != null)
            {
                player2.Release();
            }

            ShowLoading();
            SaveGame4Data();
        }

        /// <summary>
        /// Disposes the activity's managed wrapper after the base teardown and forces a garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            System.GC.Collect();
        }
    }
}
