/*
 * Runs a multiple-choice grammar quiz screen. The activity loads a lesson through ClassLoadLesson
 * and shuffles its sentence indexes. For each question it shows the sentence with the answer word
 * or words blanked out, together with an image and four options. One button steps through three
 * states stored in the Action string: grade the chosen option, load the next question, and finally
 * save the score and return to CourseListLesson. The counter, topcounter and answer fields are
 * shared between the click handlers and the question loaders, so these states must run in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
namespace English_Course
{

    [Activity(Label = "تمرین گرامر", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LessonGrammer : Android.App.Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Holds the player for feedback sounds; PlaySuccess and PlayError replace it with a new
        /// instance on each sound.
        /// </summary>
        MediaPlayer player2;
        /// <summary>
        /// Text of the option the user picked; LoadQuestions resets it to empty, and the grade step
        /// does nothing while it is empty.
        /// </summary>
        string answer;
        /// <summary>
        /// Options table rebuilt on every FillRadioButtons call: one row per sentence index, with
        /// four comma-separated choices in each row.
        /// </summary>
        string[][] dbl1;

        /// <summary>
        /// Progress-bar step per question on a 0–10000 scale, also reused to compute the saved
        /// score.
        /// </summary>
        int ProgressSeek;
        int ProgressRight;
        /// <summary>
        /// State of the main button, compared by exact string in the click handler, so the three
        /// literals assigned to it must match the ones tested.
        /// </summary>
        string Action;
        string codeID;
        string level;
        string mainlevel;
        int MaxQuestion, Selection;
        int topcounter;
        Button btnCheck;
        Speaker sp;
        bool IsTTSsupport;
        TextView txtGramer;
        ProgressBar pBar;
        ImageView img;
        RadioButton radio1;
        RadioButton radio2;
        RadioButton radio3;
        RadioButton radio4;
        TextView txtCounter;
        OnCheckedChangeListener kk;
        ClassLoadLesson cllesson;
        LinearLayout rel1, rel2, rel3, rel4, lin1, lin2;
        int RightAnswers = 0;
        /// <summary>
        /// Position in randomnumbersQ; it also advances past skipped sentences, so it can run ahead
        /// of topcounter, which counts only graded questions.
        /// </summary>
        int counter = 0;
        Random rr;
        /// <summary>
        /// Shuffled permutation of sentence indexes, which sets the order the questions are shown
        /// in.
        /// </summary>
        List<int> randomnumbersQ;
        List<int> randomnumbersA;
        /// <summary>
        /// Final character stripped by RemoveLastChar, appended back after the blank is inserted.
        /// </summary>
        string lastchar;
        protected override void OnCreate(Bundle bundle)
        {
            // Runs before base.OnCreate so the locale is set before the layout is inflated.
            LocaleHelper.SetLocale(this);

            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LessonGrammer);
            var btbBack = FindViewById<ImageButton>(Resource.Id.btnBack);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            radio1 = FindViewById<RadioButton>(Resource.Id.radio1);
            radio2 = FindViewById<RadioButton>(Resource.Id.radio2);
            radio3 = FindViewById<RadioButton>(Resource.Id.radio3);
            radio4 = FindViewById<RadioButton>(Resource.Id.radio4);
            pBar = FindViewById<ProgressBar>(Resource.Id.seekbar);
            img = FindViewById<ImageView>(Resource.Id.img);
            txtCounter = (TextView)FindViewById(Resource.Id.txtlevel);
            rel1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            rel2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            rel3 = FindViewById<LinearLayout>(Resource.Id.lin3);
            rel4 = FindViewById<LinearLayout>(Resource.Id.lin4);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin);
            lin2 = FindViewById<LinearLayout>(Resource.Id.linbtn);

            // All four extras are read without defaults, so the starting intent must supply Code,
            // Level, MainLevel and an int Selection.
            codeID = (string)Intent.Extras.Get("Code");
            level = (string)Intent.Extras.Get("Level");
            mainlevel = (string)Intent.Extras.Get("MainLevel");
            Selection = (int)Intent.Extras.Get("Selection");
            cllesson = new ClassLoadLesson(level, codeID);
            MaxQuestion = cllesson.SentenceCount;
            // Sentences with an empty answer are skipped by the question loaders, so the question
            // total counts only the indexes that have an answer.
            if (codeID == "Ascg1" || codeID == "Ascg2")
                MaxQuestion = Enumerable.Range(0, MaxQuestion).Count(i => StringAnswers(i) != "");

            var sc = FindViewById<ScrollView>(Resource.Id.sv);
            // Any theme value other than light or dark leaves the layout's own background in
            // place.
            if (SplashScreen.MyTheme == "light")
            {
                sc.SetBackgroundResource(Resource.Drawable.bglight);
            }
            else if (SplashScreen.MyTheme == "dark")
                sc.SetBackgroundResource(Resource.Drawable.bgdark);
            if (SplashScreen.Lang != "es")
                btnCheck.Text = "بررسی";
            else
            {
                if (SplashScreen.Lang == "es")
                    btnCheck.Typeface = SplashScreen.font;
            }
            Action = "بررسی";

            // Precondition: MaxQuestion must be nonzero. Example: 8 questions give 10000 / 8 =
            // 1250 per step, so the bar reaches 10000 after the eighth grade.
            ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
            pBar.Progress = 0;
            pBar.Max = 10000;
            // Shuffles every sentence index, including ones without answers, because the loaders
            // skip those at display time.
            FillRandomList(cllesson.SentenceCount);
            LoadQuestions();
            txtCounter.Text = (topcounter + 1).ToString() + " از " + MaxQuestion.ToString();
            player2 = new MediaPlayer();
            try
            {
                sp = new Speaker();
                IsTTSsupport = true;
            }
            catch
            {
                IsTTSsupport = false;
            }
            // This button speaks the current sentence text when a Speaker could be created, and
            // shows a toast otherwise.
            btbBack.Click += delegate
            {
                if (IsTTSsupport)
                {
                    if (!string.IsNullOrEmpty(txtGramer.Text))
                        sp.Speak(txtGramer.Text);
                }
                else
                {
                    if (SplashScreen.Lang == "es")
                        Toast.MakeText(this, "Text to speech is not supported on this device.", ToastLength.Long).Show();
                    else
                        Toast.MakeText(this, "تبدیل متن به گفتار در این دستگاه پشتیبانی نمی شود", ToastLength.Long).Show();
                }
            };
            // Makes the image square at two thirds of linWidth; for example, 900 gives (900*10)/15
            // = 600.
            img.LayoutParameters.Width = (SplashScreen.linWidth * 10) / 15;
            img.LayoutParameters.Height = (SplashScreen.linWidth * 10) / 15;

            btnCheck.Click += delegate
            {
                // Next-question state: clears the option highlights, loads the question at the
                // current counter and refreshes the position label.
                if (Action == "توضیحات بعدی")
                {
                    if (SplashScreen.Lang != "es")
                        btnCheck.Text = "بررسی";
                    else
                    {
                        if (SplashScreen.Lang == "es")
                            btnCheck.Text = "بررسی";
                    }
                    Action = "بررسی";
                    rel1.SetBackgroundResource(Resource.Drawable.transparentsquare);
                    rel2.SetBackgroundResource(Resource.Drawable.transparentsquare);
                    rel3.SetBackgroundResource(Resource.Drawable.transparentsquare);
                    rel4.SetBackgroundResource(Resource.Drawable.transparentsquare);
                    LoadQuestions();
                    txtCounter.Text = (topcounter + 1).ToString() + " از " + MaxQuestion.ToString();
                }
                else if (Action == "بررسی")
                {
                    // Grade step. It adds one progress step whether the answer is right or wrong,
                    // then replaces the blanked sentence with the full one.
                    if (answer != "")
                    {
                        ProgressRight += ProgressSeek;
                        pBar.Progress = pBar.Progress + ProgressSeek;
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                        if (answer == StringAnswers(randomnumbersQ.ElementAt(counter)))
                        {
                            RightAnswers++;
                            PlaySuccess();
                            if (radio1.Text == answer)
                                rel1.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio2.Text == answer)
                                rel2.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio3.Text == answer)
                                rel3.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio4.Text == answer)
                                rel4.SetBackgroundResource(Resource.Drawable.greenSquare);
                        }
                        else
                        {
                            PlayError();
                            // On a wrong answer, the picked option is marked red and the option
                            // matching the stored answer is marked green, so both colours show at
                            // once.
                            if (radio1.Text == answer)
                                rel1.SetBackgroundResource(Resource.Drawable.redSquare);
                            if (radio2.Text == answer)
                                rel2.SetBackgroundResource(Resource.Drawable.redSquare);
                            if (radio3.Text == answer)
                                rel3.SetBackgroundResource(Resource.Drawable.redSquare);
                            if (radio4.Text == answer)
                                rel4.SetBackgroundResource(Resource.Drawable.redSquare);
                            if (radio1.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                                rel1.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio2.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                                rel2.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio3.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                                rel3.SetBackgroundResource(Resource.Drawable.greenSquare);
                            if (radio4.Text == StringAnswers(randomnumbersQ.ElementAt(counter)))
                                rel4.SetBackgroundResource(Resource.Drawable.greenSquare);
                        }
                        // Both counters advance here, so the next load starts from the following
                        // shuffled index.
                        counter++;
                        topcounter++;
                        if (SplashScreen.Lang != "es")
                            btnCheck.Text = "توضیحات بعدی";
                        else
                        {
                            if (SplashScreen.Lang == "es")
                                btnCheck.Text = "توضیحات بعدی";
                        }
                        Action = "توضیحات بعدی";
                        // After the last question, the button switches to the final state instead
                        // of the next-question state.
                        if (topcounter == MaxQuestion)
                        {
                            if (SplashScreen.Lang != "es")
                                btnCheck.Text = "چک کردن";
                            else
                            {
                                if (SplashScreen.Lang == "es")
                                    btnCheck.Text = "چک کردن";
                            }
                            Action = "چک کردن";
                        }
                    }
                }
                else if (Action == "چک کردن")
                {
                    // The score is a percentage built from whole steps. Example: 6 of 8 right
                    // gives 6*1250/100 = 75. A perfect run is saved as 100 directly, because the
                    // step sum can fall short of 10000.
                    if (RightAnswers == MaxQuestion)
                        cllesson.UpdateDBLessonProgress("100");
                    else
                        cllesson.UpdateDBLessonProgress(((RightAnswers) * ProgressSeek / 100).ToString());
                    // Returns to the lesson list with the same level and selection values that
                    // this screen received.
                    var a = new Intent(this, typeof(CourseListLesson));
                    a.PutExtra("Level", mainlevel);
                    a.PutExtra("Lvl", level);
                    a.PutExtra("Selection", Selection);
                    this.StartActivity(a);
                    Finish();
                }
            };
            // Each option box is two fifths of linWidth, with the division done first; for
            // example, 900 gives (900/5)*2 = 360.
            rel1.LayoutParameters.Width = (SplashScreen.linWidth / 5) * 2;
            rel2.LayoutParameters.Width = (SplashScreen.linWidth / 5) * 2;
            rel3.LayoutParameters.Width = (SplashScreen.linWidth / 5) * 2;
            rel4.LayoutParameters.Width = (SplashScreen.linWidth / 5) * 2;
            // The handler unchecks the other three options itself so that only one stays checked.
            // It highlights the chosen box and stores its text as the answer to compare.
            radio3.Click += delegate
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio4.Checked = false;
                radio3.Checked = true;
                rel1.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel2.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel3.SetBackgroundResource(Resource.Drawable.greenselected);
                rel4.SetBackgroundResource(Resource.Drawable.transparentsquare);
                answer = radio3.Text;
            };
            radio2.Click += delegate
            {
                radio1.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio2.Checked = true;
                rel1.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel3.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel2.SetBackgroundResource(Resource.Drawable.greenselected);
                rel4.SetBackgroundResource(Resource.Drawable.transparentsquare);
                answer = radio2.Text;

            };
            radio1.Click += delegate
            {
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio1.Checked = true;
                rel2.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel3.SetBackgroundResource(Resource.Drawable.transparentsquare);
                rel1.SetBackgroundResource(Resource.Drawable.greenselected);
                rel4.SetBackgroundResource(Resource.Drawable.transparentsquare);
                answer = radio1.Text;

            };
            radio4.Click += delegate
             {
                 radio1.Checked = false;
                 radio2.Checked = false;
                 radio3.Checked = false;
                 radio4.Checked = true;
                 rel1.SetBackgroundResource(Resource.Drawable.transparentsquare);
                 rel2.SetBackgroundResource(Resource.Drawable.transparentsquare);
                 rel3.SetBackgroundResource(Resource.Drawable.transparentsquare);
                 rel4.SetBackgroundResource(Resource.Drawable.greenselected);
                 answer = radio4.Text;

             };
        }

        /// <summary>
        /// Clears the previous pick before building the next question; codes other than Ascg1 and
        /// Ascg2 load nothing.
        /// </summary>
        public void LoadQuestions()
        {
            answer = "";
            if (codeID == "Ascg1")
                ActionQuestion1();
            else if (codeID == "Ascg2")
                ActionQuestion2();

        }


        /// <summary>
        /// Depends on rr, which FillRandomList or FillRandomListA must create first.
        /// </summary>
        public int RandNumber(int max)
        {

            return rr.Next(max);
        }

        /// <summary>
        /// Builds a random permutation of 0..max-1 by drawing numbers and discarding repeats until
        /// max distinct values are collected; max 0 gives an empty list.
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new Random();
            int a, b;
            a = 0;
            randomnumbersQ = new List<int>();
            for (b = 0; b < max;)
            {
                a = RandNumber(max);
                if (!randomnumbersQ.Contains(a))
                {
                    randomnumbersQ.Add(a);
                    b++;
                }

            }
        }

        /// <summary>
        /// Same rejection-sampling shuffle as FillRandomList, but it fills randomnumbersA and
        /// creates a new rr.
        /// </summary>
        public void FillRandomListA(int max)
        {

            rr = new Random();
            int a, b;
            a = 0;
            randomnumbersA = new List<int>();
            for (b = 0; b < max;)
            {
                a = RandNumber(max);
                if (!randomnumbersA.Contains(a))
                {
                    randomnumbersA.Add(a);
                    b++;
                }

            }
        }



        public void ActionQuestion1()
        {

            // Sentences with an empty answer are skipped by advancing counter and recursing until
            // one with an answer is found.
            if (StringAnswers(randomnumbersQ.ElementAt(counter)) == "")
            {
                counter++;
                ActionQuestion1();
                return;
            }
            else
            {
                var s = StringFull(randomnumbersQ.ElementAt(counter));
                s = RemoveLastChar(s, 1);
                s += " ";
                var wrd = StringAnswers(randomnumbersQ.ElementAt(counter));
                // The word is matched with a space on each side, so it must appear as a whole
                // word, and the spaces around it are consumed by the blank.
                var txt = s.Replace(" " + wrd + " ", "_____");
                txtGramer.Text = RemoveLastChar2(txt, 1) + lastchar;
                img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
                FillRadioButtons(randomnumbersQ.ElementAt(counter));
            }
        }
        public void ActionQuestion2()
        {

            if (StringAnswers(randomnumbersQ.ElementAt(counter)) == "")
            {
                counter++;
                ActionQuestion2();
                return;
            }
            else
            {
                var s = StringFull(randomnumbersQ.ElementAt(counter));
                s = RemoveLastChar(s, 1);
                s += " ";
                // The answer field holds two words joined by '-', for example "is-going", and each
                // word is blanked separately.
                var wrd = StringAnswers(randomnumbersQ.ElementAt(counter)).Split('-');
                var txt = s.Replace(" " + wrd[0] + " ", "_____");
                txt = txt.Replace(" " + wrd[1] + " ", "_____");
                txtGramer.Text = RemoveLastChar2(txt, 1) + lastchar;
                img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
                FillRadioButtons(randomnumbersQ.ElementAt(counter));
            }
        }
        public string StringFull(int index)
        {

            // The leading space lets a first word be matched by the space-bounded replace.
            return " " + cllesson.DBSentence.ElementAt(index);
        }
        public string StringAnswers(int index)
        {
            // The first lesson record holds one answer per sentence index, separated by '/'.
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }

        public void FillRadioButtons(int index)
        {
            // The second record holds one option group per sentence, separated by '/', with four
            // comma-separated options in each, for example "am,is,are,be/...".
            var dblesStr = cllesson.DBLessonList.ElementAt(1).Split('/');
            dbl1 = new string[dblesStr.Count()][];
            for (int i = 0; i < dblesStr.Count(); i++)
            {
                dbl1[i] = dblesStr[i].Split(',');

            }
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
            // The indexes are not shuffled, so options appear in their stored order; index 0 is
            // not necessarily the answer.
            radio1.Text = dbl1[index][0];
            radio2.Text = dbl1[index][1];
            radio3.Text = dbl1[index][2];
            radio4.Text = dbl1[index][3];
        }


        public string SetImage(int index)
        {

            return cllesson.DBImage.ElementAt(index);
        }
        /// <summary>
        /// Sounds play only when SplashScreen.Sound is "s".
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "s")
            {
                // The old player is reset before being replaced by a newly created one for the
                // success clip.
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }
        public void PlayError()
        {
            if (SplashScreen.Sound == "s")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }
        /// <summary>
        /// Resets, stops and releases the finished player.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }
        /// <summary>
        /// Releases the sound player and reopens the lesson list with the same level and selection
        /// extras as the final-state path.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (player2 != null)
                player2.Release();
            var a = new Android.Content.Intent(this, typeof(CourseListLesson));
            a.PutExtra("Level", mainlevel);
            a.PutExtra("Lvl", level);
            a.PutExtra("Selection", Selection);
            this.StartActivity(a);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
        /// <summary>
        /// Drops the last num characters and records the final character in lastchar; empty or null
        /// input returns empty and leaves lastchar as it was.
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            int a = 0;
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            a = s.Length - num;
            lastchar = s[s.Length - 1].ToString();
            return s.Remove(a);
        }
        /// <summary>
        /// Same trim as RemoveLastChar but leaves lastchar untouched, so the character saved
        /// earlier can be appended after this call.
        /// </summary>
        public string RemoveLastChar2(string s, int num)
        {
            int a = 0;
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            a = s.Length - num;
            return s.Remove(a);
        }
    }
}
