/*
 * Runs a 30-question multiple-choice grammar quiz inside an Android activity, using lesson data
 * from ClassLoadLesson. OnCreate reads the intent extras and builds a shuffled order of question
 * indices, then loads the first question. Each question's text, image, audio track and four
 * options come from slash-separated lists in DBLessonList, picked by the shuffled index at
 * position counter. The check button moves the string state Action from CHECK to NEXT and back,
 * and counter advances on every check until FINISH. FINISH stores a progress value through
 * UpdateDBLessonProgress and returns to CourseListLesson. player1 plays the question audio and
 * player2 plays the success and error sounds.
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
using Android.OS.Storage;
using Android.Media;
using Android.Graphics.Drawables;
using Java.IO;
using Environment = Android.OS.Environment;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Android.Util;
using Android.Hardware;

namespace English_Course
{
    /// <summary>
    /// Keeps the quiz screen in portrait and without an action bar.
    /// </summary>
    [Activity(Label = "تمرین گرامر", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LessonQAComplete : Activity, MediaPlayer.IOnCompletionListener
    {
        MediaPlayer player1;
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
        RadioButton radio;
        /// <summary>
        /// Text of the chosen option. LoadQuestions resets it to "", and the CHECK branch of
        /// btnCheck_Click runs only when it is non-empty.
        /// </summary>
        string answer;
        /// <summary>
        /// One string array per question, holding that question's options after splitting on '_'.
        /// FillRadioButtons rebuilds it each time it runs.
        /// </summary>
        string[][] dbl1;
        /// <summary>
        /// Progress added per checked question on a 0–10000 scale. With 30 questions it is 10000 /
        /// 30 = 333, using integer division.
        /// </summary>
        int ProgressSeek;
        int ProgressRight;
        /// <summary>
        /// Button state, one of "CHECK", "NEXT" or "FINISH". btnCheck_Click acts on it.
        /// </summary>
        string Action;
        string codeID;
        string level;
        string mainlevel;
        int MaxQuestion, Selection;
        string RightAnswer;
        RadioGroup radioGroup1;
        int speechnumber;
        /// <summary>
        /// Listener attached to radioGroup1. GetAnswer reads its id to find the checked button.
        /// </summary>
        OnCheckedChangeListener kk;
        int RightAnswers;
        /// <summary>
        /// Position in randomnumbersQ of the current question. It is incremented when an answer is
        /// checked, not when the next question loads.
        /// </summary>
        int counter;
        Random rr;
        /// <summary>
        /// Permutation of 0..MaxQuestion-1 that sets the order in which lesson entries are asked.
        /// </summary>
        List<int> randomnumbersQ;  //Question
        List<int> randomnumbersA;  //Answer


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Lesson);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            ImageButton imgB = FindViewById<ImageButton>(Resource.Id.imageButton1);
            txtGramer = FindViewById<TextView>(Resource.Id.textGramer);
            radioGroup1 = FindViewById<RadioGroup>(Resource.Id.radioGroup1);
            radio1 = FindViewById<RadioButton>(Resource.Id.radioButton1);
            radio2 = FindViewById<RadioButton>(Resource.Id.radioButton2);
            radio3 = FindViewById<RadioButton>(Resource.Id.radioButton3);
            radio4 = FindViewById<RadioButton>(Resource.Id.radioButton4);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
            img = FindViewById<ImageView>(Resource.Id.imageView1);
            txtCounter = FindViewById<TextView>(Resource.Id.textViewNumber);

            codeID = (string)Intent.Extras.Get("Code");
            level = (string)Intent.Extras.Get("Level");
            mainlevel = (string)Intent.Extras.Get("MainLevel");
            Selection = (int)Intent.Extras.Get("Selection");

            // Holds the lesson lists (DBLessonList, DBImage) that the index helpers below read for
            // this level and code.
            cllesson = new ClassLoadLesson(level,codeID);

            player1 = new MediaPlayer();
            player2 = new MediaPlayer();
            ScrollView sv = FindViewById<ScrollView>(Resource.Id.scrollView1);

            if (SplashScreen.MyTheme == "1")
                sv.SetBackgroundResource(Resource.Drawable.dimg2480x256);
            else if (SplashScreen.MyTheme == "2")
                sv.SetBackgroundResource(Resource.Drawable.puresee2560x1440);

            if (SplashScreen.Lang != "per")
                btnCheck.Text = "CHECK";

            if (SplashScreen.Lang == "per")
                btnCheck.Typeface= SplashScreen.font;

            Action ="CHECK";

            MaxQuestion = 30;
            // 10000 / 30 gives 333, so after all 30 checks the bar stands at 9990 of 10000.
            ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
            pBar.Progress = 0;
            pBar.Max = 10000;
            
            // Must run before LoadQuestions, which indexes randomnumbersQ with counter (0 at this
            // point).
            FillRandomList(MaxQuestion);
            LoadQuestions();
            // Shows a 1-based position, for example "1/30" for counter 0.
            txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
            kk = new OnCheckedChangeListener();
            // Replays the audio of the current question. speechnumber is set in LoadQuestions.
            imgB.Click += delegate
            {
                PlayTrack(speechnumber);
            };

            btnCheck.Click += btnCheck_Click;
            // Makes the image a square two thirds of SplashScreen.linWidth wide. A width of 900
            // gives 600.
            img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;

            // Each option's click handler checks only its own button and greys its background. It
            // clears the other three and copies its text into answer, which keeps the four buttons
            // mutually exclusive.
            radio1.Click += delegate
            {
                radio1.Checked = true;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio1.SetBackgroundResource(Resource.Drawable.grey);
                radio3.SetBackgroundResource(Resource.Drawable.transparent);
                radio2.SetBackgroundResource(Resource.Drawable.transparent);
                radio4.SetBackgroundResource(Resource.Drawable.transparent);
                answer = radio1.Text;
            };

            radio2.Click += delegate
            {
                radio1.Checked = false;
                radio2.Checked = true;
                radio3.Checked = false;
                radio4.Checked = false;
                radio2.SetBackgroundResource(Resource.Drawable.grey);
                radio1.SetBackgroundResource(Resource.Drawable.transparent);
                radio3.SetBackgroundResource(Resource.Drawable.transparent);
                radio4.SetBackgroundResource(Resource.Drawable.transparent);
                answer = radio2.Text;
            };

            radio3.Click += delegate
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = true;
                radio4.Checked = false;
                radio3.SetBackgroundResource(Resource.Drawable.grey);
                radio1.SetBackgroundResource(Resource.Drawable.transparent);
                radio2.SetBackgroundResource(Resource.Drawable.transparent);
                radio4.SetBackgroundResource(Resource.Drawable.transparent);
                answer = radio3.Text;
            };

            radio4.Click += delegate
            {
                radio2.Checked = false;
                radio3.Checked = false;
                radio1.Checked = false;
                radio4.Checked = true;
                radio4.SetBackgroundResource(Resource.Drawable.grey);
                radio2.SetBackgroundResource(Resource.Drawable.transparent);
                radio3.SetBackgroundResource(Resource.Drawable.transparent);
                radio1.SetBackgroundResource(Resource.Drawable.transparent);
                answer = radio4.Text;
            };

            radioGroup1.SetOnCheckedChangeListener(kk);

        }

        void btnCheck_Click(object sender, EventArgs e)
        {
            // When a button is checked, GetAnswer refreshes answer and the radio field from the
            // listener's id. The CHECK branch uses radio to colour the chosen option.
            if (radioGroup1.CheckedRadioButtonId > 0)
                GetAnswer();

            // NEXT clears the selection and highlights, then loads the entry at counter, which the
            // previous check already advanced.
            if (Action == "NEXT")
            {
                if (SplashScreen.Lang != "per")
                    btnCheck.Text = "CHECK";

                if (SplashScreen.Lang == "per")
                    btnCheck.Text = "چک کردن";

                Action = "CHECK";
                radioGroup1.ClearCheck();
                radio1.SetBackgroundResource(Resource.Drawable.transparent);
                radio2.SetBackgroundResource(Resource.Drawable.transparent);
                radio3.SetBackgroundResource(Resource.Drawable.transparent);
                radio4.SetBackgroundResource(Resource.Drawable.transparent);
                LoadQuestions();
                txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
            }
            else if (Action == "CHECK" && answer != "")
            {
                // The bar and ProgressRight advance on every checked question, whether the answer
                // is right or wrong.
                ProgressRight += ProgressSeek;
                pBar.Progress += ProgressSeek;

                // The answer is judged by comparing the option text with the second '!'-separated
                // piece of the entry.
                if (answer == RightAnswer)
                {
                    // For lessons other than "isNew", the full entry string appears only after
                    // checking. For "isNew" lessons, LoadQuestions already showed its first piece.
                    if (codeID != "isNew")
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));

                    counter++;
                    RightAnswers++;

                    if (SplashScreen.Lang != "per")
                    {
                        btnCheck.Text = "NEXT";
                    }
                    if (SplashScreen.Lang == "per")
                        btnCheck.Text = "رفتن به بعدی";

                    Action = "NEXT";
                    PlaySuccess();
                    radio.SetBackgroundResource(Resource.Drawable.redtrans2);
                }
                else
                {
                    if (codeID != "isNew")
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));

                    PlayError();
                    radio.SetBackgroundResource(Resource.Drawable.wrongtrans);

                    // Marks every option whose text equals RightAnswer, so the learner sees the
                    // right choice beside their wrong one.
                    if (radio1.Text == RightAnswer)
                    {
                        radio1.SetBackgroundResource(Resource.Drawable.redtrans2);
                    }

                    if (radio2.Text == RightAnswer)
                    {
                        radio2.SetBackgroundResource(Resource.Drawable.redtrans2);
                    }

                    if (radio3.Text == RightAnswer)
                    {
                        radio3.SetBackgroundResource(Resource.Drawable.redtrans2);
                    }
                    if (radio4.Text == RightAnswer)
                    {
                        radio4.SetBackgroundResource(Resource.Drawable.redtrans2);
                    }

                    counter++;

                    if (SplashScreen.Lang != "per")
                    {
                        btnCheck.Text = "NEXT";
                    }
                    if (SplashScreen.Lang == "per")
                        btnCheck.Text = "رفتن به بعدی";

                    Action = "NEXT";
                }

                // After the 30th check counter equals 30. FINISH then replaces NEXT, so
                // LoadQuestions is never asked for a position past the list.
                if (counter == MaxQuestion)
                {
                    if (SplashScreen.Lang != "per")
                    {
                        btnCheck.Text = "FINISH!";
                    }
                    if (SplashScreen.Lang == "per")
                        btnCheck.Text = "پایان!";

                    Action = "FINISH";
                }
            }
            else if (Action == "FINISH")
            {
                // A full score stores "100". Otherwise it stores RightAnswers * 333 / 100 in
                // integer arithmetic, so 15 right gives 4995 / 100 = "49" and 29 right gives "96".
                if (RightAnswers == MaxQuestion)
                {
                    cllesson.UpdateDBLessonProgress("100");
                }
                else
                {
                    cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                }
                // Returns to the lesson list with the level and selection extras it came with, and
                // closes this quiz.
                Intent backIntent = new Intent(this, typeof(CourseListLesson));
                backIntent.PutExtra("Lvl", level);
                backIntent.PutExtra("Level", mainlevel);
                backIntent.PutExtra("Selection", Selection);
                StartActivity(backIntent);
                Finish();
            }
        }

        public void LoadQuestions()
        {            
            // Cleared so that CHECK does nothing until an option is chosen for the new question.
            answer = "";

            // Splits the entry on '!' and drops empty pieces. Piece 0 is the question and piece 1
            // the right answer, so "She ___ tall!is" gives ["She ___ tall", "is"]. Each entry
            // needs at least two non-empty pieces.
            string[] text = StringFull(randomnumbersQ.ElementAt(counter)).Split(new string[] { "!" }, StringSplitOptions.RemoveEmptyEntries);

            if (codeID == "isNew")
            {
                txtGramer.Text = text[0] + "!";
            }

            RightAnswer = text[1];

            // The image-name entry selects both the picture and the audio track. The track number
            // is the position in DBImage of the first name starting with that entry, or -1 if none
            // does.
            img.SetImageDrawable(cllesson.SetImageName(StringImage(randomnumbersQ.ElementAt(counter))));
            speechnumber = ReturnIndex(StringImage(randomnumbersQ.ElementAt(counter)));
            PlayTrack(speechnumber);

            FillRadioButtons(randomnumbersQ.ElementAt(counter));
        }

        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Draws random values below max and keeps only unseen ones until max distinct values are
        /// collected, giving a shuffle of 0..max-1. The local counter hides the field of the same
        /// name, so the quiz position is untouched.
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new Random();
            int i;
            i = 0;
            randomnumbersQ = new List<int>();
            int counter = 0;
            while (counter < max)
            {
                i = RandNumber(max);
                if (!randomnumbersQ.Contains(i))
                {
                    randomnumbersQ.Add(i);
                    counter++;
                }
            }
        }

        public void FillRandomListA(int max)
        {
            int i;
            rr = new Random();
            i = 0;
            randomnumbersA = new List<int>();
            int counter = 0;
            while (counter < max)
            {
                i = RandNumber(max);
                if (!randomnumbersA.Contains(i))
                {
                    randomnumbersA.Add(i);
                    counter++;
                }
            }
        }

        /// <summary>
        /// Entry index of list 0 of the lesson data, whose entries are separated by '/'.
        /// </summary>
        public string StringFull(int index)
        {
            return cllesson.DBLessonList.ElementAt(0).Split(new char[] { '/' })[index];
        }

        /// <summary>
        /// Same lookup on list 2, which holds the names used for the image and the audio index.
        /// </summary>
        public string StringImage(int index)
        {
            return cllesson.DBLessonList.ElementAt(2).Split(new char[] { '/' })[index];
        }

        /// <summary>
        /// Searches DBImage in order and returns the first index whose string starts with word, or
        /// -1.
        /// </summary>
        public int ReturnIndex(string word)
        {
            return cllesson.DBImage.FindIndex(x => x.StartsWith(word));
        }

        /// <summary>
        /// Splits list 1 on '/' into questions and each question on '_' into options. The chosen
        /// entry must have at least four pieces, and only the first four are shown.
        /// </summary>
        public void FillRadioButtons(int index)
        {
            string[] AnsTemp = cllesson.DBLessonList.ElementAt(1).Split(new char[] { '/' });
            int i = 0;
            dbl1 = new string[AnsTemp.Count<string>()][];
            for (i = 0; i < AnsTemp.Count<string>(); i++)
            {
                dbl1[i] = AnsTemp[i].Split(new char[] { '_' });
            }

            radio1.Text = dbl1[index][0]; radio1.Checked = false;
            radio2.Text = dbl1[index][1]; radio2.Checked = false;
            radio3.Text = dbl1[index][2]; radio3.Checked = false;
            radio4.Text = dbl1[index][3]; radio4.Checked = false;
        }


        /// <summary>
        /// Plays only when the Sound setting is "true". The old player2 is reset, then replaced by
        /// a new player created for the resource.
        /// </summary>
        public void PlaySuccess()
        {
            if (SplashScreen.Sound == "true")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }

        public void PlayError()
        {
            if (SplashScreen.Sound == "true")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }

        /// <summary>
        /// Registered on player1 in PlayTrack, so each question's audio player is stopped, reset
        /// and released once playback ends.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Stop();
            mp.Reset();
            mp.Release();
        }

        /// <summary>
        /// Releases both players and opens the lesson list with the same extras as FINISH, but
        /// stores no progress.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (player1 != null)
                player1.Release();
            if (player2 != null)
                player2.Release();

            Intent backIntent = new Intent(this, typeof(CourseListLesson));
            backIntent.PutExtra("Lvl", level);
            backIntent.PutExtra("Level", mainlevel);
            backIntent.PutExtra("Selection", Selection);
            StartActivity(backIntent);
        }

        /// <summary>
        /// Disposes this activity's managed wrapper and then requests a garbage collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Builds a path such as &lt;ApplicationData&gt;/Audio/&lt;level&gt;/7.mp3 for track 7. It
        /// then releases the previous player1 and prepares a fresh player synchronously before
        /// starting it. An exception from SetDataSource or Prepare is not caught here.
        /// </summary>
        public void PlayTrack(int track)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/Audio/" + level + "/";
            string track2 = track.ToString() + ".mp3";
            Uri Songpath = Uri.Parse(System.IO.Path.Combine(path, track2));
            if (player1 != null)
            {
                player1.Release();
            }
            player1 = new MediaPlayer();
            if (player1 != null)
            {
                player1.Reset();
                player1.SetDataSource(this, Songpath);
                player1.SetOnCompletionListener(this);
                player1.Prepare();
                player1.Start();
            }
        }

        /// <summary>
        /// Uses the listener's id as the view id of the checked button. The button's text becomes
        /// the answer.
        /// </summary>
        public void GetAnswer()
        {
            radio = FindViewById<RadioButton>(kk.id);
            answer = radio.Text.ToString();
        }
    }
}
