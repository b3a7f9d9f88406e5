/*
 * Runs a pronunciation drill. Sentences from a lesson are shown in shuffled order with an image.
 * The learner hears a recorded track or a text-to-speech reading, then says the sentence back
 * through the platform speech recognizer. The recognizer's first result goes to DoCheck, which
 * accepts an exact case-insensitive match or a match after short-list substitutions; otherwise it
 * scores word overlap and shows a popup. The string field Action moves btnStart through three
 * states: play and listen, load the next question, and save progress and return to the lesson
 * list. counter indexes the shuffled list and topcounter counts settled questions, and both
 * advance together when a question is settled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using Android.Speech;
using Android.Media;
using Android.Graphics;
using Android.Graphics.Drawables;
using System.IO;
using Android.Graphics.Drawables.Shapes;

namespace English_Course
{
    [Activity(Label = "تمرین تلفظ", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = ScreenOrientation.Landscape)]
    public class LessonSpeaking : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Request code passed to StartActivityForResult for speech recognition; OnActivityResult
        /// handles a recognizer result only when it carries this code and an Ok result.
        /// </summary>
        private const int VOICE = 10;
        public string text;
        private MediaPlayer player1;
        private TextToSpeech textToSpeech;
        private readonly int NeedLang;
        private LinearLayout linText;
        private TextView txtCounter;
        private ClassLoadLesson cllesson;
        private string[][] dbl1;
        /// <summary>
        /// Each question's share of a 0..10000 progress scale. It is set in OnCreate and used again
        /// to turn RightAnswers into the saved progress value.
        /// </summary>
        private int ProgressSeek;
        /// <summary>
        /// Current state of btnStart. btnStart_Click compares it by exact string, so every place
        /// that sets it must use the same literals.
        /// </summary>
        private string Action;
        private string codeID;
        private string level;
        private string mainlevel;
        /// <summary>
        /// MaxQuestion ends up as the number of sentences left after entries whose speak token is
        /// "-" are removed. Selection is passed back unchanged to CourseListLesson.
        /// </summary>
        private int MaxQuestion, Selection;
        private ImageView img;
        private ProgressBar pBar;
        private TextView txtGramer;
        private TextView txtResult;
        private Button btnStart;
        private int speechcounter;
        /// <summary>
        /// Number of questions settled so far. It is shown as topcounter + 1 over MaxQuestion and
        /// compared with MaxQuestion to reach the finish state.
        /// </summary>
        private int topcounter;
        private LinearLayout lnAll;
        private Speaker sp;
        private bool IsTTSsupport;
        /// <summary>
        /// Position in randomnumbersQ of the current question, not a sentence index itself.
        /// </summary>
        private int counter;
        private int RightAnswers;
        private int rightPercent1;
        private int rightPercent2;
        /// <summary>
        /// Last text produced by CheckShortList's substitutions, or empty when none applied.
        /// DoCheck scores it as a second candidate next to the raw answer.
        /// </summary>
        private string EditedAnswer;
        /// <summary>
        /// One-slot scratch array holding the current short-list entry after it is split on '/'.
        /// </summary>
        private string[][] TempDB;
        private System.Random rr;
        /// <summary>
        /// Shuffled sentence indexes, one per question. The drill walks them in order through
        /// counter.
        /// </summary>
        private List<int> randomnumbersQ;
        /// <summary>
        /// Character removed by the most recent RemoveLastChar call, so it always belongs to
        /// whichever sentence StringSentence read last.
        /// </summary>
        private string lastchar = "";
        /// <summary>
        /// popupWindow holds the score popup and popupWindow2 the speaker-setup popup. Handlers
        /// dismiss them through these fields, so each field refers to the popup of that kind shown
        /// most recently.
        /// </summary>
        PopupWindow popupWindow;
        PopupWindow popupWindow2;

        /// <summary>
        /// Reads the lesson identifiers from the intent extras, builds the shuffled question order,
        /// and prepares speech, theme and layout before the first question is shown.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.lesson_speaking);
            btnStart = FindViewById<Button>(Resource.Id.btnStart);
            var btnMic = FindViewById<ImageButton>(Resource.Id.btnMic);
            var btnSpeak = FindViewById<ImageButton>(Resource.Id.btnSpeak);
            txtResult = FindViewById<TextView>(Resource.Id.txtResult);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            img = FindViewById<ImageView>(Resource.Id.imgQuestion);
            linText = FindViewById<LinearLayout>(Resource.Id.linText);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
            txtCounter = FindViewById<TextView>(Resource.Id.txtCounter);

            codeID = (string)Intent.Extras.Get("Code");
            level = (string)Intent.Extras.Get("Level");
            mainlevel = (string)Intent.Extras.Get("MainLevel");
            Selection = (int)Intent.Extras.Get("Selection");

            lnAll = FindViewById<LinearLayout>(Resource.Id.lnAll);

            // The shuffle covers every sentence index, then indexes whose speak token is "-" are
            // dropped and MaxQuestion is recounted. For example, 12 sentences with 2 dashes give
            // 10 questions.
            cllesson = new ClassLoadLesson(level, codeID);
            MaxQuestion = cllesson.SentenceCount;
            FillRandomList(cllesson.SentenceCount);
            randomnumbersQ.RemoveAll(n => StringSpeaks(n) == "-");
            MaxQuestion = randomnumbersQ.Count;
            TempDB = new string[1][];
            // TextToSpeech initializes asynchronously and reports back through OnInit, where the
            // language and the utterance listener are set.
            textToSpeech = new TextToSpeech(this, this);
            textToSpeech.SetPitch(0.8f);
            textToSpeech.SetSpeechRate(0.8f);

            var scrl = FindViewById<ScrollView>(Resource.Id.scrolelesson);
            if (SplashScreen.MyTheme == "black")
            {
                scrl.SetBackgroundResource(Resource.Drawable.frame_style_d);
            }
            else if (SplashScreen.MyTheme == "pink")
            {
                scrl.SetBackgroundResource(Resource.Drawable.frame_style_p);
            }

            if (SplashScreen.Lang != "en")
            {
                btnStart.Text = "بررسی";
            }
            Action = "بررسی";
            if (SplashScreen.Lang == "en")
            {
                btnStart.Typeface = SplashScreen.font;
            }
            txtCounter.Text = (topcounter + 1).ToString() + "/" + MaxQuestion.ToString();

            textToSpeech.SetPitch(0.8f);
            textToSpeech.SetSpeechRate(0.8f);
            // The progress bar runs on a 0..10000 scale. With 8 questions each is worth 10000 / 8
            // = 1250, the value later used to turn RightAnswers into a saved percentage.
            ProgressSeek = (Convert.ToInt16(10000 / MaxQuestion));
            pBar.Progress = 0;
            pBar.Max = 10000;

            LoadQuestions();

            player1 = new MediaPlayer();
            txtResult.Text = "";
            // If Speaker construction throws, IsTTSsupport is set to false; nothing here sets it
            // to true.
            try
            {
                sp = new Speaker();
            }
            catch
            {
                IsTTSsupport = false;
            }

            btnMic.Click += btnMic_Click;
            btnSpeak.Click += btnSpeak_Click;
            btnStart.Click += btnStart_Click;

            // The image is a square two-thirds as wide as SplashScreen.linWidth, computed with
            // integer math: a width of 900 gives 600.
            img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;
        }

        public void DoCheck(string str)
        {
            // The first letter is raised so the first word lines up with the capitalized sentence
            // in GetRightPercent, whose word comparison is case-sensitive. The equality test below
            // lowercases both sides anyway.
            str = UppercaseFirst(str);
            // StringSentence also sets lastchar, which the short-list check below appends to
            // restore the sentence's final character.
            string sentence = UppercaseFirst(StringSentence(randomnumbersQ.ElementAt(counter)));
            if (str.ToLower() == sentence.ToLower())
            {
                txtGramer.Visibility = ViewStates.Visible;
                linText.SetBackgroundResource(Resource.Drawable.start);
                btnStart.Text = "برسی";
                if (SplashScreen.Lang != "en")
                {
                    btnStart.Text = "مرحله بعد";
                }
                Action = "مرحله بعد";
                counter++;
                topcounter++;
                RightAnswers++;
                if (topcounter == MaxQuestion)
                {
                    btnStart.Text = "پایان";
                    if (SplashScreen.Lang != "en")
                    {
                        btnStart.Text = "پایان";
                    }
                    Action = "پایان";
                }
            }
            else if (CheckShortList(str.ToLower(), sentence.ToLower() + lastchar))
            {
                txtGramer.Visibility = ViewStates.Visible;
                linText.SetBackgroundResource(Resource.Drawable.start);
                btnStart.Text = "برسی";
                if (SplashScreen.Lang != "en")
                {
                    btnStart.Text = "مرحله بعد";
                }
                Action = "مرحله بعد";
                counter++;
                topcounter++;
                RightAnswers++;
                if (topcounter == MaxQuestion)
                {
                    btnStart.Text = "پایان";
                    if (SplashScreen.Lang != "en")
                    {
                        btnStart.Text = "پایان";
                    }
                    Action = "پایان";
                }
            }
            else
            {
                // Neither check matched. The raw answer is scored, and so is CheckShortList's
                // rewrite if it left one; the higher score is shown. Both scores are then reset so
                // the next attempt starts from zero.
                rightPercent1 = GetRightPercent(str);
                if (EditedAnswer != "")
                {
                    rightPercent2 = GetRightPercent(UppercaseFirst(EditedAnswer));
                }

                if (rightPercent1 < rightPercent2)
                {
                    showanswer(rightPercent2, str);
                }
                else
                {
                    showanswer(rightPercent1, str);
                }
                rightPercent1 = 0;
                rightPercent2 = 0;
            }
        }

        /// <summary>
        /// Tries to turn the lowercased answer into CorrectAnswer using the pairs in
        /// SplashScreen.DBShortList. It returns true as soon as a rewrite, followed by "?" or ".",
        /// equals CorrectAnswer.
        /// </summary>
        public bool CheckShortList(string YourAnswer, string CorrectAnswer)
        {
            EditedAnswer = "";
            string EditedText = YourAnswer;
            string[] delimiterChars = { "?", ".", " " };
            string[] Answer = YourAnswer.Split(delimiterChars, StringSplitOptions.None);

            for (int j = 0; j < SplashScreen.DBShortList.Count; j++)
            {
                // Each entry is split on '/' into two forms. A single word equal to the first form
                // is replaced by the second, and two adjacent words equal to the second form are
                // replaced by the first.
                TempDB[0] = SplashScreen.DBShortList.ElementAt(j).ToLower().Split('/');
                for (int i = 0; i < Answer.Count(); i++)
                {
                    if (Answer[i] == TempDB[0][0])
                    {
                        // Replacements build up in EditedText across all entries, and each one is
                        // checked at once. Example: with an entry "i'm/i am", the answer "i'm
                        // here" becomes "i am here", and "i am here." matches a sentence ending in
                        // a period.
                        EditedText = EditedText.Replace(Answer[i], TempDB[0][1]);
                        if (EditedText + "?" == CorrectAnswer)
                        {
                            return true;
                        }
                        if (EditedText + "." == CorrectAnswer)
                        {
                            return true;
                        }
                        EditedAnswer = EditedText;
                    }
                    // At the last word, Answer[i + 1] is out of range. The exception is swallowed,
                    // so only the pair check is skipped for that word.
                    try
                    {
                        if (Answer[i] + " " + Answer[i + 1] == TempDB[0][1])
                        {
                            EditedText = EditedText.Replace(Answer[i] + " " + Answer[i + 1], TempDB[0][0]);
                            if (EditedText + "?" == CorrectAnswer)
                            {
                                return true;
                            }
                            if (EditedText + "." == CorrectAnswer)
                            {
                                return true;
                            }
                            EditedAnswer = EditedText;
                        }
                    }
                    catch { }
                }
            }
            // No rewrite produced a match. EditedAnswer keeps the last rewrite, if any, for
            // scoring in DoCheck.
            return false;
        }

        /// <summary>
        /// Called by the TextToSpeech engine when initialization finishes. On success it uses the
        /// device's default locale and attaches the utterance listener; on failure the engine is
        /// left unconfigured.
        /// </summary>
        public void OnInit(OperationResult status)
        {
            if (status == OperationResult.Success)
            {
                textToSpeech.SetLanguage(Java.Util.Locale.Default);
                textToSpeech.SetOnUtteranceProgressListener(new utteranceProgressListener(this));
            }
        }

        /// <summary>
        /// Shows the sentence text and image of the question at counter and resets the prompt
        /// background. For one lesson code the sentence text starts hidden and is made visible once
        /// the question is settled.
        /// </summary>
        public void LoadQuestions()
        {
            if (codeID == "valvalia-ims-1")
            {
                txtGramer.Visibility = ViewStates.Invisible;
            }
            linText.SetBackgroundResource(Resource.Drawable.voicen);
            // Entries with a "-" speak token are skipped by advancing counter and recursing.
            // topcounter isn't touched, so the displayed count doesn't move.
            if (StringSpeaks(randomnumbersQ.ElementAt(counter)) == "-")
            {
                counter++;
                LoadQuestions();
                return;
            }
            txtGramer.Text = UppercaseFirst(StringSentence(randomnumbersQ.ElementAt(counter)));
            // The image is looked up by the original sentence index, not by the shuffled position.
            img.SetImageDrawable(cllesson.SetImageName(cllesson.DBImage.ElementAt(randomnumbersQ.ElementAt(counter))));
        }

        /// <summary>
        /// Changes only the first character and leaves the rest as it was. Null or empty input
        /// gives an empty string.
        /// </summary>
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

        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Builds a random permutation of 0..max-1 by drawing numbers and keeping only unseen ones
        /// until max distinct values are collected. A max of zero gives an empty list.
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new System.Random();
            randomnumbersQ = new List<int>();
            int i = 0;
            while (i < max)
            {
                int num = RandNumber(max);
                if (!randomnumbersQ.Contains(num))
                {
                    randomnumbersQ.Add(num);
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns the sentence without its final character and, as a side effect, stores that
        /// character in lastchar.
        /// </summary>
        public string StringSentence(int index)
        {
            return RemoveLastChar(cllesson.DBSentence.ElementAt(index), 1);
        }

        /// <summary>
        /// The first DBLessonList entry holds one '/'-separated token per sentence, and index
        /// selects a sentence's token. A token of "-" keeps that sentence out of the drill.
        /// </summary>
        public string StringSpeaks(int index)
        {
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }

        /// <summary>
        /// Launches the platform speech recognizer for English, and its result arrives in
        /// OnActivityResult under the VOICE request code. Callers catch any exception from
        /// launching it and show a toast instead.
        /// </summary>
        public void RecordVoice()
        {
            Intent speechIntent = new Intent(RecognizerIntent.ActionRecognizeSpeech);

            speechIntent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelWebSearch);
            // The language preference extra depends on the app language: it requests offline
            // recognition when the app is in English and "en-US" otherwise.
            if (SplashScreen.Lang == "en")
            {
                speechIntent.PutExtra(RecognizerIntent.ExtraLanguagePreference, RecognizerIntent.ExtraPreferOffline);
            }
            else
            {
                speechIntent.PutExtra(RecognizerIntent.ExtraLanguagePreference, "en-US");
            }

            speechIntent.PutExtra(RecognizerIntent.ExtraMaxResults, 2000);
            speechIntent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 2000);
            speechIntent.PutExtra(RecognizerIntent.ExtraMaxResults, 15000);
            speechIntent.PutExtra(RecognizerIntent.ExtraCallingPackage, 1);
            speechIntent.PutExtra(RecognizerIntent.ExtraLanguage, Java.Util.Locale.English.ToString());
            StartActivityForResult(speechIntent, VOICE);
        }

        protected override void OnActivityResult(int requestCode, Result resultVal, Intent data)
        {
            if (requestCode == VOICE && resultVal == Result.Ok)
            {
                IList<string> matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);

                if (matches.Count != 0)
                {
                    // Only the first recognizer match is checked, cut to 500 characters before
                    // DoCheck; the toast then shows what was heard.
                    string Spoken = matches[0];
                    if (Spoken.Length > 500)
                    {
                        Spoken = Spoken.Substring(0, 500);
                    }

                    DoCheck(Spoken);
                    Toast.MakeText(this, "شما گفتید :" + Spoken, ToastLength.Long).Show();
                }
                else
                {
                    Toast.MakeText(this, "صدای شما دریافت نشد", ToastLength.Long).Show();
                }
            }
            if (requestCode == NeedLang)
            {
                Intent intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionVoiceInputSettings);
                StartActivity(intent);
            }
            base.OnActivityResult(requestCode, resultVal, data);
        }

        /// <summary>
        /// Leaves the drill without saving progress. It releases the player and reopens
        /// CourseListLesson with the same level and selection extras used on finish.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (player1 != null)
            {
                player1.Release();
            }

            Intent nextScreen = new Intent(this, typeof(CourseListLesson));
            nextScreen.PutExtra("Level", mainlevel);
            nextScreen.PutExtra("Lvl", level);
            nextScreen.PutExtra("Selection", Selection);

            StartActivity(nextScreen);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Starts recognition once speech has finished. If the recognizer can't be launched, a
        /// toast is shown in the app language.
        /// </summary>
        public void onDoneSpeaking()
        {
            try
            {
                RecordVoice();
            }
            catch
            {
                if (SplashScreen.Lang == "en")
                {
                    Toast.MakeText(this, "Please speak your Choice!", ToastLength.Long).Show();
                }
                else
                {
                    Toast.MakeText(this, "لطفا گوینده خود را انتخاب کنید!", ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// Removes num characters from the end but records only the single last character in
        /// lastchar. With num 1, "Hello." returns "Hello" and sets lastchar to ".".
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            // Check for null or empty string.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            int length = 0;
            length = s.Length - num;
            lastchar = s[(s.Length) - 1].ToString();
            return s.Remove(length);
        }

        /// <summary>
        /// Fires when a track finishes. The player is stopped and released, then the recognizer
        /// starts, so each playback leads straight into listening.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            player1.Stop();
            player1.Reset();
            player1.Release();
            try
            {
                RecordVoice();
            }
            catch
            {
                if (SplashScreen.Lang == "en")
                {
                    Toast.MakeText(this, "Please speak your Choice!", ToastLength.Long).Show();
                }
                else
                {
                    Toast.MakeText(this, "لطفا گوینده خود را انتخاب کنید!", ToastLength.Long).Show();
                }
            }
        }

        /// <summary>
        /// Plays the mp3 named after the sentence index from a folder named after the level under
        /// the app data directory. Prepare runs synchronously before Start, and a new MediaPlayer
        /// is created each call because OnCompletion releases the previous one.
        /// </summary>
        public void PlayTrack(int track)
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/" + level + "/";
            string voiceName = track + ".mp3";
            Android.Net.Uri uri = Android.Net.Uri.Parse(System.IO.Path.Combine(folderPath, voiceName));
            player1 = new MediaPlayer();
            player1.Reset();
            player1.SetDataSource(this, uri);
            player1.SetOnCompletionListener(this);
            player1.Prepare();
            player1.Start();
        }

        /// <summary>
        /// Speaks the text and flushes anything queued. On Lollipop and later the call carries a
        /// fresh random utterance id; older versions pass a fixed id through a parameter map.
        /// </summary>
        public void Say(string Text)
        {
            if ((!string.IsNullOrEmpty(Text)) && (!string.IsNullOrEmpty(Text)))
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    String Identifier = Java.Util.UUID.RandomUUID().ToString();
                    textToSpeech.Speak(Text, QueueMode.Flush, null, Identifier);
                }
                else
                {
                    var parms = new Dictionary<String, String>();
                    parms.Add(TextToSpeech.Engine.KeyParamUtteranceId, "stringId");
                    textToSpeech.Speak(Text, QueueMode.Flush, parms);
                }
            }
        }

        public int GetRightPercent(string answerd)
        {
            string[] delimiterChars = { " ", "?", ",", "." };
            string[] Answer = UppercaseFirst(StringSentence(randomnumbersQ.ElementAt(counter))).Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            string[] answer = answerd.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
            int RightAmount = 0;
            for (int i = 0; i < Answer.Count(); i++)
            {
                for (int m = 0; m < answer.Count(); m++)
                {
                    if (Answer[i] == answer[m])
                    {
                        RightAmount++;
                    }
                }
            }

            return Convert.ToInt32((RightAmount * 100) / Answer.Count());
        }

        /// <summary>
        /// Shows the score popup. Scores below 70 get the practice message and the wrong image.
        /// Retry returns to the listening state on the same question, while OK goes to an
        /// AnswerPopup that keeps this score and advances.
        /// </summary>
        private void showanswer(int a, string b)
        {
            AnswerPopup answerPopup = new AnswerPopup();
            answerPopup.activity = this;
            answerPopup.percent = a;

            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View popupView = inflater.Inflate(Resource.Layout.popup_message, null);
            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.PopupAnimation;

            Button btnRetry = popupView.FindViewById<Button>(Resource.Id.btnPopupLeft);
            Button btnOk = popupView.FindViewById<Button>(Resource.Id.btnPopupRight);
            TextView txtMessage = popupView.FindViewById<TextView>(Resource.Id.txtPopupMessage);
            ImageView imgResult = popupView.FindViewById<ImageView>(Resource.Id.imgPopup);

            if (SplashScreen.Lang != "en")
            {
                if (answerPopup.percent < 70)
                {
                    txtMessage.Text = "تلفظ شما به تمرین بیشتری نیاز دارد.";
                }
                else
                {
                    txtMessage.Text = "تلفظ شما خوب بود.";
                }
                btnRetry.Text = "دوباره";
                btnOk.Text = "ادامه";
            }
            else
            {
                btnRetry.Typeface = SplashScreen.font;
                btnOk.Typeface = SplashScreen.font;
                txtMessage.Typeface = SplashScreen.font;
                if (answerPopup.percent < 70)
                {
                    txtMessage.Text = "Your pronunciation needs more practice.";
                }
                else
                {
                    txtMessage.Text = "Well pronounced!";
                }
            }

            if (answerPopup.percent < 70)
            {
                imgResult.SetImageResource(Resource.Drawable.wrong);
            }
            else
            {
                imgResult.SetImageResource(Resource.Drawable.good);
            }

            btnRetry.Click += btnStart_Click2;
            btnOk.Click += answerPopup.btnOk_Click;
            popupWindow.ShowAtLocation(lnAll, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Popup shown when the speaker isn't ready. It offers to cancel, to open the voice input
        /// settings, or, by tapping the message, to open the store page of a text-to-speech engine.
        /// </summary>
        private void wrongsState()
        {
            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View popupView = inflater.Inflate(Resource.Layout.popup_message, null);
            popupWindow2 = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow2.Focusable = true;
            popupWindow2.SetBackgroundDrawable(new ColorDrawable());
            popupWindow2.OutsideTouchable = true;
            popupWindow2.AnimationStyle = Resource.Style.PopupAnimation;

            Button btnCancel = popupView.FindViewById<Button>(Resource.Id.btnPopupLeft);
            Button btnGoogleVoice = popupView.FindViewById<Button>(Resource.Id.btnPopupRight);
            TextView txtInstallTTS = popupView.FindViewById<TextView>(Resource.Id.txtPopupMessage);
            popupView.FindViewById<ImageView>(Resource.Id.imgPopup).Visibility = ViewStates.Gone;

            if (SplashScreen.Lang != "en")
            {
                btnCancel.Text = "انصراف";
                btnGoogleVoice.Text = "تنظیمات صدا";
                txtInstallTTS.Text = "نصب تبدیل متن به گفتار";
            }
            else
            {
                btnCancel.Typeface = SplashScreen.font;
                btnGoogleVoice.Typeface = SplashScreen.font;
                txtInstallTTS.Typeface = SplashScreen.font;
                btnCancel.Text = "Cancel";
                btnGoogleVoice.Text = "Voice settings";
                txtInstallTTS.Text = "Install text to speech";
            }

            btnCancel.Click += btnCancel_Click;
            btnGoogleVoice.Click += btnGoogleVoice_Click;
            txtInstallTTS.Clickable = true;
            txtInstallTTS.Click += btnInstallTTS_Click;
            popupWindow2.ShowAtLocation(lnAll, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Replays the current question's track; when playback completes, the recognizer starts
        /// again.
        /// </summary>
        private void btnMic_Click(object a, EventArgs b)
        {
            PlayTrack(randomnumbersQ.ElementAt(counter));
        }

        /// <summary>
        /// Reads the displayed sentence aloud when SplashScreen reports the speaker ready;
        /// otherwise it opens the setup popup.
        /// </summary>
        private void btnSpeak_Click(object a, EventArgs b)
        {
            if (SplashScreen.isSpeakerOK)
            {
                textToSpeech.SetPitch(0.8f);
                textToSpeech.SetSpeechRate(0.8f);
                Say(txtGramer.Text);
            }
            else
            {
                wrongsState();
            }
        }

        /// <summary>
        /// Listening state: plays the current track, and completion leads to recognition and
        /// DoCheck.
        /// </summary>
        private void btnStart_Click(object a, EventArgs b)
        {
            if (Action == "بررسی")
            {
                PlayTrack(randomnumbersQ.ElementAt(counter));
            }
            else if (Action == "مرحله بعد")
            {
                // Next-question state. counter was already advanced when the previous answer was
                // settled, so this loads and plays the new question and returns to listening.
                speechcounter++;
                LoadQuestions();
                PlayTrack(randomnumbersQ.ElementAt(counter));
                txtCounter.Text = (topcounter + 1).ToString() + "/" + MaxQuestion.ToString();
                Action = "بررسی";
                btnStart.Text = "Continue";
                if (SplashScreen.Lang != "en")
                {
                    btnStart.Text = "بررسی";
                }
            }
            else if (Action == "پایان")
            {
                // A perfect run stores "100". Otherwise the stored value is RightAnswers ×
                // ProgressSeek / 100, so 5 right of 8 gives 5 × 1250 / 100 = 62. The special case
                // keeps integer rounding from storing 99 for 3 of 3 (3 × 3333 / 100).
                if (RightAnswers == MaxQuestion)
                {
                    cllesson.UpdateDBLessonProgress("100");
                }
                else
                {
                    cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                }

                Intent intent = new Intent(this, typeof(CourseListLesson));
                intent.PutExtra("Level", mainlevel);
                intent.PutExtra("Lvl", level);
                intent.PutExtra("Selection", Selection);

                StartActivity(intent);
                Finish();
            }
        }

        /// <summary>
        /// Retry from the score popup: closes it and returns to listening without advancing counter
        /// or topcounter.
        /// </summary>
        private void btnStart_Click2(object a, EventArgs b)
        {
            popupWindow.Dismiss();
            if (SplashScreen.Lang != "en")
            {
                btnStart.Text = "بررسی";
            }
            else
            {
                btnStart.Text = "Continue";
            }
            Action = "بررسی";
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            popupWindow2.Dismiss();
        }

        /// <summary>
        /// Opens the voice input settings and closes the popup. If that throws, a toast asks to try
        /// again and the popup stays open.
        /// </summary>
        private void btnGoogleVoice_Click(object sender, System.EventArgs e)
        {
            try
            {
                Intent intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionVoiceInputSettings);
                StartActivity(intent);
                popupWindow2.Dismiss();
            }
            catch
            {
                Toast.MakeText(this, "لطفا مجدداً امتحان کنید", ToastLength.Short).Show();
            }
        }

        private void btnInstallTTS_Click(object sender, System.EventArgs e)
        {
            var uri = Android.Net.Uri.Parse("market://details?id=com.google.android.tts");
            Intent i = new Intent(Intent.ActionView, uri);
            StartActivity(i);
        }

        /// <summary>
        /// Holds the score of one popup so its OK handler knows which branch to take. activity
        /// gives it access to the drill's private state.
        /// </summary>
        private sealed class AnswerPopup
        {
            public int percent;
            public LessonSpeaking activity;

            /// <summary>
            /// Settles the question. Both branches advance counter and topcounter and switch to the
            /// next-question state, but only a score of 70 or more counts as right. When topcounter
            /// reaches MaxQuestion, the finish state replaces it.
            /// </summary>
            internal void btnOk_Click(object a, EventArgs b)
            {
                activity.txtGramer.Visibility = ViewStates.Visible;
                if (percent < 70)
                {
                    activity.linText.SetBackgroundResource(Resource.Drawable.errorn);
                    activity.Action = "مرحله بعد";
                    activity.btnStart.Text = "برسی";
                    activity.counter++;
                    activity.topcounter++;
                    if (SplashScreen.Lang != "en")
                    {
                        activity.btnStart.Text = "مرحله بعد";
                    }
                }
                else
                {
                    activity.linText.SetBackgroundResource(Resource.Drawable.start);
                    activity.Action = "مرحله بعد";
                    activity.btnStart.Text = "برسی";
                    activity.counter++;
                    activity.topcounter++;
                    activity.RightAnswers++;
                    if (SplashScreen.Lang != "en")
                    {
                        activity.btnStart.Text = "مرحله بعد";
                    }
                }

                if (activity.topcounter == activity.MaxQuestion)
                {
                    activity.btnStart.Text = "پایان";
                    if (SplashScreen.Lang != "en")
                    {
                        activity.btnStart.Text = "پایان";
                    }
                    activity.Action = "پایان";
                }
                activity.popupWindow.Dismiss();
            }
        }
    }
}
