/*
 * Runs one writing exercise of a lesson. Sentences loaded through ClassLoadLesson are shown in
 * shuffled order, the learner types an answer, and a single button cycles through check, next and
 * finish states. The lesson code picks the exercise kind: GazelS1 shows a sentence with one word
 * masked and expects that word, GazelS2 plays the sentence audio and expects the sentence typed,
 * and GazelS3 shows the sentence meaning and expects the sentence. Answers are compared in
 * lowercase, with or without a final period or Persian question mark, and GazelS2 and GazelS3 also
 * accept one contraction or expansion from a shared short-form list. On finish the score is saved
 * as a lesson progress percentage and the lesson list is reopened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.IO;
using Android.Net;
using Android.Views.InputMethods;
using Android.Preferences;
using Android.Graphics.Drawables;

namespace English_Course
{
    [Activity(Label = "تمرین گرامر", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LessonWriting : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// player1 plays sentence audio in PlayTrack; player2 plays the success and error clips.
        /// </summary>
        MediaPlayer player1, player2;
        Button btnCheck;
        TextView txtGramer;
        ImageView img;
        ProgressBar pBar;
        private EditText edit1;
        private ClassLoadLesson cllesson;
        private ImageButton btnTTS,btnTTS2;
        private LinearLayout lin;
        private TextView txtCounter;
        private string answer;
        private string[][] dbl1;
        private int ProgressSeek;
        private int ProgressRight;
        /// <summary>
        /// Button state: BtnCheck grades the typed answer, BtnNext loads the next question, and
        /// BtnFinish saves the score and leaves. BtnFinish replaces BtnNext after the last
        /// question.
        /// </summary>
        private string Action;
        private string codeID;
        private string level;
        private string mainlevel;
        /// <summary>
        /// MaxQuestion is the number of questions asked, which for GazelS1 leaves out sentences
        /// whose answer is Blank. Selection is only passed back to the lesson list.
        /// </summary>
        private int MaxQuestion, Selection;
        /// <summary>
        /// Advances once per Next click and picks the track that btnTTS replays.
        /// </summary>
        private int speechcounter;
        /// <summary>
        /// Counts graded questions and drives both the counter label and the finish check.
        /// </summary>
        private int topcounter;
        private Speaker sp;
        private bool IsTTSsupport;
        /// <summary>
        /// One-slot scratch array that CheckShortList reuses for the split short-list entry.
        /// </summary>
        private string[][] TempDB;
        private int RightAnswers;
        /// <summary>
        /// Position in randomnumbersQ of the question on screen; ActionQuestion1 can move it past
        /// Blank sentences.
        /// </summary>
        private int counter;
        private Random rr;
        /// <summary>
        /// Shuffled sentence indices, so each sentence is asked at most once per run.
        /// </summary>
        private List<int> randomnumbersQ;
        private List<int> randomnumbersA;
        private string lastchar;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Grammar);
            btnTTS = FindViewById<ImageButton>(Resource.Id.btnTTS);
            btnTTS2 = FindViewById<ImageButton>(Resource.Id.btnTTS2);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGrammar);
            img = FindViewById<ImageView>(Resource.Id.imgGrammar);
            pBar = FindViewById<ProgressBar>(Resource.Id.proGrammar);
            edit1 = FindViewById<EditText>(Resource.Id.editGrammar);
            lin = FindViewById<LinearLayout>(Resource.Id.linGrammar);
            txtCounter = FindViewById<TextView>(Resource.Id.txtCounter);
            // The caller must supply the Code, Level, MainLevel and Selection extras, and
            // Selection must be stored as an int for the cast to work.
            codeID = (string)Intent.Extras.Get("Code");
            level = (string)Intent.Extras.Get("Level");
            mainlevel = (string)Intent.Extras.Get("MainLevel");
            Selection = (int)Intent.Extras.Get("Selection");
            cllesson = new ClassLoadLesson(level,codeID);
            MaxQuestion = cllesson.SentenceCount;
            // ActionQuestion1 skips sentences whose answer is Blank, so they are not counted as
            // questions, although the shuffle below still covers every sentence.
            if (codeID == "GazelS1")
                MaxQuestion -= Enumerable.Range(0, MaxQuestion).Count(i => StringAnswers(i) == "Blank");
            TempDB = new string[1][];
            ScrollView scroll = FindViewById<ScrollView>(Resource.Id.scrollGrammar);
            if(SplashScreen.MyTheme == "Blue")
            {
                scroll.SetBackgroundResource(Resource.Drawable.BlueChatBackground);
            }
            else if(SplashScreen.MyTheme == "Orange")
            {
                scroll.SetBackgroundResource(Resource.Drawable.OrangeChatBackground);
            }
            if (SplashScreen.Lang != "En")
                btnCheck.Text = "بررسی نهایی پاسخ";
            if (SplashScreen.Lang == "En")
                btnCheck.Typeface = SplashScreen.font;

            player1 = new MediaPlayer();
            player2 = new MediaPlayer();
            Action = "BtnCheck";
            // Each graded question moves the bar by an equal integer share of 10000; with 8
            // questions the step is 1250.
            ProgressSeek = System.Convert.ToInt16(10000 / MaxQuestion);
            pBar.Progress = 0;
            pBar.Max = 10000;
            FillRandomList(cllesson.SentenceCount);
            LoadQuestions();
            // Shows the one-based number of the current question, such as 1 / 8.
            txtCounter.Text = (topcounter + 1).ToString() + " / " + MaxQuestion.ToString();
            // If creating the text-to-speech helper throws, the read-aloud button shows a toast
            // instead.
            try
            {
                sp = new Speaker();
                IsTTSsupport = true;
            }
            catch
            {
                IsTTSsupport = false;
            }
            // Picture and input box are sized to two thirds of the width stored by SplashScreen.
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            edit1.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            btnTTS.Click += delegate {
                PlayTrack(randomnumbersQ.ElementAt(speechcounter));
            };
            btnTTS2.Click += delegate {
                if (IsTTSsupport)
                {
                    if (!String.IsNullOrEmpty(txtGramer.Text))
                    {
                        sp.Speak(txtGramer.Text);
                    }
                }
                else
                {
                    if (SplashScreen.Lang == "En")
                        Toast.MakeText(this, "Unfortunately your device does not support this service", ToastLength.Long).Show();
                    else
                        Toast.MakeText(this, "متاسفانه دستگاه شما از این سرویس پشتیبانی نمیکند", ToastLength.Long).Show();
                }
            };
            // The typed text is read on every click, whatever state the button is in.
            btnCheck.Click += (sender, e) =>
            {
                answer = edit1.Text;
                if (Action == "BtnNext")
                {
                    btnCheck.Text = "Check";
                    if (SplashScreen.Lang != "En") btnCheck.Text = "بررسی نهایی پاسخ";
                    Action = "BtnCheck";
                    speechcounter++;
                    LoadQuestions();
                    txtCounter.Text = (topcounter + 1).ToString() + " / " + MaxQuestion.ToString();
                }
                else if (Action == "BtnCheck" && edit1.Text != "")
                {
                    // Progress moves for every graded answer, right or wrong.
                    ProgressRight += ProgressSeek;
                    pBar.Progress += ProgressSeek;
                    // Expected sentence in lowercase; the typed answer is lowercased too, so
                    // letter case never counts.
                    string h = StringFull2(randomnumbersQ.ElementAt(counter)).ToLower();
                    bool right;
                    if (codeID == "GazelS3")
                    {
                        // Accepts the exact sentence, the sentence missing only its final mark, or
                        // a variant with one short-list substitution. The full sentence then
                        // replaces the meaning on screen.
                        right = answer.ToLower() == h || answer.ToLower() + "." == h || answer.ToLower() + "؟" == h || CheckShortList(answer.ToLower(), h);
                        txtGramer.Text = StringFull2(randomnumbersQ.ElementAt(counter));
                    }
                    else if (codeID == "GazelS2")
                    {
                        right = answer.ToLower() == h || answer.ToLower() + "." == h || answer.ToLower() + "؟" == h;
                        if (!right)
                        {
                            // answer cannot be empty here because of the edit1.Text check. One
                            // trailing space is dropped before the short-list match, which builds
                            // its candidates without it; only the last character is checked, so a
                            // second space stays.
                            if (answer.ToLower()[answer.ToLower().Length - 1].ToString() == " ")
                                answer = RemoveLastChar2(answer.ToLower(), 1);
                            right = CheckShortList(answer.ToLower(), h);
                        }
                        txtGramer.Text = StringFull2(randomnumbersQ.ElementAt(counter));
                        txtGramer.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // Any other code, GazelS1 included, expects exactly the missing word from
                        // the answer list, and the complete sentence is then revealed.
                        right = answer.ToLower() == StringAnswers(randomnumbersQ.ElementAt(counter)).ToLower();
                        txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                        txtGramer.Visibility = ViewStates.Visible;
                    }
                    // Both counters move before the next load: counter to the next shuffled
                    // position and topcounter to count this question as graded.
                    counter++;
                    topcounter++;
                    if (right)
                    {
                        RightAnswers++;
                        PlaySuccess();
                        lin.SetBackgroundResource(Resource.Drawable.GreenBorder);
                    }
                    else
                    {
                        PlayError();
                        lin.SetBackgroundResource(Resource.Drawable.RedBorder);
                    }
                    btnCheck.Text = "Next";
                    if (SplashScreen.Lang != "En") btnCheck.Text = "مرحله بعد";
                    Action = "BtnNext";
                    // After the last graded question the button switches to the finish action
                    // instead of Next.
                    if (topcounter == MaxQuestion)
                    {
                        btnCheck.Text = "Next Section";
                        if (SplashScreen.Lang != "En") btnCheck.Text = "بخش بعد";
                        Action = "BtnFinish";
                    }
                }
                else if (Action == "BtnFinish")
                {
                    // A perfect score is written as 100 because the integer step can fall short:
                    // with 7 questions the step is 1428, so 7 right would give 9996 / 100 = 99.
                    // Otherwise, 6 right of 8 give 6 * 1250 / 100 = 75.
                    if (RightAnswers == MaxQuestion)
                        cllesson.UpdateDBLessonProgress("100");
                    else
                        cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                    // Returns to the lesson list with the same level and selection this screen was
                    // opened with, then closes this screen.
                    Intent intent = new Intent(this, typeof(CourseListLesson));
                    intent.PutExtra("Level", mainlevel);
                    intent.PutExtra("Lvl", level);
                    intent.PutExtra("Selection", Selection);
                    StartActivity(intent);
                    Finish();
                }
            };
        }
        //متد لود کردن سوالات از پایگاه داده و چیدمان حالت های مختلف
        public void LoadQuestions()
        {
            // Clears the previous answer and border, then sets up the question at position counter
            // for the exercise kind. For a code other than the three handled here nothing new is
            // shown.
            edit1.Text = "";
            lin.SetBackgroundResource(Resource.Drawable.TransparentBorder);
            if (codeID == "GazelS1")
            {
                ActionQuestion1();
                btnTTS.Visibility = ViewStates.Gone;
            }
            else if (codeID == "GazelS2")
            {
                ActionQuestion2();
            }
            else if (codeID == "GazelS3")
            {
                btnTTS.Visibility = ViewStates.Gone;
                btnTTS2.Visibility = ViewStates.Gone;
                ActionQuestion3();
            }
        }
        //ایجاد اعداد رندوم برای نمایش کلمات و جملات بصورت رندوم و جلوگیری از تکراری شدن آنها
        public int RandNumber(int max)
        {
            // Returns 0 to max - 1 from the generator that FillRandomList or FillRandomListA
            // creates, so one of them must run first.
            return rr.Next(max);
        }
        //پرکردن لیست همگانی از اعداد رندوم
        public void FillRandomList(int max)
        {
            // Builds a random permutation of 0 to max - 1 by drawing and keeping only numbers not
            // yet taken. For max 3, the draws 2, 2, 0, 1 yield 2, 0, 1. With max 0 the list stays
            // empty.
            rr = new Random();
            randomnumbersQ = new List<int>();
            int i = 0;
            int j;
            while (i < max)
            {
                j = RandNumber(max);
                if (randomnumbersQ.Contains(j) == false)
                {
                    randomnumbersQ.Add(j);
                    i++;
                }
            }
        }
        /// <summary>
        /// Same shuffle as FillRandomList, stored in randomnumbersA.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            randomnumbersA = new List<int>();
            int i = 0;
            int j;
            while (i < max)
            {
                j = RandNumber(max);
                if (randomnumbersA.Contains(j) == false)
                {
                    randomnumbersA.Add(j);
                    i++;
                }
            }
        }
        //متدهای مربوط به چیدمان سوالات بازی
        public void ActionQuestion1()
        {
            // Sentences whose answer is Blank have no gap, so counter moves on and the method
            // retries with the next shuffled sentence.
            if (StringAnswers(randomnumbersQ.ElementAt(counter)) == "Blank")
            {
                counter++;
                ActionQuestion1();
                return;
            }
            // StringFull adds a leading space, RemoveLastChar cuts the final mark and keeps it in
            // lastchar, and a trailing space is appended, so the answer word can be matched
            // between spaces even at either end.
            string s = StringFull(randomnumbersQ.ElementAt(counter));
            s = RemoveLastChar(s, 1);
            s += " ";
            string w1 = StringAnswers(randomnumbersQ.ElementAt(counter));
            string sw = s.Replace(" " + w1 + " ", " ایموج ");
            txtGramer.Text = RemoveLastChar2(sw, 1) + lastchar;
            img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
        }
        /// <summary>
        /// Hides the sentence until the answer is checked, shows the picture and plays the sentence
        /// audio; the loop body runs once.
        /// </summary>
        public void ActionQuestion2()
        {
            while(true)
            {
                txtGramer.Visibility = ViewStates.Invisible;
                txtGramer.Text = StringFull2(randomnumbersQ.ElementAt(counter));
                img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
                PlayTrack(randomnumbersQ.ElementAt(counter));
                break;
            }
        }
        /// <summary>
        /// Shows the sentence meaning and picture; the typed sentence is graded against
        /// StringFull2.
        /// </summary>
        public void ActionQuestion3()
        {
            while (true)
            {
                txtGramer.Text = StringFull3(randomnumbersQ.ElementAt(counter));
                img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
                break;
            }
        }
        //متدهای گرفتن جملات و مطالب بصورت رشته ای از پایگاه های داده
        public string StringFull(int index)
        {
            // The leading space lets ActionQuestion1 match an answer word that opens the sentence.
            return " " + cllesson.DBSentence.ElementAt(index);
        }
        /// <summary>
        /// All answers for the lesson sit in the first DBLessonList entry as one slash-separated
        /// string. index picks the answer for that sentence, and the value Blank marks a sentence
        /// without a gap.
        /// </summary>
        public string StringAnswers(int index)
        {
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }
        public string StringFull2(int index)
        {
            return cllesson.DBSentence.ElementAt(index);
        }
        public string StringFull3(int index)
        {
            return cllesson.DBSentenceMean.ElementAt(index);
        }
        public string SetImage(int index)
        {
            return cllesson.DBImage.ElementAt(index);
        }

        //تابع جای گذاری لغات کوتاه شده در پاسخ
        public bool CheckShortList(string YourAnswer, string CorrectAnswer)
        {
            // Tries one short-list substitution at a time on the typed answer and succeeds only if
            // the result plus a period or Persian question mark equals the expected sentence.
            // Example: with entry i'm/i am, answer i'm happy and expected i am happy., the token
            // i'm matches, b becomes i am happy, and adding a period gives a match.
            string b = YourAnswer;
            string[] c = new string[] {".","؟"," " };
            // Tokens are split on period, Persian question mark and space; empty tokens stay in
            // the array.
            string[]e= YourAnswer.Split(c, StringSplitOptions.None);
            int g,h;
            for(h=0;h<SplashScreen.DBShortList.Count;h++)
            {
                // Each entry is lowercased and split at the slash into the short form [0] and the
                // long form [1].
                TempDB[0] = SplashScreen.DBShortList.ElementAt(h).ToLower().Split('/');
                for (g = 0; g < e.Count(); g++)
                {
                    if(e[g]==TempDB[0][0])
                    {
                        // Replace changes every occurrence of the text in the whole answer, not
                        // only this token.
                        b = b.Replace(e[g], TempDB[0][1]);
                        if (b + "." == CorrectAnswer)
                            return true;
                        if (b + "؟" == CorrectAnswer)
                            return true;
                        // b goes back to the original answer, so each substitution is tested on
                        // its own.
                        b = YourAnswer;
                    }
                    try
                    {
                        // Two adjacent tokens that spell the long form are contracted instead. On
                        // the last token, g + 1 runs past the array, and the caught exception ends
                        // that test.
                        if (e[g] + " " + e[g + 1] == TempDB[0][1])
                        {
                            b = b.Replace(e[g] + " " + e[g + 1], TempDB[0][0]);
                            if (b + "." == CorrectAnswer)
                                return true;
                            else if (b + "؟" == CorrectAnswer)
                                return true;
                            else
                                b = YourAnswer;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }
        //متدهای مربوط به پخش صدا
        public void PlaySuccess()
        {
            // Clips play only when the Sound setting is On; player2 is reset and then replaced by
            // a new player for the clip.
            if (SplashScreen.Sound == "On")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }
        public void PlayError()
        {
            if (SplashScreen.Sound == "On")
            {
                player2.Reset();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }
        /// <summary>
        /// Stops and frees the player whose clip finished. Only the sentence player from PlayTrack
        /// registers this listener.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            while (true)
            {
                if (mp != null)
                {
                    mp.Stop();
                    mp.Reset();
                    mp.Release();
                    break;
                }
            }
        }
        //متدهای حذف کردن علامت نقطه و علامت سوال
        #region RemoveLastChar
        public string RemoveLastChar(string s, int num)
        {
            // Cuts num characters from the end and stores the single final character in lastchar
            // for ActionQuestion1 to restore. Null or empty input gives an empty string and leaves
            // lastchar unchanged.
            int size = 0;
            while (true)
            {
                if (!String.IsNullOrEmpty(s))
                {
                    size = s.Length - num;
                    lastchar = s[s.Length - 1].ToString();
                    break;
                }
                else
                {
                    return String.Empty;
                }
            }

            return s.Remove(size);
        }
        /// <summary>
        /// The same cut, without touching lastchar.
        /// </summary>
        public string RemoveLastChar2(string s, int num)
        {
            int size = 0;
            while (true)
            {
                if (!String.IsNullOrEmpty(s))
                {
                    size = s.Length - num;
                    break;
                }
                else
                {
                    return String.Empty;
                }
            }

            return s.Remove(size);
        }
        #endregion
        /// <summary>
        /// The base call finishes this activity. Both players are then released and the lesson list
        /// reopened with the same extras as the finish path, but no score is saved.
        /// </summary>
        public override void OnBackPressed()
        {
            while (true)
            {
                base.OnBackPressed();
                if (player1 != null)
                {
                    player1.Release();
                }
                if (player2 != null)
                {
                    player2.Release();
                }
                Intent t = new Intent(this, typeof(CourseListLesson));
                t.PutExtra("Level", mainlevel);
                t.PutExtra("Lvl", level);
                t.PutExtra("Selection", Selection);
                StartActivity(t);
                break;
            }
        }
        /// <summary>
        /// After the base teardown, disposes this activity's managed wrapper and requests a garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            while (true)
            {
                base.OnDestroy();
                this.Dispose();//Frees all unmanaged resources currently held by the object
                System.GC.Collect();//Trigger a manual garbage collection
                break;
            }
        }
        //متد پذیرفتن مسیر پخش
        public void PlayTrack(int track)
        {
            // Releases the previous sentence player and plays the file named after the sentence
            // index in the level folder under the app data directory: level A1 and track 3 give
            // .../A1/3.mp3. Prepare runs synchronously before Start, and this activity is set as
            // the completion listener.
            while (true)
            {
                if (player1 != null)
                {
                    player1.Release();
                }
                player1 = new MediaPlayer();
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/" + level + "/";
                string name = track.ToString() + ".mp3";
                Android.Net.Uri AudioUri = Android.Net.Uri.Parse(System.IO.Path.Combine(path, name));
                while (true)
                {
                    if (player1 != null)
                    {
                        player1.Reset();
                        break;
                    }
                }
                while (true)
                {
                    player1.SetDataSource(this, AudioUri);
                    player1.SetOnCompletionListener(this);
                    player1.Prepare();
                    break;
                }
                while (true)
                {
                    player1.Start();
                    break;
                }
                break;
            }

        }
    }
}
