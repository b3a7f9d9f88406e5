/*
 * Runs a timed listening and exam game in a portrait, full-screen Activity. OnCreate binds the
 * views, reads the game id, text and hold time from the Intent, starts LoadBoxes on a worker
 * thread and creates a TextToSpeech with this Activity as its init listener. The Start button is
 * shared by three flows: saving game data, stepping the exam through DoExam, or showing a dialog
 * whose OK button calls StartExam_Click. LoadMyText feeds SplashScreen.Game3Data into LoadExam,
 * which splits it into sentences and sizes the counter and progress bar. The MyBox files are read
 * by LoadMyBox1/2, which also set the paths that CreateMyBox1/2 append to, so a load must run
 * before its matching create.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Media;
using Android.Text.Style;
using Android.Text;
using Java.Util;
using Android.Views;
using Android.Text.Method;
using Android.Graphics;
using System.IO;
using Android.Speech.Tts;
using Android.Preferences;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Animation;
using System.Threading;
using System.Net.NetworkInformation;
using Android.Net;
using Newtonsoft.Json;

namespace English_Course
{
    [Activity(Label = "GameListen", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        ObjectAnimator animator;
        int anim;
        TextToSpeech textToSpeech;
        MediaPlayer player;
        TextView txt;
        ScrollView sv;
        RelativeLayout myrel;
        LinearLayout LoadingLayout;
        TextView txtCounter, txtTimer;
        string[][] mydic;
        string[] Texts;
        List<string> myBoxKnow = new List<string>();
        List<string> myBoxDontKnow = new List<string>();
        /// <summary>
        /// Holds each whole line of myBoxDontKnow.txt, while myBoxDontKnow keeps only the part
        /// before the first '/'.
        /// </summary>
        List<string> myBoxDontKnowFull = new List<string>();
        List<string> myBoxNewWords = new List<string>();
        Translate TrClass;
        /// <summary>
        /// ProgressSeek is the progress step per sentence on a 10000-unit bar, set in LoadExam.
        /// </summary>
        int ProgressSeek, Counter, maxSen; string str; int icounter;
        bool isscroll; bool isplaying1; bool isplaying2;
        string backColor = "#FF80DEEA"; bool selectedVoice; string codeID, StoryName;
        ProgressBar pBar; int space;
        bool IsTTSsupport;
        string Mode;
        bool isMyStoryType= false;
        string level;
        string[][] EnglishDic;
        string[][] FarsiDic;
        int Selection;
        string gameID;
        bool gameStart=false;
        string gameData; string ForS;
        int ExamCount; bool isExam = false;
        Button btnStart;
        string Action;
        string HoldTime;
        Boolean isQueDone;
        SpannableString strch;
        LinearLayout linroot;
        string subcodeID;
        /// <summary>
        /// Temp is a one-slot scratch array that LoadMyBox2 reuses for every line it splits.
        /// </summary>
        string localPath1;string[][] Temp = new string[1][];
        string localPath2;
        string[] wordsExam; int wordExamCounter = 0;
        SpannableString ssExam;string[] words2;
        SpannableString ss, ssLight;
        int examCounter,examNumber;
        System.Random rr;
        List<int> randomnumbersQ;
        ProgressDialog progress;
        AlertDialog.Builder Alert;
        PopupWindow popupWindow,popupGame,popupLoading,popupNewGame; LayoutInflater layoutInflater;View popupView;
        bool knowblue;
        /// <summary>
        /// Sized in LoadExam to hold one entry per exam sentence.
        /// </summary>
        int[] AnsweredIndexes;
        int Answer; float countSeconds; decimal decimalValue;System.Timers.Timer timer; TimeSpan ts;
        List<string> QWords;
        List<string> RealWords;
        IList<string> MeanList;
        List<int> randomnumbers2, randomnumbersQ2;
        Boolean isGameDone=false;
        bool isResumed = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.GameListen);
            txt = FindViewById<TextView>(Resource.Id.textView1);
            sv = FindViewById<ScrollView>(Resource.Id.scrollView1);
            myrel = FindViewById<RelativeLayout>(Resource.Id.gamelisterlayout);
            LoadingLayout = FindViewById<LinearLayout>(Resource.Id.loadinglayout);
            txtCounter = (TextView)FindViewById(Resource.Id.counterlayout);
            txtTimer = (TextView)FindViewById(Resource.Id.timerlayout);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressbargame3);
            btnStart = FindViewById<Button>(Resource.Id.btnStartt);
            linroot = FindViewById<LinearLayout>(Resource.Id.root);
            // The root background follows the theme chosen in SplashScreen, with any value other
            // than "Dark" getting the light drawable.
            if (SplashScreen.MyTheme=="Dark")
            {
                linroot.SetBackgroundResource(Resource.Drawable.cb);
            }
            else
            {
                linroot.SetBackgroundResource(Resource.Drawable.cl);
            }
            gameID = (string)Intent.Extras.Get("gID");
            ForS = (string)Intent.Extras.Get("txt");
            HoldTime = (string)Intent.Extras.Get("at");
            // The "at" extra is a count of minutes. When it is present, the finished flag is read
            // too. For example, "1.5" is rounded to 1.50 and becomes a TimeSpan of 1 minute 30
            // seconds, formatted with the pattern from StringTable.
            if (HoldTime != null)
            {
                countSeconds = float.Parse(HoldTime);
                decimalValue = Math.Round((decimal)countSeconds, 2);
                ts = TimeSpan.FromMinutes(decimal.ToDouble(decimalValue));
                txtTimer.Text = ts.ToString(StringTable.Get(4296));
                isQueDone = (Boolean)Intent.Extras.Get("isOver");
                if (isQueDone)
                {
                    btnStart.Text = "Exam";
                    isExam = false;
                }
            }
            player = new MediaPlayer();
            txt.Text = ""; txt.SetTextIsSelectable(false);
            TrClass = new Translate(false);
            // Box loading runs off the UI thread, so code that reads the box lists must not assume
            // they are filled yet.
            new Thread(LoadBoxes).Start();
            txt.SetOnTouchListener(new MyTouchListener(this));
            // If the TextToSpeech constructor throws, the game carries on and IsTTSsupport is
            // false. The pitch and rate are set only when the constructor succeeds.
            try
            {
                textToSpeech = new TextToSpeech(this, this);
                textToSpeech.SetPitch(0.8f);
                textToSpeech.SetSpeechRate(0.8f);
            }
            catch
            {
                IsTTSsupport = false;
            }

            btnStart.Visibility = ViewStates.Gone;
            btnStart.Text = "شروع";
            btnStart.Click += OnStartClick;
            if (SplashScreen.Lang=="English") { btnStart.Typeface = SplashScreen.font;btnStart.Text = "Start!"; }
            // This shows the default counters at this point. LoadExam later writes "0/" plus the
            // real sentence count.
            txtCounter.Text = Counter.ToString() + "/" + ExamCount.ToString();
            Mode = "MyGame";
        }

        /// <summary>
        /// Chooses one of three actions in order. A finished question round that is not yet in exam
        /// mode saves the current timer text as gameData. Exam mode moves on to the exam question
        /// examNumber. Any other case hides the button and shows the intro dialog.
        /// </summary>
        void OnStartClick(object sender, EventArgs e)
        {
            if (isQueDone && !isExam)
            {
                gameData = txtTimer.Text;
                ShowLoading();
                SaveGame3Data();
            }
            else
            {
                if (isExam)
                {
                    DoExam(examNumber);
                }
                else
                {
                    btnStart.Visibility = ViewStates.Gone;
                    ShowImportantDialog();
                }
            }
        }

        private void ShowImportantDialog()
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            if (SplashScreen.Lang == "English")
            {
                builder.SetTitle("Most Important Thing");
                builder.SetMessage(@"The most important thing in learning English is to learn from something you like.If you find the game boring, it means that you're wasting your money and your time.");
                // Not cancelable, so the only way out is the button, which always calls
                // StartExam_Click.
                builder.SetCancelable(false);
                builder.SetPositiveButton("OK", new EventHandler<DialogClickEventArgs>(StartExam_Click));
            }
            else
            {
                builder.SetTitle("مهمترین چیز");
                builder.SetMessage("مهمترین چیز در یادگیری زبان انگلیسی این است که از چیزی که دوست داریددرسهای یادگیری زبان را یاد بگیرید. اگر این بازی برای شما خسته کننده است‌‌‌‌ میز باشد دلیل بر این است که شما پول و زمان خود را صرف می کنید.");
                builder.SetCancelable(false);
                builder.SetPositiveButton("اوکی", new EventHandler<DialogClickEventArgs>(StartExam_Click));
            }
            builder.Show();
        }

        /// <summary>
        /// XOR flips just the bits in options, and passing options as the mask lets
        /// SetDisplayOptions change only those bits. For example, a visible title turns hidden and
        /// a hidden one turns visible.
        /// </summary>
        void ToggleDisplayOptions(ActionBarDisplayOptions options)
        {
            ActionBarDisplayOptions b = ActionBar.DisplayOptions;
            ActionBarDisplayOptions toggled = b ^ options;
            ActionBar.SetDisplayOptions(toggled, options);
        }
        

        /// <summary>
        /// Needs SplashScreen.Game3Data to be set. The random list is filled using the sentence
        /// count that LoadExam just computed.
        /// </summary>
        public void LoadMyText()
        {
            txt.SetLineSpacing(0, 1.2f);
            str = SplashScreen.Game3Data.Text;
            LoadExam();
            FillRandomList(wordExamCounter);

            txt.Text = "";
        }

        public void LoadMyBox1()
        {
            // The box files live in the MyBox folder under the app data folder. StreamReader
            // throws if the file does not exist.
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            folder = folder + "/MyBox/";
            string filename = "myBoxKnow.txt";
            localPath1 = System.IO.Path.Combine(folder, filename);
            using (StreamReader streamReader = new StreamReader(localPath1))
            {
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    myBoxKnow.Add(line);
                }
            }
        }

        public void LoadMyBox2()
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            folder = folder + "/MyBox/";
            string filename = "myBoxDontKnow.txt";
            // Sets localPath2, which CreateMyBox2 uses later.
            localPath2 = System.IO.Path.Combine(folder, filename);
            using (StreamReader streamReader = new StreamReader(localPath2))
            {
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    // Only the first '/'-separated part is kept as the word. For example,
                    // "apple/a/b" adds "apple" to myBoxDontKnow and the full line to
                    // myBoxDontKnowFull.
                    Temp[0] = line.Split(new Char[] { '/' });
                    myBoxDontKnow.Add(Temp[0][0]);
                    myBoxDontKnowFull.Add(line);
                }
            }
        }

        public void CreateMyBox1()
        {
            // The second argument opens the file in append mode, so every non-null entry in the
            // list is added after the existing content.
            using (StreamWriter outputFile = new StreamWriter(localPath1, true))
            {
                foreach (string line in myBoxKnow)
                {
                    if (line != null)
                    {
                        outputFile.WriteLine(line);
                    }
                }
            }
        }

        public void CreateMyBox2()
        {
            // Appends the full lines, not the shortened words, so the file keeps the same format
            // that LoadMyBox2 reads.
            using (StreamWriter outputFile = new StreamWriter(localPath2, true))
            {
                foreach (string line in myBoxDontKnowFull)
                {
                    if (line != null)
                    {
                        outputFile.WriteLine(line);
                    }
                }
            }
        }

        public void LoadExam()
        {
            // Clickable spans are attached to ssExam, which wraps the whole story text.
            ssExam = new SpannableString(str);
            char[] separator5 = new char[] { '.' };
            string bnf = str;
            wordExamCounter = 0;
            wordsExam = bnf.Split(separator5);
            List<string> mylist = new List<string>(wordsExam);
            int goalWordIndex = Enumerable.Count<string>(wordsExam) - 1;
            mylist.RemoveAt(goalWordIndex);
            wordsExam = mylist.ToArray();
            foreach (string word in wordsExam)
            {
                var clickableSpan = new MyClickableSpan(this, word, "");
                // IndexOf finds the first place the sentence text occurs in the story, and the
                // span covers exactly that many characters there.
                int index = bnf.IndexOf(word);
                ssExam.SetSpan(clickableSpan, index, index + word.Length, SpanTypes.ExclusiveExclusive);

                wordExamCounter += 1;
            }
            AnsweredIndexes = new int[wordExamCounter];
            ExamCount = wordExamCounter;
            // Integer division with 4 sentences gives a step of 2500. Zero sentences, such as
            // empty text or text with no '.', makes this division throw DivideByZeroException.
            ProgressSeek = System.Convert.ToInt16(10000 / ExamCount);
            pBar.Max = 10000;
            pBar.Progress = 0;
            txtCounter.Text = 0.ToString() + "/" + ExamCount.ToString();
        }
    }
}
