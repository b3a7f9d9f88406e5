/*
 * Runs a multiple-choice flash card quiz over a word file in which each line holds a word, a score
 * and a count separated by '/'. OnCreate builds the file paths and starts a worker thread. That
 * thread reads the file, builds a meaning for every line and shuffles the question order, then
 * hands the first card to the UI thread. Each press of the main button alternates between grading
 * the chosen meaning, which rewrites that word's line with a new score and count, and showing the
 * next card. When the ring animation after the last answer ends, or the user presses back, queued
 * "mylist" changes are written and FlashListEnd opens with the tallies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using Android.Util;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Views.Animations;
using Android.Animation;
using System.Timers;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace English_Course
{
    [Activity( Label = "فلش کارت", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class FlashCardStudy2 : Activity
    {
        TextView mytext;
        ViewGroup mContainer;
        ImageView mImageView;
        LinearLayout myLayout;
        Button btnCheck;
        TextView txtScore, txtCounter;
        RadioGroup radioGroup1;
        RadioButton radio, radio1, radio2, radio3, radio4;
        ProgressBar pBar;
        ProgressBar pBarCir;
        MediaPlayer player;
        Android.App.ProgressDialog progress;
        Translate TrClass;
        /// <summary>
        /// Slot 0 holds the '/'-split fields of the line last read or shown: [0] the word, [1] its
        /// score, [2] its count; IsCurrentWord and MatchesCurrentWord compare against [0].
        /// </summary>
        string[][] TempDBList = new string[2][];
        /// <summary>
        /// Scratch slot used by UpdateDB while scanning the file, so the search does not overwrite
        /// the current card held in TempDBList.
        /// </summary>
        string[][] TempDBList2 = new string[2][];
        /// <summary>
        /// Button state: "Check" grades the chosen option, "Next" loads the next card, "Finish" is
        /// set once counter reaches MaxQuestion.
        /// </summary>
        string Action;
        string localPath;
        string localPath2;
        string localPath7;
        string[][] mydic;
        string[][] EnglishDic;
        string[][] FarsiDic;
        string codeID;
        string subcodeID;
        /// <summary>
        /// Amount added to pBar per graded answer; pBar.Max is 10000, so with 8 questions each
        /// answer adds 1250.
        /// </summary>
        int ProgressSeek = 0;
        /// <summary>
        /// Number of lines whose score field is not "-", i.e. the cards that will be asked;
        /// cardNumber counts every line, and all lines can serve as wrong options.
        /// </summary>
        int MaxQuestion = 0;
        int Selection;
        int currentIndex = 0;
        string name = "";
        int Corrcet, Wrong = 0;
        OnCheckedChangeListener kk;
        /// <summary>
        /// Index 0 to 3 of the option the user tapped, in the same numbering as answer; ShowContent
        /// sets it to 5 so Check does nothing until an option is tapped.
        /// </summary>
        int HoldClicked = 0;
        bool IsTTSsupport = true;
        Speaker sp;
        string level;
        bool isOver = false;
        int counter = 0;
        /// <summary>
        /// Score the current card will have after grading; SetZeroAnimation shows the red ring when
        /// it is 0 or below and the green one at exactly 100.
        /// </summary>
        int tempscore = 0;
        int cardNumber = 0;
        /// <summary>
        /// Lines eligible as questions, i.e. those whose score field is not "-".
        /// </summary>
        List<String> FlashList;
        /// <summary>
        /// FlashListSub1, Sub2 and Sub3 hold the word, score and count fields of every line in file
        /// order, so one index addresses the same line in all three and in MeanList.
        /// </summary>
        List<String> FlashListSub1;
        List<String> FlashListSub2;
        List<String> FlashListSub3;
        int ItemScore = 0;

        /// <summary>
        /// Slot 0 to 3 that holds the correct meaning for the current card.
        /// </summary>
        int answer;
        string[] wordsList;
        IList<string> MeanList;
        Random rr;
        /// <summary>
        /// Shuffled order of FlashList indices; the question at position counter is
        /// FlashList[randomnumbers[counter]].
        /// </summary>
        List<int> randomnumbers = new List<int>();
        /// <summary>
        /// Four line indices into FlashListSub1 and MeanList used for the options of the current
        /// card.
        /// </summary>
        List<int> randomnumbers2 = new List<int>();
        /// <summary>
        /// Lines "word/100" to remove from the "mylist" file, and words to append to RMylist.txt;
        /// both are queued while answering and written only when the session ends.
        /// </summary>
        List<string> DeleteWords = new List<string>();
        List<string> AddWords = new List<string>();

        /// <summary>
        /// Order matters here: listeners and Speaker are set up while LoadWords still runs on its
        /// own thread, and everything that needs loaded words waits for ShowFirstWord.
        /// </summary>
        protected override void OnCreate(Bundle bun)
        {
            analytics.analytics4(this);
            base.OnCreate(bun);
            SetContentView(Resource.Layout.FlashCardStudy2);


            mytext = FindViewById<TextView>(Resource.Id.flash);
            mImageView = (ImageView)FindViewById(Resource.Id.ImageFlash);
            mContainer = FindViewById<ViewGroup>(Resource.Id.fragment_container);
            myLayout = (LinearLayout)FindViewById(Resource.Id.titleLayout);
            btnCheck = (Android.Widget.Button)FindViewById(Resource.Id.btnNext);
            radioGroup1 = FindViewById<RadioGroup>(Resource.Id.radioGroupFlash);
            radio1 = FindViewById<RadioButton>(Resource.Id.radio_button1Flash);
            radio2 = FindViewById<RadioButton>(Resource.Id.radio_button2Flash);
            radio3 = FindViewById<RadioButton>(Resource.Id.radio_button3Flash);
            radio4 = FindViewById<RadioButton>(Resource.Id.radio_button4Flash);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressBarFlash);
            pBarCir = FindViewById<ProgressBar>(Resource.Id.progressBarFlashCir);
            txtScore = FindViewById<TextView>(Resource.Id.textViewFlashScore);

            // The extras codeID, Selection, title and level are read unchecked and passed on
            // unchanged to FlashListEnd at the end.
            codeID = (string)Intent.Extras.Get("codeID");
            Selection = (int)Intent.Extras.Get("Selection");
            name = (string)Intent.Extras.Get("title");
            level = (string)Intent.Extras.Get("level");
            txtCounter = (TextView)FindViewById(Resource.Id.textViewCounterFlash);
            if (SplashScreen.Lang != "fa")
                this.Title = "Flash Card";
            // subcodeID is codeID with every match of Consts.RemoveNum removed; cards flip to show
            // a picture only when it equals "0" and codeID is not "mylist".
            subcodeID = Regex.Replace(codeID, Consts.RemoveNum, String.Empty);
            pBar.Max = 10000;
            Action = "Check";

                Android.Util.DisplayMetrics metric = this.Resources.DisplayMetrics;

            if (SplashScreen.Lang == "fa")
                btnCheck.Typeface = SplashScreen.font;
            if (SplashScreen.Lang == "fa")
                        radio1.Typeface = SplashScreen.font;
            if (SplashScreen.Lang == "fa")
                        radio2.Typeface = SplashScreen.font;

            if (SplashScreen.Lang == "fa")
                        radio3.Typeface = SplashScreen.font;
            if (SplashScreen.Lang == "fa")
                        radio4.Typeface = SplashScreen.font;

                // Sizes the card square from the shorter screen side: on a 1080 by 1920 portrait
                // screen W is 930, the card layout is 830 by 830 and the flipping container 750 by
                // 750.
                if (metric.WidthPixels > metric.HeightPixels)
                {
                    int W = metric.HeightPixels - 150;
                    Android.Widget.LinearLayout linearLayout1 = FindViewById<Android.Widget.LinearLayout>(Resource.Id.flashCardLayout);
                    Android.Widget.LinearLayout.LayoutParams getWidth1 = new Android.Widget.LinearLayout.LayoutParams(W - 100, W-100);
                    linearLayout1.LayoutParameters = getWidth1;
                    Android.Widget.FrameLayout linearLayout = FindViewById<Android.Widget.FrameLayout>(Resource.Id.fragment_container);
                    Android.Widget.LinearLayout.LayoutParams getWidth = new Android.Widget.LinearLayout.LayoutParams(W - 180, W - 180);
                    linearLayout.LayoutParameters = getWidth;
                }
                else
                {
                    int W = metric.WidthPixels - 150;
                Android.Widget.LinearLayout linearLayout1 = FindViewById<Android.Widget.LinearLayout>(Resource.Id.flashCardLayout);
                Android.Widget.LinearLayout.LayoutParams getWidth1 = new Android.Widget.LinearLayout.LayoutParams(W-100,W -100);
                linearLayout1.LayoutParameters = getWidth1;
                Android.Widget.FrameLayout linearLayout = FindViewById<Android.Widget.FrameLayout>(Resource.Id.fragment_container);
                Android.Widget.LinearLayout.LayoutParams getWidth = new Android.Widget.LinearLayout.LayoutParams(W - 180, W - 180);
                linearLayout.LayoutParameters = getWidth;
            }
            player = new MediaPlayer();

            // The "mylist" file is ApplicationData/mylist/mylist.txt; any other set is
            // ApplicationData/<codeID>/<codeID>.txt.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (codeID == "mylist")
            {
                path = path + @"/mylist";
            }
            else
            {
                path = path + "/" + codeID + "/";
            }

            string filename = codeID + ".txt";
            localPath = System.IO.Path.Combine(path, filename);

            // RMylist.txt receives words that reach a score of 100 while studying "mylist" (see
            // AddLineMyBox1).
            string pathR = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            pathR = pathR + @"/ValvaliaFilesR";

            string s = "RMylist.txt";
            localPath2 = System.IO.Path.Combine(pathR, s);

            if (SplashScreen.Lang == "fa")
            {
                // The non-cancelable dialog stays up until ShowFirstWord dismisses it, blocking
                // input while the file loads.
                progress = Android.App.ProgressDialog.Show(this, "لطفا منتظر بمانید...", "بارگذاری کلمات...", false);
            }
            else
            {
                progress = Android.App.ProgressDialog.Show(this, "Please wait...", "Loading Words...", false);
            }

            TrClass = new Translate(false);

            // ReadWords does file I/O off the UI thread; LoadWords hands control back with
            // RunOnUiThread.
            Thread th = new Thread(new System.Threading.ThreadStart(LoadWords));
            th.Start();

            // If Speaker cannot be created, IsTTSsupport becomes false and every later Speak or
            // Stop call is skipped.
            try
            {
                sp = new Speaker();
            }
            catch
            {
                IsTTSsupport = false;
            }
            btnCheck.LayoutParameters.Width = SplashScreen.linWidth / 5 * 4 + 20;

            kk = new OnCheckedChangeListener(this);
            radioGroup1.SetOnCheckedChangeListener(kk);
            btnCheck.Click += btnCheck_Click;
            // Each radio has its own handler so HoldClicked records the tapped position regardless
            // of the view id.
            radio1.Click += Radio_Click;
            radio2.Click += Radio_Click1;
            radio3.Click += Radio_Click2;
            radio4.Click += Radio_Click3;
            mImageView.Clickable = true;
            mImageView.Focusable = true;
            btnCheck.LayoutParameters.Width = SplashScreen.linWidth / 5 * 4 + 20;
            mContainer.PersistentDrawingCache = PersistentDrawingCaches.AnimationCache;
        }

        /// <summary>
        /// Runs on the worker thread started in OnCreate; ShowFirstWord is posted to the UI thread
        /// because it touches views.
        /// </summary>
        void LoadWords()
        {
            ReadWords();
            RunOnUiThread(ShowFirstWord);
        }

        void ShowFirstWord()
        {
            // With no askable cards (an empty file, or every score field "-"), closes the dialog
            // and the activity instead of showing a card, since ShowContent would index an empty
            // list.
            if (MaxQuestion == 0)
            {
                ((Android.App.Dialog)progress).Dismiss();
                Finish();
                return;
            }
            ShowContent(counter);
            txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
            ((Android.App.Dialog)progress).Dismiss();
        }

        /// <summary>
        /// Called after each ring animation ends. It paints the ring full red at 0 or below and
        /// full green at 100, leaving other values as animated. Once the last card is graded
        /// (isOver) it waits 800 ms so the result stays visible, writes queued "mylist" changes and
        /// opens FlashListEnd with the tallies; this is the exit after the final answer, because
        /// the button is hidden by then.
        /// </summary>
        public async Task SetZeroAnimation()
        {
            if (tempscore <= 0)
            {
                Drawable imgS = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle_red0", "drawable", this.PackageName));
                pBarCir.ProgressDrawable = imgS;
                pBarCir.Progress = 100;
            }
            if (tempscore == 100)
            {
                Drawable imgS = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle_gl0", "drawable", this.PackageName));
                pBarCir.ProgressDrawable = imgS;
                pBarCir.Progress = 100;
            }
            if (isOver)
            {
                await Task.Delay(800);
                if (codeID == "mylist")
                {
                    DeleteLineMyBox2();
                    AddLineMyBox1();
                }
                Intent inte = new Intent(this, typeof(FlashListEnd));
                inte.PutExtra("Selection", Selection);
                inte.PutExtra("codeID", codeID);
                inte.PutExtra("Corrcet", Corrcet);
                inte.PutExtra("Wrong", Wrong);
                inte.PutExtra("MaxQuestion", MaxQuestion);
                inte.PutExtra("title", name);
                inte.PutExtra("level", level);
                StartActivity(inte);
                Finish();
            }

        }

        /// <summary>
        /// Looks for the lowercased word with .jpg in the set's folder and otherwise uses the .png
        /// name without checking that it exists; for "Apple" it tries apple.jpg, then apple.png.
        /// </summary>
        public Drawable RealImage(string name)
        {
            
            string root = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string myDir = root + "/" + codeID + "/";
            string s = name.ToLower() + ".jpg";
            string fname = System.IO.Path.Combine(myDir, s);
            if (File.Exists(fname))
            {
            }
            else
            {
                s = name.ToLower() + ".png";
                fname = System.IO.Path.Combine(myDir, s);
            }
            return Drawable.CreateFromPath(fname);
        }

        /// <summary>
        /// Each line must have at least three '/'-separated fields. Lines with score "-" are kept
        /// out of FlashList but still go into the three Sub lists, so they can appear as wrong
        /// options. After reading, it sets MaxQuestion and ProgressSeek, builds MeanList for every
        /// line and shuffles the question order.
        /// </summary>
        void ReadWords()
        {
            FlashList = new List<String>();
            FlashListSub1 = new List<String>();
            FlashListSub2 = new List<String>();
            FlashListSub3 = new List<String>();
            string line;
            int count = 0;

            using (StreamReader reader = new StreamReader(localPath))
            {

                for (line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    TempDBList[0] = line.Split('/');
                    if (TempDBList[0][1] != "-")
                    {
                        FlashList.Add(line);
                        count++;
                    }
                    FlashListSub2.Add(TempDBList[0][1]);
                    FlashListSub1.Add(TempDBList[0][0]);
                    FlashListSub3.Add(TempDBList[0][2]);
                    cardNumber++;
                }
            }
            MaxQuestion = count;
            // Guarded against zero cards; 10000 / 3 gives 3333, so three graded answers leave pBar
            // at 9999.
            ProgressSeek = MaxQuestion > 0 ? Convert.ToInt16(10000 / MaxQuestion) : 0;
            pBar.Progress = 0;
            GetMeanAll();
            FillRandomList(count);
        }

        /// <summary>
        /// Takes the card at shuffled position count and finds its line index by word (the first
        /// line if the word repeats). It shows the score as text and ring, builds the four options
        /// and speaks the word. A score of 0 shows a full red ring rather than an empty one, and
        /// HoldClicked = 5 makes Check wait for a new tap.
        /// </summary>
        public void ShowContent(int count)
        {
            TempDBList[0] = FlashList.ElementAt(randomnumbers.ElementAt(count)).Split('/');
            currentIndex = FlashListSub1.FindIndex(IsCurrentWord);
            ItemScore = Convert.ToInt16(TempDBList[0][1]);
            txtScore.Text = ItemScore.ToString();
            pBarCir.Progress = ItemScore;
            mytext.Text = TempDBList[0][0];
            FillRadioButtons();
            if (IsTTSsupport)
            {
                sp.Speak(TempDBList[0][0]);
            }
            if (ItemScore != 0)
            {
                Drawable imgS1 = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle0", "drawable", this.PackageName));
                pBarCir.ProgressDrawable = imgS1;
            }
            else
            {
                Drawable imgS = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle_red0", "drawable", this.PackageName));
                pBarCir.ProgressDrawable = imgS;
                pBarCir.Progress = 100;
            }
            HoldClicked = 5;
        }

        //each time a new question will generate here
        public void FillRadioButtons()
        {
            // Draws four line indices. If the current word is among them, the first matching slot
            // becomes the answer; otherwise a random slot r gets the word and randomnumbers2[r]
            // gets its line index, so the meaning shown matches. For "sun" with drawn words cat,
            // dog, sun, car, answer is 2 and nothing is replaced.
            wordsList = new string[4];
            FillRandomList2();
            wordsList[0] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(0));
            wordsList[1] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(1));
            wordsList[2] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(2));
            wordsList[3] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(3));

            if (wordsList[0] == TempDBList[0][0])
            {
                answer = 0;
            }
            else
            {
                if (wordsList[1] == TempDBList[0][0])
                {
                    answer = 1;
                }
                else
                {
                    if (wordsList[2] == TempDBList[0][0])
                    {
                        answer = 2;
                    }
                    else
                    {
                        if (wordsList[3] == TempDBList[0][0])
                        {
                            answer = 3;
                        }
                        else
                        {
                            int r = RandNumber(4);
                            wordsList[r] = TempDBList[0][0];
                            randomnumbers2[r] = FlashListSub1.FindIndex(MatchesCurrentWord);
                            answer = r;
                        }
                    }
                }
            }

            // Options show meanings, not words, taken from MeanList by line index, so MeanList
            // must already hold an entry for every line.
            radio1.Text = MeanList.ElementAt(randomnumbers2.ElementAt(0));
            radio2.Text = MeanList.ElementAt(randomnumbers2.ElementAt(1));
            radio3.Text = MeanList.ElementAt(randomnumbers2.ElementAt(2));
            radio4.Text = MeanList.ElementAt(randomnumbers2.ElementAt(3));
        }

        /// <summary>
        /// For each line, splits the StemMeaning text on four separator characters, sorts the parts
        /// shortest first and keeps as many as fit a 22-character budget. With parts of length 5, 7
        /// and 12 the three sum to 24, over budget, and the first two sum to 12, so two are joined
        /// with " , ". If the two shortest already reach 22, only the shortest is kept, and a text
        /// with no separator is added whole.
        /// </summary>
        public void GetMeanAll()
        {
            MeanList = new List<string>();
            string[] values;
            values = new string[] { "¬", "…", "´", "`" };
            string t = "";
            for (int j = 0; j < cardNumber; j++)
            {
                t = TrClass.StemMeaning(FlashListSub1.ElementAt(j));
                string[] data = t.Split(values, StringSplitOptions.None);
                Array.Sort(data, delegate (string x, string y) { return x.Length.CompareTo(y.Length); });

                if (data.Count() < 2)
                {
                    MeanList.Add(t);
                }
                else if (data.Count() == 2)
                {
                    MeanList.Add(data[0] + " , " + data[1]);
                }
                else
                {
                    if ((data[0].Length + data[1].Length + data[2].Length) <= 22)
                    {
                        MeanList.Add(data[0] + " , " + data[1] + " , " + data[2]);
                    }
                    else if ((data[0].Length + data[1].Length) >= 22)
                    {
                        MeanList.Add(data[0]);
                    }
                    else
                    {
                        MeanList.Add(data[0] + " , " + data[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Sets radio to the RadioButton whose id is kk.id, so grading can color the button the
        /// user picked.
        /// </summary>
        public void GetAnswer()
        {
            radio = FindViewById<RadioButton>(kk.id);
        }

        /// <summary>
        /// The four handlers map radio1 to radio4 onto 0 to 3, the same numbering FillRadioButtons
        /// uses for answer.
        /// </summary>
        private void Radio_Click3(object sender, EventArgs e)
        {
            HoldClicked = 3;
        }

        private void Radio_Click2(object sender, EventArgs e)
        {
            HoldClicked = 2;
        }

        private void Radio_Click1(object sender, EventArgs e)
        {
            HoldClicked = 1;
        }

        private void Radio_Click(object sender, EventArgs e)
        {
            HoldClicked = 0;
        }

        /// <summary>
        /// Plays only when SplashScreen.Sound is "1"; the previous player is released and replaced,
        /// so the field holds the most recently created player.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "1")
            {
                player.Release();
                player = MediaPlayer.Create(this, Resource.Raw.ding2);
                player.Start();
            }
        }

        public void PlayError()
        {
            if (SplashScreen.Sound == "1")
            {
                    player.Release();
                    player = MediaPlayer.Create(this, Resource.Raw.error);
                    player.Start();               
            }
        }

        /// <summary>
        /// One button drives the card cycle through Action. Next clears the options, flips the card
        /// back if a picture was shown and shows the card at counter. Check, once an option is
        /// tapped, grades it, advances counter, rewrites the word's line and switches to Next, or
        /// to Finish after the last card.
        /// </summary>
        void btnCheck_Click(Object sender, EventArgs e)
        {
            if (IsTTSsupport)
                sp.Stop();
            // CheckedRadioButtonId is -1 when nothing is checked, so radio keeps its previous
            // value until an option is picked.
            if (radioGroup1.CheckedRadioButtonId > 0)
                GetAnswer();

            if (Action == "Next")
            {
                btnCheck.Text = "بررسی";
                if (SplashScreen.Lang != "fa")
                    btnCheck.Text = "Check";
                radioGroup1.ClearCheck();
                Action = "Check";
                if (codeID != "mylist" && subcodeID == "0")
                {
                    ApplyRotation(0, 180f, 90f);
                }
                radio1.SetBackgroundResource(Resource.Drawable.radioNormal);
                radio2.SetBackgroundResource(Resource.Drawable.radioNormal);
                radio3.SetBackgroundResource(Resource.Drawable.radioNormal);
                radio4.SetBackgroundResource(Resource.Drawable.radioNormal);
                // counter was already advanced during Check, so this shows the following card.
                ShowContent(counter);
                txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
                return;
            }

            if (Action == "Check" && HoldClicked != 5)
            {
                // The line's count field plus one; it is written back with every graded answer,
                // right or wrong.
                int well = Convert.ToInt16(FlashListSub3.ElementAt(currentIndex));
                well++;
                pBar.Progress += ProgressSeek;
                if (codeID != "mylist" && subcodeID == "0")
                {
                    mImageView.SetImageDrawable(RealImage(TempDBList[0][0]));
                    ApplyRotation(-1, 0f, 90f);
                }

                // Right answers add 50 when the count is "0", or the count is "1" and the score
                // 50, and 25 otherwise. A new word at score 0 and count 0 goes to 50; answered
                // right again at count 1 and score 50 it reaches 100.
                if (HoldClicked == answer)
                {
                    Corrcet++;
                    counter++;
                    radio.SetBackgroundResource(Resource.Drawable.radioCorrect);
                    btnCheck.Text = "بعدی";
                    if (SplashScreen.Lang != "fa")
                        btnCheck.Text = "Next";
                    Action = "Next";
                    PlaySuccess();

                    if (FlashListSub3.ElementAt(currentIndex) == "0" || (FlashListSub3.ElementAt(currentIndex) == "1" && ItemScore == 50))
                    {
                        AnimateProgress(50);
                        tempscore = ItemScore + 50;
                        UpdateDB(TempDBList[0][0], 50, well);
                        txtScore.Text = (ItemScore + 50).ToString();
                    }
                    else
                    {
                        AnimateProgress(25);
                        tempscore = ItemScore + 25;
                        UpdateDB(TempDBList[0][0], 25, well);
                        txtScore.Text = (ItemScore + 25).ToString();
                    }

                    // In "mylist" a word at 100 is queued for removal and for RMylist.txt; the
                    // removal key is "word/100", matching the score UpdateDB just wrote.
                    if (tempscore == 100 && codeID == "mylist")
                    {
                        DeleteWords.Add(TempDBList[0][0] + "/100");
                        AddWords.Add(TempDBList[0][0]);
                    }

                    Drawable imgS = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle0", "drawable", this.PackageName));
                    pBarCir.ProgressDrawable = imgS;
                }
                else
                {
                    Wrong++;
                    // Wrong answers subtract 25, clamped at 0: a score of 0 writes a delta of 0
                    // and stays 0, a score of 50 becomes 25.
                    tempscore = ItemScore - 25;
                    Drawable imgS = Resources.GetDrawable((int)this.Resources.GetIdentifier("progress_circle0", "drawable", this.PackageName));
                    pBarCir.ProgressDrawable = imgS;
                    if (tempscore < 0)
                    {
                        AnimateProgress(0);
                        UpdateDB(TempDBList[0][0], 0, well);
                        txtScore.Text = 0.ToString();
                    }
                    else
                    {
                        AnimateProgress(-25);
                        UpdateDB(TempDBList[0][0], -25, well);
                        txtScore.Text = (ItemScore - 25).ToString();
                    }
                    PlayError();
                    // The tapped option is marked wrong, then the slot at answer is marked
                    // correct.
                    radio.SetBackgroundResource(Resource.Drawable.radioWrong);
                    if (answer == 0)
                        radio1.SetBackgroundResource(Resource.Drawable.radioCorrect);
                    if (answer == 1)
                        radio2.SetBackgroundResource(Resource.Drawable.radioCorrect);
                    if (answer == 2)
                        radio3.SetBackgroundResource(Resource.Drawable.radioCorrect);
                    if (answer == 3)
                        radio4.SetBackgroundResource(Resource.Drawable.radioCorrect);
                    counter++;
                    btnCheck.Text = "بعدی";
                    if (SplashScreen.Lang != "fa")
                        btnCheck.Text = "Next";
                    Action = "Next";
                }

                // After the last card the button is hidden, so the session ends in
                // SetZeroAnimation once the ring animation finishes.
                if (counter == MaxQuestion)
                {
                    isOver = true;
                    btnCheck.Visibility = ViewStates.Invisible;
                    btnCheck.Text = "پایان";
                    if (SplashScreen.Lang != "fa")
                        btnCheck.Text = "Finish";
                    Action = "Finish";
                }
                return;
            }

            if (Action == "Finish")
            {
                if (codeID == "mylist")
                {
                    DeleteLineMyBox2();
                    AddLineMyBox1();
                }
                Intent inte = new Intent(this, typeof(FlashListEnd));
                inte.PutExtra("Selection", Selection);
                inte.PutExtra("codeID", codeID);
                inte.PutExtra("MaxQuestion", MaxQuestion);
                inte.PutExtra("Corrcet", Corrcet);
                inte.PutExtra("Wrong", Wrong);
                inte.PutExtra("title", name);
                inte.PutExtra("level", level);
                StartActivity(inte);
                Finish();
            }
        }

        private void ImageView_Click(object sender, EventArgs e)
        {
            ApplyRotation(-1, 0f, 90f);
        }

        public void OnClick(object sender, EventArgs e)
        {
            ApplyRotation(0, 180f, 90f);
        }


        /// <summary>
        /// Animates the ring from ItemScore to ItemScore + value over 350 ms, or 0 ms for a change
        /// from 0 to 0. Its listener calls SetZeroAnimation at the end, which is where the final
        /// exit happens.
        /// </summary>
        public void AnimateProgress(int value)
        {
            var a = 350;
            ObjectAnimator animation = ObjectAnimator.OfInt(pBarCir, "progress",ItemScore, (ItemScore + value));
            if ((ItemScore + value) == ItemScore && ItemScore == 0)
                a = 0;

            animation.AddListener(new animationListener(this));
            animation.SetDuration(a);
            animation.SetInterpolator(new Android.Views.Animations.DecelerateInterpolator());
            animation.Start();
        }

        /// <summary>
        /// Uses rr, which FillRandomList or FillRandomList2 must have created first.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Builds a random permutation of 0 to max-1 by drawing and rejecting repeats; for max 0 it
        /// returns an empty list.
        /// </summary>
        public void FillRandomList(int max)
        {
            randomnumbers = new List<int>();
            rr = new Random();

            int r, t = 0;
            while (t < max)
            {
                r = RandNumber(max);
                if (randomnumbers.Contains(r))
                {
                    continue;
                }
                else
                {
                    randomnumbers.Add(r);
                    t++;
                }
            }
        }

        /// <summary>
        /// Draws four indices below cardNumber, rejecting repeats only while fewer than cardNumber
        /// are drawn. With cardNumber 3 the first three are distinct and the fourth may repeat one;
        /// with four or more lines all four are distinct.
        /// </summary>
        public void FillRandomList2()
        {
            randomnumbers2 = new List<int>();
            rr = new Random();

            int r, t;
            t = 0;
            while (t < 4)
            {
                r = RandNumber(cardNumber);
                if (randomnumbers2.Contains(r) && randomnumbers2.Count < cardNumber)
                {
                    continue;
                }
                else
                {
                    randomnumbers2.Add(r);
                    t++;
                }
            }
        }

        /// <summary>
        /// Re-reads the file, finds the first line whose word equals name and replaces it with
        /// word/(ItemScore + score)/well before writing all lines back. score is a delta: with
        /// ItemScore 50 and score 25 the stored score becomes 75.
        /// </summary>
        public void UpdateDB(string name, int score, int well)
        {
            int lineNumber = 0;
            string[] textlines = System.IO.File.ReadAllLines(localPath);
            foreach (string ii in textlines)
            {
                TempDBList2[0] = ii.Split('/');
                if (TempDBList2[0][0] == name)
                {
                    break;
                }
                lineNumber++;
            }
            textlines[lineNumber] = TempDBList2[0][0] + "/" + (ItemScore + score).ToString() + "/" + well;
            System.IO.File.WriteAllLines(localPath, textlines);
            this.Title += " ''";
        }

        /// <summary>
        /// For each queued "word/score" string, removes the first line whose first two non-empty
        /// fields match it, then rewrites the file.
        /// </summary>
        public void DeleteLineMyBox2()
        {
            var textlines = System.Linq.Enumerable.ToList(System.IO.File.ReadAllLines(localPath));
            var t = new string[] { "/" };
            foreach (string s in DeleteWords)
            {
                for (int i = 0; i < System.Linq.Enumerable.Count(textlines) ; i++)
                {
                    var dd = System.Linq.Enumerable.ElementAt(textlines, i).Split(t, StringSplitOptions.RemoveEmptyEntries);
                    if (dd[0] +"/"+ dd[1] == s)
                    {
                        textlines.RemoveAt(i);
                        break;
                    }
                }
            }
            System.IO.File.WriteAllLines(localPath, textlines.ToArray());
        }

        /// <summary>
        /// Appends every queued word as a new line of RMylist.txt, which must already exist because
        /// it is read first.
        /// </summary>
        public void AddLineMyBox1()
        {
            var textlines3 = System.Linq.Enumerable.ToList(System.IO.File.ReadAllLines(localPath2));
            foreach (var x in AddWords)
            {
                textlines3.Add(x);
            }
            System.IO.File.WriteAllLines(localPath2, textlines3.ToArray());
        }

        public string UppercaseFirst(string s)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            // Return char and concat substring.
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        /// <summary>
        /// Leaving early still writes queued "mylist" changes, releases the player and opens
        /// FlashListEnd with the counts so far.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (codeID == "mylist")
            {
                DeleteLineMyBox2();
                AddLineMyBox1();
            }
            if (player != null)
                player.Release();
            Intent inte = new Intent(this, typeof(FlashListEnd));
            inte.PutExtra("Selection", Selection);
            inte.PutExtra("codeID", codeID);
            inte.PutExtra("Corrcet", Corrcet);
            inte.PutExtra("Wrong", Wrong);
            inte.PutExtra("MaxQuestion", MaxQuestion);
            inte.PutExtra("title", name);
            inte.PutExtra("level", level);
            this.StartActivity(inte);
            this.Finish();
        }

        protected override void OnDestroy()
        {
            // Always call the superclass first
            base.OnDestroy();
            this.Dispose();
            GC.Collect();
            kk = null;
        }

        /// <summary>
        /// Starts the first half of a card flip on mContainer around its center, passing b and e as
        /// the angles and attaching DisplayNextView with a. With a = -1 the second half shows the
        /// picture; any other value shows the word. Check calls it with (-1, 0, 90) and Next with
        /// (0, 180, 90).
        /// </summary>
        private void ApplyRotation(int a, float b, float e)
        {
            // Find the center of the container
            float centerX = mContainer.Width / 2.0f;
            float centerY = mContainer.Height / 2.0f;

            Rotate3dAnimation rotation;

            rotation = new Rotate3dAnimation(b, e, centerX, centerY, 310.0f, true);

            rotation.Duration = 500;
            rotation.FillAfter = true;
            rotation.Interpolator = new Android.Views.Animations.AccelerateInterpolator();
            rotation.SetAnimationListener(new DisplayNextView(a, mContainer, mytext, mImageView));

            mContainer.StartAnimation(rotation);
        }

        private partial class DisplayNextView : Java.Lang.Object, Android.Views.Animations.Animation.IAnimationListener
        {
            private int position;
            private ViewGroup container;
            private TextView photos_list;
            private ImageView image_view;

            public DisplayNextView(int position, ViewGroup container, TextView photos_list, ImageView image_view)
            {
                this.position = position;
                this.container = container;
                this.photos_list = photos_list;
                this.image_view = image_view;
            }

            public void OnAnimationEnd(Animation anim)
            {
                container.Post(new SwapViews(position, container, photos_list, image_view));
            }
            public void OnAnimationRepeat(Animation animation)
            {

            }

            public void OnAnimationStart(Animation animation)
            {

            }
        }
        private partial class SwapViews : Java.Lang.Object, Java.Lang.IRunnable
        {
            private int position;
            private ViewGroup container;
            private TextView photos_list;
            private ImageView image_view;

            public SwapViews(int position, ViewGroup container, TextView photos_list, ImageView image_view)
            {
                this.position = position;
                this.container = container;
                this.photos_list = photos_list;
                this.image_view = image_view;
            }

            /// <summary>
            /// Second half of the flip: the hidden face is swapped in while the card is edge-on.
            /// position &gt; -1 shows the word and turns from 90 to 0; -1 shows the picture and
            /// turns from 90 to 180, the angle Next starts from.
            /// </summary>
            public void Run()
            {
                // Find the center of the container
                float centerX = container.Width / 2.0f;
                float centerY = container.Height / 2.0f;

                Rotate3dAnimation rotation;

                if (position > -1)
                {
                    photos_list.Visibility = ViewStates.Visible;
                    image_view.Visibility = ViewStates.Gone;
                    image_view.RequestFocus();
                    rotation = new Rotate3dAnimation(90, 0, centerX, centerY, 310.0f, false);
                }
                else
                {
                    image_view.Visibility = ViewStates.Visible;
                    photos_list.Visibility = ViewStates.Gone;
                    photos_list.RequestFocus();
                    rotation = new Rotate3dAnimation(90, 180, centerX, centerY, 310.0f, false);
                }

                rotation.Duration = 500;
                rotation.FillAfter = true;
                rotation.Interpolator = new Android.Views.Animations.DecelerateInterpolator();

                container.StartAnimation(rotation);
            }
        }

        /// <summary>
        /// IsCurrentWord and MatchesCurrentWord are FindIndex predicates; both compare with
        /// TempDBList[0][0], so they give the same result.
        /// </summary>
        private bool IsCurrentWord(string word)
        {
            return word == TempDBList[0][0];
        }

        private bool MatchesCurrentWord(string word)
        {
            return word == TempDBList[0][0];
        }

        /// <summary>
        /// When a ring animation ends, starts a thread that posts SetZeroAnimation to the UI
        /// thread; the Task it returns is not awaited, so its 800 ms delay does not block the
        /// handler.
        /// </summary>
        public class animationListener : AnimatorListenerAdapter
        {
            FlashCardStudy2 _parent;

            public animationListener(FlashCardStudy2 p_parent)
            {
                _parent = p_parent;
            }

            public override void OnAnimationEnd(Animator animation)
            {
                base.OnAnimationEnd(animation);
                new Thread(() =>
                {
                    _parent.RunOnUiThread(() => {
                        _parent.SetZeroAnimation();
                    });
                }).Start();
            }
        }

        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }
    }
}
