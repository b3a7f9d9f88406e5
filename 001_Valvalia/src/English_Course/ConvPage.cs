/*
 * Shows one conversation as a page of tappable words, each coloured by whether the learner knows
 * it, and lets the learner listen to it sentence by sentence. OnCreate starts a worker thread that
 * reads the known and unknown word files. Back on the UI thread, LoadText reads the story into str
 * and Texts and builds the clickable spannable ss and the background-only spannable ssLight.
 * Tapping a word opens a popup whose buttons move the word between the lists and recolour it in
 * both spannables. Playback, scrolling and the exam share the sentence index i and the Mode
 * string, which decides which spannable is restored after a touch. OnBackPressed writes the lists
 * back only after they were loaded.
 */
using System;
using System.Linq;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Widget;
using Android.Views;
using Android.Media;
using Android.Graphics;
using Android.Content;
using Android.Animation;
using Android.Speech.Tts;
using Android.Icu.Text;
using Android.Net;
using Java.Net;
using Plugin.InAppBilling;

namespace English_Course
{
    [Activity(Label = "مکالمات روزمره", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class ConvPage : Activity, MediaPlayer.IOnCompletionListener
    {
        ImageButton btn, btnF, btnB;
        TextView txt;
        ScrollView sv;
        ToggleButton tglScroll, tglExam;
        View actionBar;
        MediaPlayer player;
        ImageButton actionButon;
        RelativeLayout myrel;
        LinearLayout LoadingLayout;
        FrameLayout frameL;
        /// <summary>
        /// Indexed by rows of string arrays; kept as declared.
        /// </summary>
        string[][] mydic;
        Translate TrClass;
        Speaker sp;
        /// <summary>
        /// myBoxKnow holds known words and myBoxDontKnow holds the part before '/' of each
        /// unknown-word line, while myBoxDontKnowFull keeps those whole lines for writing back.
        /// myBoxNewWords collects lowercase story words found in neither list, and Texts holds the
        /// non-empty story lines, each handled as one sentence.
        /// </summary>
        List<string> myBoxKnow = new List<string>(), myBoxDontKnow = new List<string>(), myBoxDontKnowFull = new List<string>(), myBoxNewWords = new List<string>(), Texts = new List<string>();
        /// <summary>
        /// Number of sentences, equal to Texts.Count after the story is loaded; playback stops when
        /// i reaches it.
        /// </summary>
        int maxSen;
        /// <summary>
        /// Full story text, each file line followed by "\n"; every span offset in this class is an
        /// index into this string.
        /// </summary>
        string str;
        /// <summary>
        /// Current sentence index, shared by the play, forward and back buttons, the mp3 completion
        /// handler and onDoneSpeaking.
        /// </summary>
        int i;
        /// <summary>
        /// isplaying1 tracks mp3 playback through MediaPlayer and isplaying2 tracks text-to-speech
        /// playback; isscroll enables automatic scrolling to the current sentence.
        /// </summary>
        bool isscroll, isplaying1, isplaying2;
        /// <summary>
        /// Background colour for words in neither list; LoadText sets it before the first spans are
        /// built.
        /// </summary>
        string backColor;
        /// <summary>
        /// True only for stories whose codeID starts with "my": those are spoken with
        /// text-to-speech instead of per-sentence mp3 files.
        /// </summary>
        bool selectedVoice;
        string codeID, StoryName;
        bool IsTTSsupport;
        /// <summary>
        /// Set on the loader thread and read on the UI thread in OnBackPressed, hence volatile.
        /// </summary>
        volatile bool boxesLoaded;
        /// <summary>
        /// One of "txt", "speak" or "exam"; doLight uses it to pick the spannable to redisplay.
        /// </summary>
        string Mode;
        bool isMyStoryType;
        string level;
        string[][] EnglishDic, FarsiDic;
        int Selection2;
        PopupWindow popupWindowHelp;
        string localPath1, localPath2;
        string[][] Temp = new string[1][];
        /// <summary>
        /// Number of sentences made clickable by LoadExam; RandNumber draws from this range.
        /// </summary>
        int wordExamCounter;
        /// <summary>
        /// ss carries the clickable word spans, ssLight only background colours, ssExam clickable
        /// whole sentences, and strch the plain text with the current sentence coloured during
        /// playback.
        /// </summary>
        SpannableString ssExam, ss, ssLight, strch;
        /// <summary>
        /// examCounter counts correct answers in the current exam; examNumber is the index of the
        /// sentence last played in the exam.
        /// </summary>
        int examCounter, examNumber;
        ProgressDialog progress;
        PopupWindow popupWindow;
        string ttext;
        ObjectAnimator animator;
        /// <summary>
        /// space is the average line height in pixels and anim the scroll target computed from it
        /// in MoveScroll.
        /// </summary>
        int anim, space;
        /// <summary>
        /// lineCount is captured in BtnPlay_Click and bounds the line scan in GetLineOfTextStart.
        /// </summary>
        int lineStart, lineEnd, TextIndex, lineCount;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ConvPage);

            btn = FindViewById<ImageButton>(Resource.Id.imgbtn);
            btnF = FindViewById<ImageButton>(Resource.Id.imgbtnF);
            btnB = FindViewById<ImageButton>(Resource.Id.imgbtnB);
            txt = FindViewById<TextView>(Resource.Id.textView1);
            sv = FindViewById<ScrollView>(Resource.Id.scrolls);
            tglScroll = FindViewById<ToggleButton>(Resource.Id.toggleButton1);
            tglExam = FindViewById<ToggleButton>(Resource.Id.toggleButton2);
            LinearLayout a = FindViewById<LinearLayout>(Resource.Id.LayoutMiddle);
            LoadingLayout = FindViewById<LinearLayout>(Resource.Id.loadingLayout);
            frameL = FindViewById<FrameLayout>(Resource.Id.LayoutOut);
            myrel = FindViewById<RelativeLayout>(Resource.Id.myrel);
            txt.Gravity = GravityFlags.Center;
            // The content frame stays hidden until MyWorkerThread2 has built the text, and the
            // loading layout shows in the meantime.
            frameL.Visibility = ViewStates.Gone;

            // codeID selects the story folder and the file names; level and Selection2 are only
            // handed back to ConvListSub when leaving.
            codeID = (string)Intent.Extras.Get("codeID");
            StoryName = (string)Intent.Extras.Get("Name");
            Selection2 = (int)Intent.Extras.Get("Selection2");
            level = (string)Intent.Extras.Get("level");
            // The exam toggle starts hidden.
            tglExam.Visibility = ViewStates.Gone;

            Title = StoryName;
            // Placeholder text, replaced when LoadMyStory2 clears the view and LoadText sets the
            // spannable.
            txt.Text = "Open TeX allows you to Develop Skill in 'Reading' and 'Listening'.\nTo learn how to progress to the next step after completing 'Reading' and 'Listening' in this module, click the Help button at the bottom right corner.\nWhen 'Listening' to the story, if you did not understand parts, you can Tap on the story and Listen again.\nWhen some words on the list caused Difficulty, please Study and memorize them.";
            if (SplashScreen.Lang == "fa")
            {
                tglScroll.Typeface = SplashScreen.font;
                tglExam.Typeface = SplashScreen.font;
            }
            if (SplashScreen.MyTheme == "Black")
            {
                a.SetBackgroundResource(Resource.Drawable.background_black);
            }
            else if (SplashScreen.MyTheme == "White")
            {
                a.SetBackgroundResource(Resource.Drawable.background_white);
            }
            txt.SetTextIsSelectable(false);

            // Used by the word popup to look up a meaning off the UI thread.
            TrClass = new Translate(false);

            // The word lists must be loaded before LoadText picks colours, so the loader thread
            // calls LoadText itself once both files are read.
            new Thread(new ThreadStart(MyWorkerThread2)).Start();
            // Swaps ss and ssLight during drag gestures; see MyTouchListener.
            txt.SetOnTouchListener(new MyTouchListener(this));

            actionBar = LayoutInflater.Inflate(Resource.Layout.actionbar_layout, null);
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
            ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);
            actionButon = actionBar.FindViewById<ImageButton>(Resource.Id.highlight);
            try
            {
                // If creating the Speaker throws, the exception is caught and IsTTSsupport is set
                // to false.
                sp = new Speaker();
            }
            catch
            {
                IsTTSsupport = false;
            }
            SetToggleTexts();

            // This runs after SetToggleTexts, which checks the toggle and sets isscroll to true,
            // so auto-scroll actually starts off.
            isscroll = false;
            tglScroll.Checked = false;
            tglScroll.Click += (delegate
            {
                // Turning auto-scroll on scrolls straight away to the sentence at index i.
                if (tglScroll.Checked)
                {
                    isscroll = true;
                    MoveScroll();
                }
                else isscroll = false;
            });
            tglExam.Click += TglExam_Click;
            // Forward and back stay disabled until playback starts in BtnPlay_Click.
            btnB.Enabled = false;
            btnF.Enabled = false;
            btn.Click += BtnPlay_Click;
            btnF.Click += BtnForward_Click;
            btnB.Click += BtnBack_Click;
            actionButon.Click += delegate
            {
                MyHelpSpace();
            };
        }

