/*
 * Runs a multiple-choice quiz of MaxQuestion items for one lesson, loaded through ClassLoadLesson
 * from the level and code passed in the Intent. OnCreate shuffles the question order, then shows
 * the first item. Each item goes through a Check step, where the chosen radio text is compared
 * with the stored answer and the four option panels are coloured, and then a Continue step, which
 * clears the colours and loads the next item. After the last item the button switches to Finish,
 * which saves a percentage score and opens CourseListLesson. The four radio handlers keep exactly
 * one option selected and can speak it through the Speaker.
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
using Android.Media;
using Android.Graphics;

namespace English_Course
{
    [Activity(Label = "تمرین گرامر",ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.Holo.NoActionBar")]
    public class LessonCharPron : Activity, MediaPlayer.IOnCompletionListener
    {
        MediaPlayer player2;
        Button btnCheck;
        TextView txtGramer;
        ProgressBar pBar;
        ImageView img;
        RadioButton radio1;
        RadioButton radio2;
        RadioButton radio3;
        RadioButton radio4;
        TextView txtCounter;
        ClassLoadLesson cllesson;


        LinearLayout rel1;
        LinearLayout rel2;
        LinearLayout rel3;
        LinearLayout rel4;
        LinearLayout lin1;
        LinearLayout lin2;

        /// <summary>
        /// Text of the currently selected option; an empty string means nothing is chosen yet, and
        /// Check then does nothing.
        /// </summary>
        string answer = "";
        string[][] dbl1;
        /// <summary>
        /// Progress-bar units added per checked item, set in OnCreate as 10000 / MaxQuestion.
        /// </summary>
        int ProgressSeek = 0;
        int ProgressRight = 0;
        /// <summary>
        /// Button state, cycling "Check" → "Continue" → "Check" until the last item, after which it
        /// is "Finish".
        /// </summary>
        string Action;

        string codeID;

        string level;
        string mainlevel;
        /// <summary>
        /// Selection arrives as an Intent extra and is only passed back to CourseListLesson.
        /// </summary>
        int MaxQuestion = 13, Selection;
        /// <summary>
        /// Number of items already checked; it drives the position label and the switch to Finish.
        /// </summary>
        int topcounter = 0;
        /// <summary>
        /// Becomes true once the current item has been checked, so in "pron" lessons the options
        /// are only spoken after the answer is revealed.
        /// </summary>
        bool SpeechTrue = false;

        OnCheckedChangeListener kk;
        Speaker sp;
        bool IsTTSsupport = false;
        int RightAnswers = 0;
        /// <summary>
        /// Index into randomnumbersQ for the current item; it moves in step with topcounter.
        /// </summary>
        int counter = 0;
        Random rr;
        /// <summary>
        /// Shuffled item indices, a permutation of 0..MaxQuestion-1, so no item repeats within a
        /// session.
        /// </summary>
        List<int> randomnumbersQ;
        List<int> randomnumbersA;
        /// <summary>
        /// Last character of the string most recently passed to RemoveLastChar.
        /// </summary>
        string lastchar;
        /// <summary>
        /// Binds the views, reads the Intent extras, applies theme and language, and builds the
        /// first question. The shuffled list has to be filled before LoadQuestions, which reads
        /// from it.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.lessoncharpron);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            pBar = FindViewById<ProgressBar>(Resource.Id.PBar);
            img = FindViewById<ImageView>(Resource.Id.img);
            radio1 = FindViewById<RadioButton>(Resource.Id.radio1);
            radio2 = FindViewById<RadioButton>(Resource.Id.radio2);
            radio3 = FindViewById<RadioButton>(Resource.Id.radio3);
            radio4 = FindViewById<RadioButton>(Resource.Id.radio4);
            txtCounter = (TextView)FindViewById(Resource.Id.txtCounter);
            rel1 = FindViewById<LinearLayout>(Resource.Id.layradio1);
            rel2 = FindViewById<LinearLayout>(Resource.Id.layradio2);
            rel3 = FindViewById<LinearLayout>(Resource.Id.layradio3);
            rel4 = FindViewById<LinearLayout>(Resource.Id.layradio4);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);

            // Every one of these extras must be present; Selection is unboxed directly to int.
            mainlevel = (string)Intent.Extras.Get("MainLevel");
            level = (string)Intent.Extras.Get("Level");
            codeID = (string)Intent.Extras.Get("Code");
            Selection = (int)Intent.Extras.Get("Selection");

            cllesson = new ClassLoadLesson(level, codeID);

            ScrollView scroll = FindViewById<ScrollView>(Resource.Id.scrollView1);
            if (SplashScreen.MyTheme == "0")
            {
                scroll.SetBackgroundResource(Resource.Drawable.gridbkDark);
            }
            else if (SplashScreen.MyTheme == "2")
            {
                scroll.SetBackgroundResource(Resource.Drawable.gridbkLight);
            }

            if (SplashScreen.Lang != "f")
            {
                btnCheck.Text = "Check";
            }

            // If the Speaker cannot be built, IsTTSsupport stays false and SpeakAnswer never
            // touches sp.
            try
            {
                sp = new Speaker();
                IsTTSsupport = true;
            }
            catch
            {
                IsTTSsupport = false;
            }

            if (SplashScreen.Lang == "f")
                btnCheck.Typeface = SplashScreen.font;
            Action = "Check";

            // Integer division, e.g. 10000 / 13 = 769, so 13 correct checks fill 9997 of the
            // 10000-unit bar.
            ProgressSeek = System.Convert.ToInt16(10000 / MaxQuestion);
            pBar.Progress = 0;
            pBar.Max = 10000;

            FillRandomList(MaxQuestion);
            LoadQuestions();
            txtCounter.Text = (topcounter + 1).ToString() + " از " + MaxQuestion.ToString();

            player2 = new MediaPlayer();

            // The image is a square two thirds of linWidth wide, e.g. 1080 * 10 / 15 = 720.
            img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;

            btnCheck.Click += btnCheck_Click;

            // Integer division comes first, e.g. 1080 / 5 * 2 = 432, so each option panel is about
            // two fifths of linWidth.
            rel1.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel2.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel3.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
            rel4.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;

            radio1.Click += Radio1_Click;
            radio2.Click += Radio2_Click;
            radio3.Click += Radio3_Click;
            radio4.Click += Radio4_Click;
        }
        /// <summary>
        /// Handles the main button according to Action. Check grades the current item, Continue
        /// loads the next one, and Finish saves the score and leaves.
        /// </summary>
        void btnCheck_Click(object sender, EventArgs e)
        {
            if (Action == "Check")
            {
                if (answer != "")
                {
                    SpeechTrue = true;
                    // The bar advances on every checked item, whether the answer was right or
                    // wrong.
                    ProgressRight += ProgressSeek;
                    pBar.Progress += ProgressSeek;
                    // The image name comes from the correct answer of the current item, so it is
                    // resolved before counter moves on.
                    img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));

                    if (answer == StringAnswers(randomnumbersQ.ElementAt(counter)))
                    {
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                        // counter advances only after every lookup for this item is done, so the
                        // next LoadQuestions reads the following shuffled index.
                        counter++;
                        topcounter++;
                        RightAnswers++;

                        btnCheck.Text = "ادامه";
                        if (SplashScreen.Lang != "f")
                            btnCheck.Text = "Continue";
                        Action = "Continue";

                        PlaySuccess();

                        // The matching panel is found by comparing option text, so two options
                        // with the same text would both be coloured.
                        if (radio1.Text == answer)
                            rel1.SetBackgroundResource(Resource.Drawable.radiotrue);
                        if (radio2.Text == answer)
                            rel2.SetBackgroundResource(Resource.Drawable.radiotrue);
                        if (radio3.Text == answer)
                            rel3.SetBackgroundResource(Resource.Drawable.radiotrue);
                        if (radio4.Text == answer)
                            rel4.SetBackgroundResource(Resource.Drawable.radiotrue);
                    }
                    else
                    {
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                        PlayError();

                        // The chosen wrong option is marked first. The correct option is then
                        // marked green, so the learner sees both.
                        if (radio1.Text == answer)
                            rel1.SetBackgroundResource(Resource.Drawable.radiowrong);
                        if (radio2.Text == answer)
                            rel2.SetBackgroundResource(Resource.Drawable.radiowrong);
                        if (radio3.Text == answer)
                            rel3.SetBackgroundResource(Resource.Drawable.radiowrong);
                        if (radio4.Text == answer)
                            rel4.SetBackgroundResource(Resource.Drawable.radiowrong);

                        if (radio1.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                        {
                            rel1.SetBackgroundResource(Resource.Drawable.radiotrue);
                        }

                        if (radio2.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                        {
                            rel2.SetBackgroundResource(Resource.Drawable.radiotrue);
                        }

                        if (radio3.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                        {
                            rel3.SetBackgroundResource(Resource.Drawable.radiotrue);
                        }

                        if (radio4.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                        {
                            rel4.SetBackgroundResource(Resource.Drawable.radiotrue);
                        }

                        // A wrong answer still moves on to the next item; only RightAnswers
                        // differs between the two branches.
                        counter++;
                        topcounter++;

                        btnCheck.Text = "ادامه";
                        if (SplashScreen.Lang != "f")
                            btnCheck.Text = "Continue";
                        Action = "Continue";
                    }

                    // Checked here after the increments, so the item that reaches MaxQuestion
                    // leads straight to Finish and never to Continue.
                    if (topcounter == MaxQuestion)
                    {
                        btnCheck.Text = "پایان";
                        if (SplashScreen.Lang != "f")
                            btnCheck.Text = "Finish";
                        Action = "Finish";
                    }
                }
            }
            else if (Action == "Continue")
            {
                btnCheck.Text = "بررسی کن";
                if (SplashScreen.Lang != "f")
                    btnCheck.Text = "Check";

                Action = "Check";

                // Clears the right and wrong colours from the previous item before new options are
                // shown.
                rel1.SetBackgroundResource(Resource.Drawable.radiodark);
                rel2.SetBackgroundResource(Resource.Drawable.radiodark);
                rel3.SetBackgroundResource(Resource.Drawable.radiodark);
                rel4.SetBackgroundResource(Resource.Drawable.radiodark);

                LoadQuestions();

                // The label is 1-based: after 3 checked items it shows 4 against the total of 13.
                TextView t1 = txtCounter;
                int n = topcounter + 1;
                t1.Text = n.ToString() + " از " + MaxQuestion.ToString();
            }
            else if (Action == "Finish")
            {
                // A full score is stored as "100". Otherwise, for example, 10 right × 769 / 100
                // gives 76, stored as "76".
                if (RightAnswers == MaxQuestion)
                    cllesson.UpdateDBLessonProgress("100");
                else
                {
                    cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                }

                // Returns to the lesson list with the same level and selection that opened this
                // screen, and finishes this activity.
                Intent g = new Intent(this, typeof(CourseListLesson));
                g.PutExtra("Level", mainlevel);
                g.PutExtra("Lvl", level);
                g.PutExtra("Selection", Selection);
                StartActivity(g);
                Finish();
            }

        }





        /// <summary>
        /// Shows the item at the current counter position. It clears the previous choice, fills the
        /// options, puts back the placeholder image and turns off post-check speech.
        /// </summary>
        public void LoadQuestions()
        {

            answer = "";
            txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
            FillRadioButtons(randomnumbersQ.ElementAt(counter));

            img.SetImageBitmap(DefaultImage());

            SpeechTrue = false;
        }
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Builds a random permutation of 0..max-1 by rejection. A draw already in the list is
        /// discarded and the slot is retried, so the loop runs until all max values appear.
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new Random();
            Int32 num, i;
            randomnumbersQ = new List<int>();
            for (i = 0; i < max; i++)
            {
                num = RandNumber(max);
                if (randomnumbersQ.Contains(num))
                {
                    // Undoes the loop increment so the same position is drawn again.
                    i--;
                    continue;
                }
                randomnumbersQ.Add(num);
            }
        }
        /// <summary>
        /// Same rejection shuffle as FillRandomList, but it writes into randomnumbersA and creates
        /// a new Random.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            Int32 num, i;
            randomnumbersA = new List<int>();
            for (i = 0; i < max; i++)
            {
                num = RandNumber(max);
                if (randomnumbersA.Contains(num))
                {
                    i--;
                    continue;
                }
                randomnumbersA.Add(num);
            }
        }
        /// <summary>
        /// DBLessonList element 2 holds the full texts separated by '/', and index picks one of
        /// them.
        /// </summary>
        public string StringFull(int index)
        {
            return cllesson.DBLessonList.ElementAt(2).Split('/')[index];
        }
        /// <summary>
        /// DBLessonList element 0 holds the correct answers separated by '/'.
        /// </summary>
        public string StringAnswers(int index)
        {
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }
        /// <summary>
        /// DBLessonList element 1 holds one group per item separated by '/', with each group's four
        /// options separated by ','. The item at index must have at least four options, or indexing
        /// throws.
        /// </summary>
        public void FillRadioButtons(int index)
        {
            string[] ss = cllesson.DBLessonList.ElementAt(1).Split('/');

            string[][] s = new string[ss.Count()][];
            for (int e = 0; e < ss.Count(); e++)
            {
                s[e] = ss[e].Split(',');
            }

            radio1.Text = s[index][0];
            radio2.Text = s[index][1];
            radio3.Text = s[index][2];
            radio4.Text = s[index][3];

            // Clears any checked state left over from the previous item.
            radio4.Checked = false;
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
        }

        /// <summary>
        /// Reads the same field as StringAnswers, so the image is looked up by the correct answer's
        /// text.
        /// </summary>
        public string SetImage(int index)
        {
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }






        /// <summary>
        /// Plays the success clip only when the Sound setting is "1". The previous player is
        /// released first so only one clip holds resources at a time.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }
        /// <summary>
        /// Same pattern as PlaySuccess, using the error clip.
        /// </summary>
        public void PlayError()
        {
            if (SplashScreen.Sound == "1")
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }



        /// <summary>
        /// MediaPlayer completion callback: resets, stops and releases the finished player.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();

            mp.Stop();

            mp.Release();
        }
        /// <summary>
        /// Releases the current player, then starts CourseListLesson with the same Level, Lvl and
        /// Selection extras used by Finish.
        /// </summary>
        public override void OnBackPressed()
        {

            base.OnBackPressed();

            if (player2 != null)
                player2.Release();
            Intent f = new Intent(this, typeof(CourseListLesson));
            f.PutExtra("Level", mainlevel);
            f.PutExtra("Lvl", level);
            f.PutExtra("Selection", Selection);
            StartActivity(f);
        }


        /// <summary>
        /// Disposes the activity's managed wrapper after base teardown and requests a garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }


        /// <summary>
        /// Decodes the placeholder bitmap from the app assets; it is shown until an item is
        /// checked.
        /// </summary>
        public Bitmap DefaultImage()
        {
            Stream stream = Application.Assets.Open("cte_Icon.png");
            return BitmapFactory.DecodeStream(stream);
        }

        /// <summary>
        /// Each radio handler does the same work for its own option. It marks that panel as
        /// selected, darkens the other three, sets the checked flags so only one radio is on,
        /// stores the option text as answer and hands it to SpeakAnswer.
        /// </summary>
        private void Radio4_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.radiodark);
            rel2.SetBackgroundResource(Resource.Drawable.radiodark);
            rel3.SetBackgroundResource(Resource.Drawable.radiodark);
            rel4.SetBackgroundResource(Resource.Drawable.radioselected);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = true;

            answer = radio4.Text;
            SpeakAnswer();
        }

        private void Radio3_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.radiodark);
            rel2.SetBackgroundResource(Resource.Drawable.radiodark);
            rel3.SetBackgroundResource(Resource.Drawable.radioselected);
            rel4.SetBackgroundResource(Resource.Drawable.radiodark);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = true;
            radio4.Checked = false;

            answer = radio3.Text;
            SpeakAnswer();
        }

        private void Radio2_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.radiodark);
            rel2.SetBackgroundResource(Resource.Drawable.radioselected);
            rel3.SetBackgroundResource(Resource.Drawable.radiodark);
            rel4.SetBackgroundResource(Resource.Drawable.radiodark);
            radio1.Checked = false;
            radio2.Checked = true;
            radio3.Checked = false;
            radio4.Checked = false;

            answer = radio2.Text;
            SpeakAnswer();
        }

        private void Radio1_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.radioselected);
            rel2.SetBackgroundResource(Resource.Drawable.radiodark);
            rel3.SetBackgroundResource(Resource.Drawable.radiodark);
            rel4.SetBackgroundResource(Resource.Drawable.radiodark);
            radio1.Checked = true;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;

            answer = radio1.Text;
            SpeakAnswer();
        }

        /// <summary>
        /// When TTS is available, "pron" lessons speak the chosen option only after Check. All
        /// other lesson codes speak it as soon as it is tapped.
        /// </summary>
        private void SpeakAnswer()
        {
            if (IsTTSsupport)
            {
                if (codeID == "pron")
                {
                    if (SpeechTrue)
                        sp.Speak(answer);
                }
                else
                    sp.Speak(answer);
            }
        }

        /// <summary>
        /// Removes num characters from the end and stores the last character in lastchar; for
        /// example "cats" with num 1 returns "cat" and sets lastchar to "s". It returns empty for
        /// null or empty input, and num larger than the length makes Remove throw.
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int length = s.Length - num;
            lastchar = s[s.Length - 1].ToString();
            return s.Remove(length);
        }
        /// <summary>
        /// Same trimming as RemoveLastChar, but it leaves lastchar unchanged.
        /// </summary>
        public string RemoveLastChar2(string s, int num)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int length = s.Length - num;
            return s.Remove(length);
        }
    }
}
