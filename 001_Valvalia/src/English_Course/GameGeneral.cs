/*
 * Runs a three-question multiple-choice round. A button press starts a ten-second countdown and
 * shows the current question with its four options shuffled; tapping an option, or running out of
 * time, scores it, colors the options and advances the shared counter. Questions come from
 * SplashScreen.Game2Data indexed by counter, and UpdateGameData writes each result into the
 * three-character gameData string. The Action string drives the start button: "waiting" loads the
 * next question, "Stop" means a question is open for an answer, and "Start" means the round is
 * over and the button sends gameData to a SignalR hub, whose pushed game list closes this screen.
 * On pause an encrypted local record of the round is appended, and on resume the last held record
 * is removed again.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;

namespace English_Course
{
    [Activity(Label = "تمرین گرامر", Theme = ("@android:style/Theme.Light.NoTitleBar.Fullscreen"), ScreenOrientation = ScreenOrientation.Portrait)]
    public class GameGeneral : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Shared player for feedback sounds; PlaySuccess and PlayError release it and replace it
        /// with a new player for each sound.
        /// </summary>
        private MediaPlayer player2;
        private Button btnStart;
        private TextView txtGramer;
        private TextView text1, text2, text3, text4;
        private TextView txtTimer;
        private LinearLayout rel1, rel2, rel3, rel4, lin1, lin2;
        /// <summary>
        /// Text of the tapped option. LoadQuestions resets it to empty, which CheckAnswer treats as
        /// no answer, and OnTimeUp sets it to "null".
        /// </summary>
        private string answer;
        private string[][] dbl1;
        /// <summary>
        /// State string read by the start button, CheckAnswer and OnBackPressed: "waiting", "Stop"
        /// or "Start".
        /// </summary>
        private string Action;
        private string level;
        /// <summary>
        /// Number of questions per round; CheckAnswer ends the round when counter reaches it.
        /// </summary>
        private int MaxQuestion = 3;
        private string gameID;
        /// <summary>
        /// Per-question results, one character each: '1' for correct, '0' for wrong. UpdateGameData
        /// builds it from the template "123", where '2' and '3' mark questions still open.
        /// </summary>
        private string gameData = "XXX";
        /// <summary>
        /// Results string passed in under "ans" when a round is reopened; its characters decide
        /// where counter resumes.
        /// </summary>
        private string ResultHold;
        private string ForS;
        private Game thisGame;
        private OnCheckedChangeListener kk;
        /// <summary>
        /// isGameDone is set only when leaving for GamesList, and it stops OnPause from saving;
        /// isGameOver is written into the saved record.
        /// </summary>
        private bool isGameDone, isGameOver;
        /// <summary>
        /// Index of the current question in Game2Data, from 0 up to MaxQuestion.
        /// </summary>
        private int counter = 0;
        private Random rr;
        private List<int> randomnumbersA;
        /// <summary>
        /// Set by OnPause after saving, so the following OnResume knows a record was appended.
        /// </summary>
        private bool isResumed = false;
        string lastchar;
        private PopupWindow popupLoading;
        private System.Timers.Timer timer = null;
        /// <summary>
        /// Seconds left in the countdown. StartTimer sets it to 10, and it is also written into the
        /// pause record.
        /// </summary>
        private int countSeconds = 0;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);


            SetContentView(Resource.Layout.GameGeneral);

            var scrollLoaded = FindViewById<ScrollView>(Resource.Id.scrollLoaded);

            btnStart = FindViewById<Button>(Resource.Id.btnStart);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            text1 = FindViewById<TextView>(Resource.Id.txtText1);
            text2 = FindViewById<TextView>(Resource.Id.txtText2);
            text3 = FindViewById<TextView>(Resource.Id.txtText3);
            text4 = FindViewById<TextView>(Resource.Id.txtText4);
            txtTimer = (TextView)FindViewById(Resource.Id.txtTimer);
            rel1 = FindViewById<LinearLayout>(Resource.Id.rel1);
            rel2 = FindViewById<LinearLayout>(Resource.Id.rel2);
            rel3 = FindViewById<LinearLayout>(Resource.Id.rel3);
            rel4 = FindViewById<LinearLayout>(Resource.Id.rel4);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);

            // The extras carry the game id, a value under "txt" that is forwarded to the hub as
            // ForS, and an optional earlier results string.
            gameID = (string)Intent.Extras.Get("gID");
            ForS = (string)Intent.Extras.Get("txt");
            ResultHold = (string)Intent.Extras.Get("ans");
            thisGame = SplashScreen.Games.FirstOrDefault(IsCurrentGame);

            Action = "waiting";

            if (SplashScreen.Lang == "en")
            {
                btnStart.Typeface = SplashScreen.font;
                txtGramer.Typeface = SplashScreen.font;
                text1.Typeface = SplashScreen.font;
                text2.Typeface = SplashScreen.font;
                text3.Typeface = SplashScreen.font;
                text4.Typeface = SplashScreen.font;
            }

            // Resumes a partly played round: each position of the saved results holding '1' or '0'
            // counts as answered. For example "103" sets counter to 2, so the next press shows the
            // third question, while "110" marks all three answered, so the button goes straight to
            // the online save. Substring needs at least three characters here.
            if (ResultHold != null)
            {
                counter = 0;
                gameData = ResultHold;
                if (gameData.Substring(0, 1) == "1" || gameData.Substring(0, 1) == "0")
                {
                    counter = 1;
                    Action = "waiting";
                }
                if (gameData.Substring(1, 1) == "1" || gameData.Substring(1, 1) == "0")
                {
                    counter = 2;
                    Action = "waiting";
                }
                if (gameData.Substring(2, 1) == "1" || gameData.Substring(2, 1) == "0")
                {
                    btnStart.Visibility = ViewStates.Visible;
                    btnStart.Text = "پخش سوال";
                    if (SplashScreen.Lang != "en")
                    {
                        btnStart.Text = "play sound";
                    }
                    Action = "Start";
                    isGameOver = true;
                }
            }

            if (SplashScreen.MyTheme == "1")
            {
                scrollLoaded.SetBackgroundResource(Resource.Drawable.SmallBg); ;
            }
            else if(SplashScreen.MyTheme=="2")
            {
                scrollLoaded.SetBackgroundResource(Resource.Drawable.SmallBg2); ;
            }

            if (SplashScreen.Lang != "en")
            {
                btnStart.Text = "پخش سوال";
            }

            player2 = new MediaPlayer();

            // The same button plays two roles chosen by Action. In "waiting" it starts the
            // countdown, shows the question at counter, resets all four option backgrounds from
            // the previous green or red, and switches to "Stop" so taps are accepted. In "Start"
            // it shows the saving popup and sends gameData to the hub.
            btnStart.Click += delegate
             {

                 if (Action == "waiting")
                 {
                     txtTimer.Text = "";
                     StartTimer();
                     LoadQuestions();
                     btnStart.Visibility = ViewStates.Gone;
                     rel1.SetBackgroundResource(Resource.Drawable.ButtonFile);
                     rel2.SetBackgroundResource(Resource.Drawable.ButtonFile);
                     rel3.SetBackgroundResource(Resource.Drawable.ButtonFile);
                     rel4.SetBackgroundResource(Resource.Drawable.ButtonFile);
                     Action = "Stop";
                 }
                 else if (Action == "Start")
                 {
                     ShowSavingPopup();
                     SaveGame2Data();
                 }
             };

            // Each option box gets two fifths of SplashScreen.linWidth; integer division runs
            // first, so a width of 1000 gives 1000/5*2 = 400.
            rel1.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel2.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel3.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel4.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;

            // Each option passes its own text, so scoring and coloring compare strings rather than
            // positions.
            text1.Click += delegate
            {
                answer = text1.Text;
                CheckAnswer();
            };
            text2.Click += delegate
            {
                answer = text2.Text;
                CheckAnswer();
            };
            text3.Click += delegate { answer = text3.Text; CheckAnswer(); };
            text4.Click += delegate { answer = text4.Text; CheckAnswer(); };
        }
        /// <summary>
        /// Scores the question at counter. It stops the countdown first, then returns without
        /// effect unless a question is open (Action "Stop") and an answer is set, so a tap before
        /// starting or after scoring does nothing. A match turns the chosen box green; a miss turns
        /// it red and the correct box green. In both cases the result goes into gameData before
        /// counter moves on, because UpdateGameData picks the character by counter.
        /// </summary>
        private void CheckAnswer()
        {
            StopTimer();

            if (Action != "Stop" || answer == "")
            {
                return;
            }

            btnStart.Visibility = ViewStates.Visible;

            // Exact string comparison with the stored answer of the current question.
            if (answer == StringAnswers(counter))
            {
                txtGramer.Text = StringFull(counter);
                Action = "waiting";
                btnStart.Text = "ادامه";
                if (SplashScreen.Lang != "en")
                {
                    btnStart.Text = "continue";
                }
                PlaySuccess();
                UpdateGameData(true);

                if (text1.Text == answer)
                {
                    rel1.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text2.Text == answer)
                {
                    rel2.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text3.Text == answer)
                {
                    rel3.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text4.Text == answer)
                {
                    rel4.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                // After the last question counter equals MaxQuestion, and the button switches to
                // sending the results.
                counter++;

                if (counter == MaxQuestion)
                {
                    btnStart.Text = "پخش سوال";
                    if (SplashScreen.Lang != "en")
                    {
                        btnStart.Text = "play sound";
                    }
                    Action = "Start";
                    isGameOver = true;
                }
            }
            else
            {
                // Wrong answers, including a timeout where answer is "null", record a failure and
                // then highlight whichever option matches the stored answer.
                txtGramer.Text = StringFull(counter);
                PlayError();
                UpdateGameData(false);
                Action = "waiting";

                if (text1.Text == answer)
                {
                    rel1.SetBackgroundResource(Resource.Drawable.ButtonRed);
                }
                if (text2.Text == answer)
                {
                    rel2.SetBackgroundResource(Resource.Drawable.ButtonRed);
                }
                if (text3.Text == answer)
                {
                    rel3.SetBackgroundResource(Resource.Drawable.ButtonRed);
                }
                if (text4.Text == answer)
                {
                    rel4.SetBackgroundResource(Resource.Drawable.ButtonRed);
                }

                if (text1.Text == StringAnswers(counter))
                {
                    rel1.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text2.Text == StringAnswers(counter))
                {
                    rel2.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text3.Text == StringAnswers(counter))
                {
                    rel3.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                if (text4.Text == StringAnswers(counter))
                {
                    rel4.SetBackgroundResource(Resource.Drawable.ButtonGreen);
                }
                counter++;

                btnStart.Text = "ادامه";
                if (SplashScreen.Lang != "en")
                {
                    btnStart.Text = "continue";
                }

                if (counter == MaxQuestion)
                {
                    btnStart.Text = "پخش سوال";
                    if (SplashScreen.Lang != "en")
                    {
                        btnStart.Text = "play sound";
                    }
                    Action = "Start";
                    isGameOver = true;
                }
            }
        }

        /// <summary>
        /// Clears the previous answer and shows the question and shuffled options for counter;
        /// ElementAt throws if counter is past the end of Game2Data.
        /// </summary>
        public void LoadQuestions()
        {
            answer = "";
            txtGramer.Text = StringFull(counter);
            FilltextButtons(counter);
        }
        /// <summary>
        /// Draws from rr, so FillRandomListA must create it first; the result lies in 0 to max-1.
        /// </summary>
        public int RandNumber(int max)
        {


            return rr.Next(max);


        }
        /// <summary>
        /// Builds a random permutation of 0 to max-1 by drawing repeatedly and skipping values
        /// already taken. For max 4 the list might come out as 2, 0, 3, 1; a max of zero gives an
        /// empty list.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            int number = 0;
            randomnumbersA = new List<int>();

            while (number < max)
            {
                int num = RandNumber(max);

                if (randomnumbersA.Contains(num) == false)
                {
                    randomnumbersA.Add(num);
                    number++;
                }
            }
        }



        /// <summary>
        /// Question text stored at the given index of Game2Data.
        /// </summary>
        public string StringFull(int index)
        {
            return SplashScreen.Game2Data.ElementAt(index).Question;
        }
        public string StringAnswers(int index)
        {
            return SplashScreen.Game2Data.ElementAt(index).Answer;
        }



        /// <summary>
        /// Shuffles the four option texts so that screen position k shows money[randomnumbersA[k]].
        /// With the permutation 2, 0, 3, 1, text1 shows Text3, text2 shows Text1, text3 shows Text4
        /// and text4 shows Text2.
        /// </summary>
        public void FilltextButtons(int index)
        {
            FillRandomListA(4);

            string[] money = new string[4];
            money[0] = SplashScreen.Game2Data.ElementAt(index).Text1;
            money[1] = SplashScreen.Game2Data.ElementAt(index).Text2;
            money[2] = SplashScreen.Game2Data.ElementAt(index).Text3;
            money[3] = SplashScreen.Game2Data.ElementAt(index).Text4;

            text1.Text = money[randomnumbersA.ElementAt(0)];
            text2.Text = money[randomnumbersA.ElementAt(1)];
            text3.Text = money[randomnumbersA.ElementAt(2)];
            text4.Text = money[randomnumbersA.ElementAt(3)];
        }



        /// <summary>
        /// Records one result in gameData, chosen by counter before it is incremented. The first
        /// question starts a fresh string, "123" or "023", discarding any earlier value; later
        /// questions replace their placeholder digit. For example right, wrong, right gives "123",
        /// then "103", then "101". When a round resumes at counter 1 or 2, the string taken from
        /// ResultHold is updated in place.
        /// </summary>
        private void UpdateGameData(bool isCorrect)
        {
            if (counter == 0)
            {
                if (isCorrect)
                {
                    gameData = "123";
                }
                else
                {
                    gameData = "023";
                }
            }
            else if (counter == 1)
            {
                if (isCorrect)
                {
                    gameData = gameData.Replace('2', '1');
                }
                else
                {
                    gameData = gameData.Replace('2', '0');
                }
            }
            else if (counter == 2)
            {
                if (isCorrect)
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
        /// Plays only when SplashScreen.Sound is "1", releasing the previous player before creating
        /// a new one.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.Money);
                player2.Start();
            }
        }
        public void PlayError()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.Error);
                player2.Start();
            }
        }

        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }

        /// <summary>
        /// Unless the activity is leaving for GamesList, appends the current round to the encrypted
        /// local file and to GamesHold, and flags OnResume to take it back out.
        /// </summary>
        protected override void OnPause()
        {
            if (!isGameDone)
            {
                SaveGameData();

                isResumed = true;
            }
            base.OnPause();
        }

        /// <summary>
        /// Removes the record added by the matching OnPause when the activity comes back.
        /// </summary>
        protected override void OnResume()
        {
            if (isResumed)
            {
                LoadGameData();
            }
            base.OnResume();
        }
        /// <summary>
        /// Decrypts the existing store, when present, into a plain temporary file, appends one
        /// line, encrypts it back over the store and deletes the temporary file. The line holds the
        /// game id, the tag "Q02", then the three questions, each with four options and its answer,
        /// then gameData, all joined by "x--x--x", followed by countSeconds and isGameOver, with
        /// "x-x-x" between the outer fields. The same line is added to SplashScreen.GamesHold so
        /// LoadGameData can remove it.
        /// </summary>
        private void SaveGameData()
        {
            string path1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = Resources.GetString(Resource.String.file16);
            string sFilepath = Path.Combine(path1, filename);
            string fr = Path.Combine(path1, "GludeDb.txt");

            if (File.Exists(sFilepath))
                CryptoStuff.Decryption("fire", sFilepath, fr);

            using (StreamWriter outputFile = new StreamWriter(fr, true))
            {
                string g = SplashScreen.Game2Data.ElementAt(0).Question + "x--x--x" + SplashScreen.Game2Data.ElementAt(0).Text1 + "x--x--x" +
                    SplashScreen.Game2Data.ElementAt(0).Text2 + "x--x--x" + SplashScreen.Game2Data.ElementAt(0).Text3 + "x--x--x" + SplashScreen.Game2Data.ElementAt(0).Text4 + "x--x--x" + SplashScreen.Game2Data.ElementAt(0).Answer + "x--x--x"
                    + SplashScreen.Game2Data.ElementAt(1).Question + "x--x--x" + SplashScreen.Game2Data.ElementAt(1).Text1 + "x--x--x" +
                    SplashScreen.Game2Data.ElementAt(1).Text2 + "x--x--x" + SplashScreen.Game2Data.ElementAt(1).Text3 + "x--x--x" + SplashScreen.Game2Data.ElementAt(1).Text4 + "x--x--x" + SplashScreen.Game2Data.ElementAt(1).Answer + "x--x--x" +
                     SplashScreen.Game2Data.ElementAt(2).Question + "x--x--x" + SplashScreen.Game2Data.ElementAt(2).Text1 + "x--x--x" +
                    SplashScreen.Game2Data.ElementAt(2).Text2 + "x--x--x" + SplashScreen.Game2Data.ElementAt(2).Text3 + "x--x--x" + SplashScreen.Game2Data.ElementAt(2).Text4 + "x--x--x" + SplashScreen.Game2Data.ElementAt(2).Answer + "x--x--x" + gameData;
                outputFile.WriteLine(gameID + "x-x-xQ02x-x-x" + g + "x-x-x" + countSeconds + "x-x-x" + isGameOver.ToString());
                SplashScreen.GamesHold.Add(gameID + "x-x-xQ02x-x-x" + g + "x-x-x" + countSeconds + "x-x-x" + isGameOver.ToString());
            }

            CryptoStuff.Encryption("fire", fr, sFilepath);
            File.Delete(fr);
        }
        /// <summary>
        /// Removes the last entry of GamesHold, which SaveGameData appends to, and rewrites the
        /// whole encrypted store from the remaining lines through the same temporary file. An empty
        /// GamesHold makes RemoveAt throw.
        /// </summary>
        private void LoadGameData()
        {
            string path1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filename = Resources.GetString(Resource.String.file16);
            string sFilepath = Path.Combine(path1, filename);
            string fr = Path.Combine(path1, "GludeDb.txt");

            int i = SplashScreen.GamesHold.Count - 1;
            SplashScreen.GamesHold.RemoveAt(i);
            File.WriteAllLines(fr, SplashScreen.GamesHold.ToArray());
            CryptoStuff.Encryption("fire", fr, sFilepath);
            File.Delete(fr);
        }

        /// <summary>
        /// Back never calls the base method, so it does not close the activity itself. Only when
        /// Action is "Start" does it release the player and begin the online save, whose reply
        /// closes the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (player2 != null)
            {
                if (Action == "Start")
                {
                    player2.Release();
                }
            }
            if (Action == "Start")
            {
                ShowSavingPopup();
                SaveGame2Data();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            System.GC.Collect();
        }
        /// <summary>
        /// Drops the last num characters and stores the original's final character in lastchar;
        /// "hello" with 2 gives "hel" and lastchar "o". Null or empty input gives an empty string.
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            if (!String.IsNullOrEmpty(s))
            {
                int index = s.Length - num;
                lastchar = s[s.Length - 1].ToString();
                return s.Remove(index);
            }
            return string.Empty;
        }
        /// <summary>
        /// Same cut as RemoveLastChar, without touching lastchar.
        /// </summary>
        public string RemoveLastChar2(string s, int num)
        {
            int index = 0;
            if (String.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            index = s.Length - num;


            return s.Remove(index);
        }
        /// <summary>
        /// Opens a new hub connection stored on SplashScreen and registers the handler for the
        /// server's updated game list before the connection starts. It then invokes the hub with
        /// SplashScreen.tick, the game id, gameData and ForS. Either failure shows a toast and
        /// closes the popup on the UI thread. Success closes nothing here; the screen changes only
        /// when the list arrives through OnGamesUpdated.
        /// </summary>
        public async void SaveGame2Data()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game>>("recieveupdatedataandavailable", games => OnGamesUpdated(games));
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                RunOnUiThread(() => OnConnectError());
                return;
            }
            try
            {

                await SplashScreen.gameProxy.Invoke("GetGameAddToHonar", SplashScreen.tick, gameID, gameData, ForS);


            }
            catch
            {
                RunOnUiThread(() => OnSaveError());
            }
        }
        /// <summary>
        /// Full-width modal popup centered over lin1, kept in popupLoading so the error handlers
        /// can dismiss it.
        /// </summary>
        private void ShowSavingPopup()
        {
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View popupView = layoutInflater.Inflate(Resource.Layout.popuploading, null);
            popupLoading = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupLoading.Focusable = true;
            popupLoading.OutsideTouchable = false;
            TextView loadingText = (TextView)popupView.FindViewById(Resource.Id.titleText);
            if (SplashScreen.Lang == "en")
            {
                loadingText.Typeface = SplashScreen.font;
                loadingText.Text = "...در حال ذخیره سازی اینترنتی";
            }
            else
            {
                loadingText.Text = "Saving online...";
            }

            popupLoading.ShowAtLocation(lin1, GravityFlags.Center, 0, 0);
        }
        /// <summary>
        /// Ticks once per second counting down from ten. A new Timer is created for each question,
        /// and because Elapsed fires off the UI thread, OnTimedEvent routes view changes through
        /// RunOnUiThread.
        /// </summary>
        private void StartTimer()
        {
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += OnTimedEvent;
            countSeconds = 10;
            timer.Enabled = true;
        }
        private void StopTimer()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// At zero the timer stops and OnTimeUp scores the question as unanswered.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            countSeconds--;

            RunOnUiThread(() => UpdateTimerText());

            if (countSeconds == 0)
            {
                timer.Stop();
                RunOnUiThread(() => OnTimeUp());
            }
        }
        /// <summary>
        /// Predicate that picks the current game from SplashScreen.Games by its id.
        /// </summary>
        private bool IsCurrentGame(Game game)
        {
            return game.GameID == gameID;
        }

        /// <summary>
        /// Called from the hub when the server pushes the list; it replaces the shared list, then
        /// switches screens on the UI thread.
        /// </summary>
        private void OnGamesUpdated(List<Game> games)
        {
            SplashScreen.Games = games;
            RunOnUiThread(() => OpenGamesList());
        }
        /// <summary>
        /// Sets isGameDone first, so the OnPause caused by leaving writes no local record. It then
        /// opens GamesList with the mode extra and this game id, and finishes.
        /// </summary>
        private void OpenGamesList()
        {
            isGameDone = true;
            var myIntent3 = new Intent(this, typeof(GamesList));
            myIntent3.PutExtra("mode", "مرور");
            myIntent3.PutExtra("gID", gameID);
            StartActivity(myIntent3);
            Finish();
        }
        private void OnConnectError()
        {
            Toast.MakeText(this, "خطا در برقراری ارتباط با سرور", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }
        private void OnSaveError()
        {
            Toast.MakeText(this, "خطا در برقراری ارتباط با سرور", ToastLength.Short).Show();
            popupLoading.Dismiss();
        }

        private void UpdateTimerText()
        {
            txtTimer.Text = countSeconds.ToString();
        }
        /// <summary>
        /// Sets answer to the text "null". That matches no option unless an option's text is
        /// exactly "null", so CheckAnswer takes the wrong branch, shows the correct option and
        /// records the question as failed.
        /// </summary>
        private void OnTimeUp()
        {
            if (SplashScreen.Lang == "en")
            {
                Toast.MakeText(this, "Time End", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, "زمان شما به پایان رسیده است", ToastLength.Short).Show();
            }

            answer = "null";
            CheckAnswer();
        }

    }
}