        private void MyHelpSpace()
        {
            // A new help popup is inflated on every call; the close button and a touch outside
            // dismiss it.
            View popupView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.helppopup, null);
            popupWindowHelp = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Style.Animation;
            Button btnClose = (Button)popupView.FindViewById(Resource.Id.btnCloseHelp);
            TextView txtHelp = (TextView)popupView.FindViewById(Resource.Id.textHelp);
            TextView txtTitle = (TextView)popupView.FindViewById(Resource.Id.textView1);
            if (SplashScreen.Lang == "fa")
            {
                btnClose.Typeface = SplashScreen.font;
                txtHelp.Typeface = SplashScreen.font;
                txtTitle.Typeface = SplashScreen.font;
            }
            else
            {
                txtTitle.Text = "Help";
                btnClose.Text = "Close";
            }
            if (SplashScreen.Lang == "fa")
            {
                txtHelp.Text = "روی هر کلمه بزنید تا ترجمه آن را ببینید. برای شنیدن مکالمه دکمه پخش را بزنید.";
            }
            else
            {
                txtHelp.Text = "Tap a word to see its translation and mark whether you know it. Press play to listen to the conversation sentence by sentence, and use the arrow buttons to move between sentences.";
            }
            btnClose.Click += delegate
            {
                popupWindowHelp.Dismiss();
            };
            // Anchored to the scroll view and centred on the screen.
            popupWindowHelp.ShowAtLocation(sv, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Each toggle uses the same label for its on and off states, so its text does not change
        /// with its state.
        /// </summary>
        private void SetToggleTexts()
        {
            if (SplashScreen.Lang == "fa")
            {
                tglScroll.Text = "خودکار";
                tglScroll.TextOff = "خودکار";
                tglScroll.TextOn = "خودکار";
                tglScroll.Checked = true;
                isscroll = true;
                tglExam.Text = "غیرفعال";
                tglExam.TextOff = "غیرفعال";
                tglExam.TextOn = "غیرفعال";
                tglExam.Checked = false;
            }
            else
            {
                tglScroll.Text = "Auto";
                tglScroll.TextOff = "Auto";
                tglScroll.TextOn = "Auto";
                tglScroll.Checked = true;
                isscroll = true;
                tglExam.Text = "exam";
                tglExam.TextOff = "exam";
                tglExam.TextOn = "exam";
                tglExam.Checked = false;
            }
        }

        private void ShowExamDialog()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("WAIT!");
            alert.SetMessage("If you continue, you will lose the current exam, And we will have to start over! Do you want to continue anyway? ");
            alert.SetCancelable(false);
            alert.SetPositiveButton("Yes", delegate
            {
                // Yes starts the exam: it picks a random sentence index and plays that sentence's
                // mp3.
                DoExam(RandNumber());
            });
            alert.SetNegativeButton("No", delegate
            {
                // No leaves exam mode: the word spannable comes back and the playback controls are
                // re-enabled. The exam toggle ends up unchecked.
                Mode = "txt";
                wordExamCounter = 0;
                examCounter = 0;
                txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                btn.Enabled = true;
                btnB.Enabled = true;
                btnF.Enabled = true;
                tglScroll.Enabled = true;
                tglExam.Checked = true;
                tglExam.Checked = false;
            });
            alert.Show();
        }

        private void ToggleDisplayOption(ActionBarDisplayOptions option)
        {
            // XOR flips only the bits in option. SetDisplayOptions with option as the mask then
            // applies just that flipped bit, so ShowCustom goes from off to on or from on to off
            // and the other flags keep their values.
            ActionBarDisplayOptions options = ActionBar.DisplayOptions ^ option;
            ActionBar.SetDisplayOptions(options, option);
        }

        public void LoadMyStory2()
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Stories with a "my" prefix live in the shared MyStory folder and use text-to-speech.
            // Other stories get a folder named after codeID, which also holds the mp3 files that
            // RealSpeak plays.
            if (codeID.Substring(0, 2) == "my")
            {
                folderPath += "/MyStory/";
                isMyStoryType = true;
                selectedVoice = true;
            }
            else
            {
                folderPath = folderPath + "/" + codeID + "/";
            }
            string localPath = System.IO.Path.Combine(folderPath, codeID + ".txt");
            txt.Text = "";
            string storyText = "";
            using (var reader = new StreamReader(localPath))
            {
                string line;
                // str keeps every line, empty ones included, while Texts gets only the non-empty
                // ones. For the lines "A", "" and "B", str becomes "A\n\nB\n" and Texts becomes
                // ["A", "B"].
                while ((line = reader.ReadLine()) != null)
                {
                    storyText = storyText + line + "\n";
                    if (line != "") Texts.Add(line);
                }
            }
            str = storyText;
        }

        public void LoadMyBox1()
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            folderPath += "/MyBox/";
            string fileName = "myBoxKnow.txt";
            // The path is kept so that OnBackPressed can rewrite this file through CreateMyBox1.
            localPath1 = System.IO.Path.Combine(folderPath, fileName);
            using (var reader = new StreamReader(localPath1))
            {
                string mybog;
                while ((mybog = reader.ReadLine()) != null)
                {
                    myBoxKnow.Add(mybog);
                }
            }
        }

        public void LoadMyBox2()
        {
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            folderPath += "/MyBox/";
            string fileName = "myBoxDontKnow.txt";
            localPath2 = System.IO.Path.Combine(folderPath, fileName);
            using (var reader = new StreamReader(localPath2))
            {
                string mybog;
                while ((mybog = reader.ReadLine()) != null)
                {
                    // Each line has the form "key/rest". The key goes into myBoxDontKnow for
                    // lookups and the whole line into myBoxDontKnowFull, so that it is written
                    // back unchanged; "apple/Apple" gives the key "apple".
                    Temp[0] = mybog.Split('/');
                    myBoxDontKnow.Add(Temp[0][0]);
                    myBoxDontKnowFull.Add(mybog);
                }
            }
        }

        public void CreateMyBox1()
        {
            // Opens in append mode. OnBackPressed empties the file first, so the net effect is a
            // full rewrite from myBoxKnow. Null entries are skipped.
            using (var writer = new StreamWriter(localPath1, true))
            {
                foreach (var s in myBoxKnow)
                {
                    if (s != null) writer.WriteLine(s);
                }
            }
        }

        public void CreateMyBox2()
        {
            // Same append-after-truncate pattern as CreateMyBox1, writing the full "key/rest"
            // lines.
            using (var writer = new StreamWriter(localPath2, true))
            {
                foreach (var s in myBoxDontKnowFull)
                {
                    if (s != null) writer.WriteLine(s);
                }
            }
        }

        public void LoadExam()
        {
            // In the exam every sentence of Texts becomes one clickable span with no colours. Its
            // tap passes the whole sentence to DoIt, where it is compared with Texts[examNumber].
            ssExam = new SpannableString(str);
            if (tglExam.Checked)
            {
                txt.SetText(str, TextView.BufferType.Spannable);
                wordExamCounter = 0;
                foreach (string w in Texts)
                {
                    MyClickableSpan clickableSpanw = new MyClickableSpan(this, w, "");
                    // Plain IndexOf finds the first occurrence, so a repeated sentence is always
                    // mapped to its first position in str.
                    int n = str.IndexOf(w);
                    ssExam.SetSpan(clickableSpanw, n, n + w.Length, SpanTypes.ExclusiveExclusive);
                    wordExamCounter++;
                }
                txt.SetText(ssExam, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
        }

        public void LoadText()
        {
            // Only the first call loads the story. Later calls, such as the one after "know
            // fully", rebuild the spans from the same str with the updated lists.
            if (str == null)
            {
                backColor = "#FF80DEEA";
                LoadMyStory2();
                maxSen = Texts.Count;
            }
            ss = new SpannableString(str);
            string[] separator = { "-", " ", ".", "[", "]", "\n", "(", ")", "'", ",", "!", "?", ":", ";", "\"" };
            // Tokens that are all digits are dropped. Distinct is case-sensitive, so "The" and
            // "the" are handled as two separate tokens.
            string[] words = str.Split(separator, StringSplitOptions.RemoveEmptyEntries).Where(x => !x.All(char.IsDigit)).Distinct().ToArray();
            foreach (string word in words)
            {
                // Known words get an empty colour, which MyClickableSpan treats as no background.
                // Unknown words get yellow, and all others keep backColor and are recorded in
                // lowercase as new words. With "hello" known and the text "Hello world", "Hello"
                // gets no colour and "world" is added to myBoxNewWords.
                string color = backColor;
                if (myBoxKnow.Contains(word) || myBoxKnow.Contains(word.ToLower()))
                {
                    color = "";
                }
                else if (myBoxDontKnow.Contains(word) || myBoxDontKnow.Contains(word.ToLower()))
                {
                    color = "#FFFFEB3B";
                }
                else if (!myBoxNewWords.Contains(word.ToLower()))
                {
                    myBoxNewWords.Add(word.ToLower());
                }
                try
                {
                    // Spans every whole-word occurrence. Each FindWordIndex2 search starts one
                    // character after the previous hit.
                    int n = FindWordIndex(str, word);
                    while (n != -1)
                    {
                        ss.SetSpan(new MyClickableSpan(this, word, color), n, n + word.Length, SpanTypes.ExclusiveExclusive);
                        n = FindWordIndex2(str, word, n + 1);
                    }
                }
                catch
                {
                }
            }
            // LoadTextLight also displays ssLight, but ss is set right after it, so ss is what
            // shows in txt mode.
            LoadTextLight();
            Mode = "txt";
            txt.SetText(ss, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        public void LoadTextLight()
        {
            ssLight = new SpannableString(str);
            // This separator list differs from the one in LoadText; it has digits but no "!", "?",
            // ":" or ";", so tokens such as "you?" can appear here and get their own background
            // spans.
            string[] separator = { "-", " ", "7", ".", "â€œ", "[", "]", "Ê¼", "1", "2", "3", "4", "5", "\n", "6", "8", "(", "9", "0", ")", "'", "," };
            string[] words = str.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            foreach (string t in words)
            {
                if (t.All(char.IsDigit))
                {
                    // Rebuilds the array without each all-digit token. The foreach keeps walking
                    // the original array, so the reassignment does not disturb the loop.
                    var templist = new List<string>(words);
                    templist.Remove(t);
                    words = templist.ToArray();
                }
            }
            string[] temp = words.Distinct().ToArray();
            foreach (string e in temp)
            {
                // n holds the previous hit and m the current one. Known words get no span, unknown
                // words yellow, and all others backColor.
                int n = FindWordIndex(str, e);
                int m = n;
                while (true)
                {
                    if (m != -1)
                    {
                        if (myBoxKnow.Contains(e) || myBoxKnow.Contains(e.ToLower()))
                        {
                        }
                        else if (myBoxDontKnow.Contains(e) || myBoxDontKnow.Contains(e.ToLower()))
                        {
                            ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor("#FFFFEB3B")), m, m + e.Length, SpanTypes.ExclusiveExclusive);
                        }
                        else
                        {
                            ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(backColor)), m, m + e.Length, SpanTypes.ExclusiveExclusive);
                        }
                    }
                    m = FindWordIndex2(str, e, n + 1);
                    if (m == -1) break;
                    n = m;
                }
            }
            txt.SetText(ssLight, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Adds a clickable span over every whole-word occurrence of word in str and then displays
        /// sp, so sp must be built over str. If the word is absent it returns before redisplaying.
        /// </summary>
        public void ClickableOneWord(SpannableString sp, string word, string bgColor)
        {
            int index = 0;
            int index2 = 0;
            MyClickableSpan clickableSpan;
            index = FindWordIndex(str, word);
            if (index == -1) return;
            clickableSpan = new MyClickableSpan(this, word, bgColor);
            sp.SetSpan(clickableSpan, index, index + word.Length, SpanTypes.ExclusiveExclusive);
            while (true)
            {
                index2 = FindWordIndex2(str, word, index + 1);
                if (index2 == -1) break;
                clickableSpan = new MyClickableSpan(this, word, bgColor);
                sp.SetSpan(clickableSpan, index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index = index2;
            }
            txt.SetText(sp, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Same as the overload above, but also passes a text colour; an empty colour leaves that
        /// paint attribute unchanged.
        /// </summary>
        public void ClickableOneWord(SpannableString sp, string word, string bgColor, string forColor)
        {
            int index = 0;
            int index2 = 0;
            MyClickableSpan clickableSpan;
            index = FindWordIndex(str, word);
            if (index == -1) return;
            clickableSpan = new MyClickableSpan(this, word, bgColor, forColor);
            sp.SetSpan(clickableSpan, index, index + word.Length, SpanTypes.ExclusiveExclusive);
            while (true)
            {
                index2 = FindWordIndex2(str, word, index + 1);
                if (index2 == -1) break;
                clickableSpan = new MyClickableSpan(this, word, bgColor, forColor);
                sp.SetSpan(clickableSpan, index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index = index2;
            }
            txt.SetText(sp, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Background-only counterpart for ssLight. It does not redisplay, because ssLight is shown
        /// only when doLight asks for it.
        /// </summary>
        public void SpanableLightOneWord(string word, string bgColor)
        {
            int index = 0;
            int index2 = 0;
            index = FindWordIndex(str, word);
            if (index == -1) return;
            ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(bgColor)), index, index + word.Length, SpanTypes.ExclusiveExclusive);
            while (true)
            {
                index2 = FindWordIndex2(str, word, index + 1);
                if (index2 == -1) break;
                ssLight.SetSpan(new BackgroundColorSpan(Color.ParseColor(bgColor)), index2, index2 + word.Length, SpanTypes.ExclusiveExclusive);
                index = index2;
            }
        }

        /// <summary>
        /// Returns the first index where word stands alone: the character before it and the
        /// character after it must both be in symbolWords, and the start of the text counts as a
        /// space. For the text "scatter cat." and the word "cat", the hit at 1 is rejected because
        /// it follows "s", and 8 is returned.
        /// </summary>
        public int FindWordIndex(string text, string word)
        {
            string[] symbolWords = { " ", ".", "\n", ",", ":", "-", "!", "?", "'", "\"", ";", "(", ")", "ØŒ", "â€œ", "â€" };
            string x, y;
            int index = text.IndexOf(word);
            if (index == -1)
            {
                return (-1);
            }
            // Reads the character after the match, so a match must not end the text; story text
            // always ends with "\n".
            y = text.Substring(index + word.Length, 1);
            if (index == 0) x = " ";
            else x = text.Substring(index - 1, 1);
            // The outer scan checks the following character against the list, the inner scan
            // checks the preceding one, and only both matching returns.
            while (true)
            {
                for (int i = 0; i < symbolWords.Length; i++)
                {
                    if (y == symbolWords[i])
                    {
                        for (int j = 0; j < symbolWords.Length; j++)
                        {
                            if (x == symbolWords[j])
                            {
                                return (index);
                            }
                        }
                    }
                }
                index = text.IndexOf(word, (index + 1));
                if (index == -1)
                {
                    return (-1);
                }
                y = text.Substring(index + word.Length, 1);
                // Once this loop is running the index is at least 1, so index - 1 is always valid
                // here.
                x = text.Substring(index - 1, 1);
            }
        }

        /// <summary>
        /// Same boundary search as FindWordIndex, but only from startindex onward. Callers pass the
        /// previous hit plus one to step through all occurrences.
        /// </summary>
        public int FindWordIndex2(string text, string word, int startindex)
        {
            string[] symbolWords = { " ", ".", "\n", ",", ":", "-", "!", "?", "'", "\"", ";", "(", ")", "ØŒ", "â€œ", "â€" };
            string x, y;
            int index = text.IndexOf(word, startindex);
            if (index == -1)
            {
                return (-1);
            }
            y = text.Substring(index + word.Length, 1);
            if (index == 0) x = " ";
            else x = text.Substring(index - 1, 1);
            while (true)
            {
                for (int i = 0; i < symbolWords.Length; i++)
                {
                    if (y == symbolWords[i])
                    {
                        for (int j = 0; j < symbolWords.Length; j++)
                        {
                            if (x == symbolWords[j])
                            {
                                return (index);
                            }
                        }
                    }
                }
                index = text.IndexOf(word, (index + 1));
                if (index == -1)
                {
                    return (-1);
                }
                y = text.Substring(index + word.Length, 1);
                x = text.Substring(index - 1, 1);
            }
        }

        public void DoExam(int randNumber)
        {
            // Remembers which sentence is playing, so that DoIt can check the learner's tap
            // against Texts[examNumber].
            examNumber = randNumber;
            RealSpeak(randNumber);
        }


        public int RandNumber()
        {
            Random rnd = new Random();
            // The upper bound of Next is exclusive, so with 5 sentences this returns 0 to 3.
            int number = rnd.Next(0, (wordExamCounter - 1));
            return number;
        }

        /// <summary>
        /// Builds the popup for a tapped item. Outside the exam it lets the learner hear the word,
        /// see its meaning and move it between the lists; in exam mode it grades the tapped
        /// sentence instead of showing the popup.
        /// </summary>
        public void DoIt(string w)
        {
            View popupView;
            ImageButton btnA;
            popupView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.mypopup, null);
            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.Animation;
            btnA = (ImageButton)popupView.FindViewById(Resource.Id.horn3);
            TextView txtPopup = (TextView)popupView.FindViewById(Resource.Id.textPopup);
            TextView txtTranslate = (TextView)popupView.FindViewById(Resource.Id.textView1);
            Button btnConfirm = (Button)popupView.FindViewById(Resource.Id.btnConfirm);
            Button btnEdit = (Button)popupView.FindViewById(Resource.Id.btnEdit);
            Button btnKnowBlue = (Button)popupView.FindViewById(Resource.Id.btnKnow);
            if (SplashScreen.Lang == "fa")
            {
                btnConfirm.Typeface = SplashScreen.font;
                btnEdit.Typeface = SplashScreen.font;
                btnKnowBlue.Typeface = SplashScreen.font;
                txtTranslate.Typeface = SplashScreen.font;
            }
            else
            {
                btnConfirm.Text = "KNOW";
                btnEdit.Text = "DON\'T\nKNOW";
                btnKnowBlue.Text = "KNOW FULLY";
            }
            // The meaning lookup runs off the UI thread, and the label is filled in on the UI
            // thread when it returns.
            new Thread(new ThreadStart(MyWorkerThread3)).Start();
            txtPopup.Text = w;
            void MyWorkerThread3()
            {
                ttext = TrClass.StemMeaning(w);
                RunOnUiThread(delegate
                {
                    txtTranslate.Text = ttext;
                    ttext = "";
                });
            }
            btnA.Click += (delegate
            {
                sp.Speak(w);
            });
            btnConfirm.Click += (delegate
            {
                // Know: clears the highlight for the lowercase and the capitalised forms in both
                // spannables. The word then moves into myBoxKnow and out of both unknown lists;
                // only the exact "lower/original" line is removed.
                ClickableOneWord(ss, w.ToLower(), "#00000000");
                ClickableOneWord(ss, UppercaseFirst(w), "#00000000");
                SpanableLightOneWord(w.ToLower(), "#00000000");
                SpanableLightOneWord(UppercaseFirst(w), "#00000000");
                myBoxNewWords.Remove(w.ToLower());
                if (!myBoxKnow.Contains(w.ToLower())) myBoxKnow.Add(w.ToLower());
                if (myBoxDontKnow.Contains(w.ToLower())) myBoxDontKnow.Remove(w.ToLower());
                if (myBoxDontKnowFull.Contains(w.ToLower() + ("/" + w))) myBoxDontKnowFull.Remove(w.ToLower() + ("/" + w));
            });
            btnEdit.Click += (delegate
            {
                // Don't know: paints both forms yellow and adds the word to the unknown lists. For
                // "Apple", "apple" goes into myBoxDontKnow and "apple/Apple" into
                // myBoxDontKnowFull.
                ClickableOneWord(ss, w.ToLower(), "#FFFFEB3B", "");
                ClickableOneWord(ss, UppercaseFirst(w), "#FFFFEB3B", "");
                SpanableLightOneWord(w.ToLower(), "#FFFFEB3B");
                SpanableLightOneWord(UppercaseFirst(w), "#FFFFEB3B");
                if (myBoxNewWords.Contains(w.ToLower())) myBoxNewWords.Remove(w.ToLower());
                if (myBoxKnow.Contains(w.ToLower())) myBoxKnow.Remove(w.ToLower());
                if (!myBoxDontKnow.Contains(w.ToLower())) myBoxDontKnow.Add(w.ToLower());
                if (!myBoxDontKnowFull.Contains(w.ToLower() + ("/" + w))) myBoxDontKnowFull.Add(w.ToLower() + ("/" + w));
            });
            btnKnowBlue.Click += (delegate
            {
                // Know fully marks every word still in myBoxNewWords as known. The loop runs on a
                // worker thread behind a progress dialog, then LoadText rebuilds the spans on the
                // UI thread and the new-word list is emptied.
                if (SplashScreen.Lang == "fa")
                {
                    progress = ProgressDialog.Show(this, "لطفا صبر کنید", "در حال ذخیره کلمات...", false);
                }
                else
                {
                    progress = ProgressDialog.Show(this, "Please Wait", "Saving words...", false);
                }
                new Thread(new ThreadStart(MyWorkerThread5)).Start();
            });
            void MyWorkerThread5()
            {
                for (int n = 0; n < myBoxNewWords.Count; n++)
                {
                    if (myBoxNewWords[n] != null)
                    {
                        myBoxKnow.Add(myBoxNewWords[n].ToLower());
                        myBoxDontKnow.Remove(myBoxNewWords[n].ToLower());
                    }
                }
                RunOnUiThread(delegate
                {
                    LoadText();
                    myBoxNewWords = new List<string>();
                    btnKnowBlue.Enabled = false;
                    progress.Dismiss();
                });
            }
            // Outside the exam the popup is shown. In exam mode w is a whole sentence from
            // LoadExam and is compared with the sentence that was just played.
            if (!tglExam.Checked)
            {
                popupWindow.ShowAtLocation(btn, GravityFlags.Bottom, 0, 0);
            }
            else if (w == Texts[examNumber])
            {
                // A correct tap turns the sentence black. Three correct answers end the exam and
                // reset the counter; otherwise another random sentence plays.
                examCounter++;
                ClickableOneWord(ssExam, w, "", "#000000");
                Toast.MakeText(this, "Well Done", ToastLength.Short).Show();
                if (examCounter == 3)
                {
                    AlertDialog.Builder alert = new AlertDialog.Builder(this);
                    alert.SetTitle("EXAM!");
                    alert.SetMessage("Exam Finished\nYou Should Think A Lot to Understand Better! ");
                    alert.SetCancelable(false);
                    alert.SetPositiveButton("Do it again!", delegate
                    {
                        Mode = "txt";
                        txt.SetText(ss, TextView.BufferType.Spannable);
                        txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                        btn.Enabled = true;
                        btnB.Enabled = true;
                        btnF.Enabled = true;
                        tglScroll.Enabled = true;
                        tglExam.Checked = false;
                    });
                    alert.Show();
                    examCounter = 0;
                }
                else
                {
                    DoExam(RandNumber());
                }
            }
            else
            {
                // A wrong tap greys the sentence and replays the same mp3.
                ClickableOneWord(ssExam, w, "", "#B3B3B3");
                Toast.MakeText(this, "Try Again", ToastLength.Short).Show();
                DoExam(examNumber);
            }
        }

        /// <summary>
        /// Capitalises only the first character, so "apple" becomes "Apple"; null or empty input
        /// returns "".
        /// </summary>
        public string UppercaseFirst(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        /// <summary>
        /// Drops the last num characters, so "hello" with 2 gives "hel"; null or empty input
        /// returns "".
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            if (string.IsNullOrEmpty(s)) return string.Empty;
            int ChopAt = s.Length - num;
            return s.Remove(ChopAt);
        }

        public void SpeakText(bool speakVoice, int num)
        {
            // The scroll position follows i, while the highlight and the audio use num; every
            // caller passes i as num.
            if (isscroll) MoveScroll();
            if (string.IsNullOrEmpty(Texts[i]))
            {
                txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                i = 0;
                return;
            }
            // ShowWordInColor replaces the view's text with plain text, so no word spans are
            // tappable while a sentence is highlighted.
            ShowWordInColor(txt, str, Texts[num], "#FFFFEB3B");
            if (speakVoice)
            {
                // Text-to-speech speaks the sentence with everything up to its last "-" removed
                // (see GetRealText). Otherwise the mp3 for sentence i plays.
                sp.Speak(GetRealText(Texts[num]));
                isplaying2 = true;
            }
            else RealSpeak(i);
        }

        /// <summary>
        /// Playback position in milliseconds, or 0 when no player exists.
        /// </summary>
        public double CurrentPosition()
        {
            if (player != null)
            {
                return player.CurrentPosition;
            }
            else return 0;
        }

        public void MoveScroll()
        {
            try
            {
                space = txt.Layout.Height / txt.Layout.LineCount;
                TextIndex = FindWordIndex(str, Texts[i]);
                int a = GetLineOfTextStart(TextIndex);
                anim = space * a;
                anim++;
                animator = ObjectAnimator.OfInt(sv, "scrollY", anim);
                animator.SetDuration(1800);
                animator.Start();
            }
            catch
            {
            }
        }

        public int GetLineOfTextStart(int index)
        {
            int temp = 0;
            for (int a = 0; a <= lineCount; a++)
            {
                lineStart = txt.Layout.GetLineStart(a);
                // GetLineEnd is exclusive, so subtracting one makes lineEnd the last index on the
                // line.
                lineEnd = txt.Layout.GetLineEnd(a) - 1;
                if (lineStart > index)
                {
                    continue;
                }
                if (index > lineEnd)
                {
                    continue;
                }
                temp = a;
                break;
            }
            return temp;
        }

        private void ShowWordInColor(TextView g, string t, string p, string c)
        {
            int n;
            // Resets the view to plain text t, colours the first whole-word occurrence of p, and
            // keeps the result in strch so that doLight can restore it in speak mode.
            g.SetText(t, TextView.BufferType.Spannable);
            strch = new SpannableString(g.Text);
            n = FindWordIndex(t, p);
            strch.SetSpan(new ForegroundColorSpan(Color.ParseColor(c)), n, n + p.Length, SpanTypes.ExclusiveExclusive);
            strch.SetSpan(new StyleSpan(TypefaceStyle.Normal), n, n + p.Length, SpanTypes.ExclusiveExclusive);
            g.TextFormatted = strch;
            g.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Advances text-to-speech playback after a sentence. At the end it restores ss and steps i
        /// back one, so i stays on the last sentence; for 3 sentences i goes from 3 back to 2.
        /// </summary>
        public void onDoneSpeaking()
        {
            if (isplaying2)
            {
                i++;
                if (i < maxSen)
                {
                    sp.Stop();
                    SpeakText(true, i);
                    isplaying2 = true;
                    return;
                }
                Mode = "txt";
                isplaying2 = false;
                sp.Stop();
                btn.SetImageResource(Resource.Drawable.play);
                txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                btnB.Enabled = false;
                btnF.Enabled = false;
                i--;
            }
        }

        public void RealSpeak(int jj)
        {
            // The mp3 for sentence jj is named codeID followed by jj + 1: for codeID "abc",
            // sentence 0 is "abc1.mp3" in the story's folder.
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + ("/" + codeID + "/");
            string fileName = codeID + (jj + 1).ToString() + ".mp3";
            Android.Net.Uri androidUri = Android.Net.Uri.Parse(System.IO.Path.Combine(folderPath, fileName));
            player = new MediaPlayer();
            player.SetDataSource(this, androidUri);
            player.SetOnCompletionListener(this);
            // Prepare is synchronous. The completion listener is this activity, so OnCompletion
            // chains to the next sentence.
            player.Prepare();
            player.Start();
            isplaying1 = true;
        }

        /// <summary>
        /// Moves to the next sentence and plays it. After the last one it releases the player,
        /// restores ss and resets i to 0, unlike the text-to-speech path, which leaves i on the
        /// last sentence.
        /// </summary>
        public void OnCompletion(MediaPlayer player)
        {
            i++;
            if (i < maxSen)
            {
                player.Stop();
                player.Release();
                SpeakText(selectedVoice, i);
                return;
            }
            player.Stop();
            player.Release();
            player = null;
            isplaying1 = false;
            btn.SetImageResource(Resource.Drawable.play);
            txt.SetText(ss, TextView.BufferType.Spannable);
            txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            btnB.Enabled = false;
            btnF.Enabled = false;
            Mode = "txt";
            i = 0;
        }

        public override void OnBackPressed()
        {
            // The lists are rewritten only when the loader thread finished; otherwise saving would
            // replace the files with lists that were never filled. Each file is emptied and then
            // refilled by the append writers.
            if (boxesLoaded)
            {
                System.IO.File.WriteAllText(localPath1, string.Empty);
                System.IO.File.WriteAllText(localPath2, string.Empty);
                CreateMyBox1();
                CreateMyBox2();
            }
            try
            {
                sp.Stop();
            }
            catch { }
            base.OnBackPressed();
            if (isplaying1)
            {
                player.Stop();
                player.Release();
            }
            // Returns to ConvListSub with the level and selection this page was opened with; this
            // local i hides the sentence index field.
            Intent i = new Intent(this, typeof(ConvListSub));
            i.PutExtra("level", level);
            i.PutExtra("Selection", Selection2);
            StartActivity(i);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Removes everything up to and including the last "-": "A-Hi there" becomes "Hi there".
        /// Text without "-" gives LastIndexOf -1, so nothing is removed.
        /// </summary>
        public string GetRealText(string str)
        {
            int IndexOfSemicolon = str.LastIndexOf("-") + 1;
            return str.Remove(0, IndexOfSemicolon);
        }

        /// <summary>
        /// Redisplays the spannable that fits the current mode. In txt mode ism chooses between the
        /// background-only ssLight and the clickable ss.
        /// </summary>
        public void doLight(bool ism)
        {
            if (Mode == "txt")
            {
                if (ism) txt.SetText(ssLight, TextView.BufferType.Spannable);
                else txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
            else if (Mode == "speak")
            {
                txt.SetText(strch, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
            else if (Mode == "exam")
            {
                txt.SetText(ssExam, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
        }

        void MyWorkerThread2()
        {
            // Reads both word files off the UI thread. Building spans and changing views have to
            // happen on the UI thread, so LoadText is posted there.
            LoadMyBox1();
            LoadMyBox2();
            boxesLoaded = true;
            RunOnUiThread(delegate
            {
                LoadText();
                LoadingLayout.Visibility = ViewStates.Gone;
                frameL.Visibility = ViewStates.Visible;
            });
        }

        void TglExam_Click(object sender, EventArgs e)
        {
            try
            {
                // Pausing is wrapped because player may be null when nothing was played yet.
                player.Pause();
            }
            catch { }
            sp.Stop();
            if (tglExam.Checked)
            {
                // Exam mode disables playback and auto-scroll, builds ssExam, and asks for
                // confirmation before the first sentence plays.
                Mode = "exam";
                btn.Enabled = false;
                btnB.Enabled = false;
                btnF.Enabled = false;
                tglScroll.Enabled = false;
                LoadExam();
                ShowExamDialog();
            }
            else
            {
                Mode = "txt";
                txt.SetText(ss, TextView.BufferType.Spannable);
                txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                btn.Enabled = true;
                btnB.Enabled = true;
                btnF.Enabled = true;
                tglScroll.Enabled = true;
            }
        }

        void BtnPlay_Click(object sender, EventArgs e)
        {
            // Toggles between txt and speak; exam mode leaves Mode unchanged.
            if (Mode == "txt")
            {
                Mode = "speak";
            }
            else if (Mode == "speak")
            {
                Mode = "txt";
            }
            // The line count is captured for GetLineOfTextStart while the full text is laid out.
            lineCount = txt.Layout.LineCount;
            if (selectedVoice)
            {
                if (isplaying2)
                {
                    isplaying2 = false;
                    sp.Stop();
                    btn.SetImageResource(Resource.Drawable.play);
                    txt.SetText(ss, TextView.BufferType.Spannable);
                    txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    btnB.Enabled = false;
                    btnF.Enabled = false;
                }
                else
                {
                    // Playback resumes from the current i rather than from the start, so stopping
                    // and playing again repeats the current sentence.
                    btnB.Enabled = true;
                    btnF.Enabled = true;
                    btn.SetImageResource(Resource.Drawable.pause);
                    SpeakText(selectedVoice, i);
                }
            }
            else
            {
                if (isplaying1)
                {
                    player.Pause();
                    player.Stop();
                    player = null;
                    isplaying1 = false;
                    btn.SetImageResource(Resource.Drawable.play);
                    txt.SetText(ss, TextView.BufferType.Spannable);
                    txt.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    btnB.Enabled = false;
                    btnF.Enabled = false;
                }
                else
                {
                    btnB.Enabled = true;
                    btnF.Enabled = true;
                    btn.SetImageResource(Resource.Drawable.pause);
                    isplaying1 = true;
                    SpeakText(selectedVoice, i);
                }
            }
            // The exam cannot be switched on while either kind of playback is running.
            if (isplaying1 || isplaying2)
            {
                tglExam.Enabled = false;
            }
            else
            {
                tglExam.Enabled = true;
            }
        }

        void BtnForward_Click(object sender, EventArgs e)
        {
            // The button is disabled while handling, so repeated taps do not overlap. i is clamped
            // at maxSen - 1: with 4 sentences and i at 3, it goes to 4 and back to 3, and the last
            // sentence replays.
            btnF.Enabled = false;
            if (selectedVoice)
            {
                sp.Stop();
                i++;
                if (i >= maxSen)
                {
                    i = maxSen - 1;
                }
                try
                {
                    SpeakText(selectedVoice, i);
                }
                catch { }
            }
            else
            {
                // The current mp3 is stopped before the next sentence starts.
                if (isplaying1)
                {
                    player.Pause();
                    player.Stop();
                    player = null;
                    isplaying1 = false;
                }
                i++;
                if (i >= maxSen)
                {
                    i = maxSen - 1;
                }
                SpeakText(selectedVoice, i);
            }
            btnF.Enabled = true;
        }

        void BtnBack_Click(object sender, EventArgs e)
        {
            btnB.Enabled = false;
            // With text-to-speech, i goes back two and speech stops without starting a new
            // sentence. If onDoneSpeaking runs next, it adds one before speaking, so the previous
            // sentence plays. When text-to-speech is not playing, this branch does nothing.
            if (selectedVoice && isplaying2)
            {
                i--;
                i--;
                if (i < 0)
                {
                    i = 0;
                }
                sp.Stop();
            }
            if (!selectedVoice)
            {
                if (isplaying1)
                {
                    player.Pause();
                    player.Stop();
                    player = null;
                    isplaying1 = false;
                }
                // With mp3 audio, i steps back one, is clamped at 0, and that sentence plays.
                i--;
                if (i < 0)
                {
                    i = 0;
                }
                SpeakText(selectedVoice, i);
            }
            btnB.Enabled = true;
        }

        public partial class MyClickableSpan : Android.Text.Style.ClickableSpan
        {
            /// <summary>
            /// A span for one tapped word or sentence, carrying optional background and text
            /// colours; an empty string leaves that colour unchanged.
            /// </summary>
            public Action<View> Click;
            private ConvPage _parent;
            private String _word;
            private string _bgColor, _forColor;
            public string text;
            public MyClickableSpan(ConvPage p_parent, string p_word, string p_bgColor) : this(p_parent, p_word, p_bgColor, "")
            {
            }
            public MyClickableSpan(ConvPage p_parent, string p_word, string p_bgColor, string p_forColor)
            {
                _parent = p_parent;
                _word = p_word;
                _bgColor = p_bgColor;
                _forColor = p_forColor;
            }
            public override void OnClick(View widget)
            {
                // The tap is handed to a thread that posts DoIt back to the UI thread, so the
                // popup opens after the current click dispatch has returned.
                new Thread(new ThreadStart(MyWorkerThread4)).Start();
                void MyWorkerThread4()
                {
                    _parent.RunOnUiThread(delegate
                    {
                        _parent.DoIt(_word);
                    });
                }
            }
            public override void UpdateDrawState(TextPaint ds)
            {
                // Underlines are always removed; colours are applied only when given.
                ds.UnderlineText = false;
                if (_bgColor != string.Empty)
                {
                    ds.BgColor = Android.Graphics.Color.ParseColor(_bgColor);
                }
                if (_forColor != string.Empty)
                {
                    ds.Color = Android.Graphics.Color.ParseColor(_forColor);
                }
            }
        }

        /// <summary>
        /// During a drag the view shows ss, and when the gesture is cancelled (for example when the
        /// parent ScrollView takes over the scroll) it shows ssLight.
        /// </summary>
        public class MyTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            private ConvPage _parent;
            public MyTouchListener(ConvPage parent)
            {
                _parent = parent;
            }
            public bool OnTouch(View v, MotionEvent e)
            {
                if (e.Action == MotionEventActions.Cancel)
                {
                    _parent.doLight(true);
                    return true;
                }
                else if (e.Action == MotionEventActions.Move)
                {
                    _parent.doLight(false);
                    return true;
                }
                // Move and Cancel are consumed. Other actions return false, so the TextView's link
                // movement method still receives down and up events and the spans stay tappable.
                return false;
            }
        }
    }
}
