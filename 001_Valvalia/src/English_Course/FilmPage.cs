/*
 * Plays a lesson video next to its transcript, highlights the sentence being spoken and shows its
 * translation, and lets the learner sort transcript words into known and not-known lists. OnCreate
 * wires the views and starts a background thread that reads the two word-history files; back on
 * the UI thread, LoadText reads the subtitle file, builds the transcript string and its colored
 * clickable word spans, and points the VideoView at the video. A Handler runnable calls
 * UpdatePlayback every delay_RATE milliseconds, which moves the seekbar and, while playing, lets
 * DoHighLight pick the subtitle whose time range holds the position. Tapping a word opens DoIt's
 * popup, whose buttons move the word between lists and recolor it, and OnBackPressed rewrites both
 * history files from those lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Speech;
using Android.Speech.Tts;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Text.Method;
using Android.Media;
using Android.Net;
using Android.Text.Style;
using Android.Database;
using Android.Runtime;
using Android.Animation;

namespace English_Course
{
	[Activity (Label = "فیلم", Theme="@android:style/Theme.Holo.NoActionBar" , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
	public partial class FilmPage : Activity,MediaPlayer.IOnCompletionListener, SeekBar.IOnSeekBarChangeListener ,ISurfaceHolderCallback
	{
		ImageButton btn,btnF,btnB;
		TextView txt,txt2;
		ScrollView sv;
		SeekBar seekbar;
		LinearLayout linroot;
		RelativeLayout videolayout,myrel;
		VideoView videoView;
		FrameLayout frameL;
		string [][] mydic;
		Speaker sp;
		bool IsTTSsupport;
		Translate TrClass;

		/// <summary>
		/// Lines of Words.txt, one known word per line; words marked known in the popup are added
		/// here in lower case.
		/// </summary>
		List<string> myBoxKnow = new List<string>();
		/// <summary>
		/// First '/'-separated field of each NewWords.txt line, used for lookups, while
		/// myBoxDontKnowFull keeps the whole line so the file can be written back unchanged.
		/// </summary>
		List<string> myBoxDontKnow = new List<string>();
		List<string> myBoxDontKnowFull = new List<string>();
		/// <summary>
		/// Lower-cased transcript words found in neither list when LoadText colored them; asga
		/// moves all of them into the known list at once.
		/// </summary>
		List<string> myBoxNewWords = new List<string>();
		/// <summary>
		/// One entry per subtitle line: the English sentence here and its translation at the same
		/// index in TextsFa.
		/// </summary>
		List<string> Texts = new List<string>();
		List<string> TextsFa = new List<string>();

		int maxSen;
		/// <summary>
		/// Transcript built by LoadMyStory2 with each sentence padded by a space on both sides, so
		/// it always ends in a space and every word has a character after it.
		/// </summary>
		string str;
		/// <summary>
		/// Index of the subtitle currently highlighted; the forward and back buttons seek relative
		/// to it and MoveScroll scrolls to it.
		/// </summary>
		int textCounter;

		string backColor;
		string codeID;
		string StoryName;

		/// <summary>
		/// Switched between "Original" and "Exam" by the play button, so it is "Exam" while the
		/// video plays after a press from the start; doLight uses it to choose which spannable text
		/// to show.
		/// </summary>
		string Mode;

		string level;
		string [][] EnglishDic;
		string [][] FarsiDic;
		int Selection2;

		string musicPath;


		int currentPosition;
		private Handler  myHandler;
		int delay_RATE;
		Java.Lang.Runnable r;
		/// <summary>
		/// Set when the user drags the seekbar so the next highlighted sentence forces a scroll
		/// even if its index did not change.
		/// </summary>
		bool issekk;
		/// <summary>
		/// Only set once both history files were read; OnBackPressed checks it before truncating
		/// and rewriting them.
		/// </summary>
		bool boxesLoaded;
		PopupWindow popupWindowHelp;
		List<string> MusicList;
		List<string>  MusicStart;
		List<string>  MusicEnd;
		string[][] dbmusic = new string[1][];
		string localPath1;
		string[][] Temp = new string[1][];
		string localPath2;
		int wordExamCounter;
		/// <summary>
		/// ss holds clickable word spans with background colors, ssLight only the background
		/// colors, and ssExam clickable spans over whole sentences.
		/// </summary>
		Android.Text.SpannableString ssExam;
		Android.Text.SpannableString ss;
		Android.Text.SpannableString ssLight;


		ProgressDialog progress;
		PopupWindow popupWindow;
		string ttext;

		ObjectAnimator animator;
		int anim;
		int space;

		int lineStart;
		int lineEnd;
		int TextIndex;

		/// <summary>
		/// Number of text lines, read from the layout each time the play button is pressed;
		/// GetLineOfTextStart scans lines up to this count.
		/// </summary>
		int lineCount;

		/// <summary>
		/// Transcript copy carrying only the current sentence's color and bold spans, rebuilt on
		/// every highlight or clear.
		/// </summary>
		Android.Text.SpannableString strch;
		/// <summary>
		/// Character offset in str where each subtitle sentence starts, filled by
		/// FindSentenceIndex.
		/// </summary>
		List<int> SenIndexes;

		double musicStart;
		double musicEnd;
		protected override void OnCreate (Bundle bundle)
		{
			
			base.OnCreate (bundle);

			SetContentView (Resource.Layout.RobotoPage2);

			btn = FindViewById<ImageButton> (Resource.Id.imageButtonStart);
			btnF = FindViewById<ImageButton> (Resource.Id.buttonNext);
			btnB = FindViewById<ImageButton> (Resource.Id.buttonBack);
			txt = FindViewById<TextView> (Resource.Id.textHead);
			txt2 = FindViewById<TextView> (Resource.Id.texttranslate);
			sv = FindViewById<ScrollView> (Resource.Id.scrollViewtxt);
			linroot = FindViewById<LinearLayout> (Resource.Id.linearroot);
			frameL = FindViewById<FrameLayout> (Resource.Id.framelay);
			myrel = FindViewById<RelativeLayout> (Resource.Id.mainrelative);
			seekbar= FindViewById<SeekBar> (Resource.Id.seekbarBook);
			videolayout = FindViewById<RelativeLayout> (Resource.Id.Videolayout);
			videoView = FindViewById<VideoView> (Resource.Id.videoView);
			var surfaceHolder = videoView.Holder;
			// Leaves the surface to the media player and registers this activity for surface
			// callbacks, which here only log.
			surfaceHolder.SetType (SurfaceType.PushBuffers);
			surfaceHolder.AddCallback (this);
			// When playback ends, put back the colored word text, disable the sentence buttons,
			// reset Mode and the sentence index, and scroll to the first sentence.
			videoView.Completion += delegate {
				txt.SetTextColor (Color.Black);
				btn.SetImageResource (Resource.Drawable.film_play);
				txt.SetText (ss, TextView.BufferType.Spannable);
				txt.MovementMethod = LinkMovementMethod.Instance;
				btnB.Enabled = false;
				btnF.Enabled = false;
				Mode = "Original";
				textCounter = 0;
				MoveScroll ();
				btnB.Enabled = false;
				btnF.Enabled = false;
				seekbar.Progress = 0;
				seekbar.Visibility = ViewStates.Gone;
			};
			frameL.Visibility = ViewStates.Gone;

			// The launching screen must supply these extras; they are passed back to FilmListSub
			// on back press so that list reopens at the same place.
			codeID = (string)Intent.Extras.Get("Code");
			StoryName = (string)Intent.Extras.Get ("StoryName");
			Selection2 = (int)Intent.Extras.Get("Selection2");
			level = (string)Intent.Extras.Get("level");
			// Video and transcript areas each take about half of the height measured by
			// SplashScreen.
			videolayout.LayoutParameters.Height = (SplashScreen.linHeight )/2;
			sv.LayoutParameters.Height = (SplashScreen.linHeight + 80)/2;

			Title = StoryName;
			txt2.Typeface = SplashScreen.font;
			txt.Text = "";
			txt2.Text = "";
			txt2.Visibility = ViewStates.Invisible;

			if (SplashScreen.MyTheme == "BlueTheme") {
				sv.SetBackgroundResource (Resource.Drawable.background2);
			} else if (SplashScreen.MyTheme == "BackTheme") {
				sv.SetBackgroundResource (Resource.Drawable.background);
			}

			txt.SetTextIsSelectable (false);

			TrClass = new Translate (false);

			// The history files are read off the UI thread; LoadText and the frame reveal run only
			// afterwards on the UI thread, because coloring words needs both lists filled.
			new Thread (() => {
				LoadMyBox1();
				LoadMyBox2();
				RunOnUiThread(() => {
					boxesLoaded = true;
					LoadText();
					frameL.Visibility = ViewStates.Visible;
					});
			}).Start();

			myHandler = new Handler ();
			// Runnable that re-posts itself through UpdatePlayback, forming the polling loop that
			// tracks the video position.
			r = new Java.Lang.Runnable(() => {
				UpdatePlayback ();
				});
			txt.SetOnTouchListener(new MyTouchListener(this));

			// If the speaker cannot be created the exception is swallowed, IsTTSsupport stays
			// false and sp stays unset.
			try {
				sp = new Speaker ();
			}
			catch
			{
				IsTTSsupport = false;
			}
			btnB.Enabled = false;
			btnF.Enabled = false;
			seekbar.Visibility = ViewStates.Gone;

			// Each press flips Mode and then pauses or starts the video; pausing restores the
			// clickable word text, while starting swaps in plain text so only the sentence
			// highlight shows during playback.
			btn.Click += delegate {
				txt2.Visibility = ViewStates.Invisible;
				lineCount = txt.Layout.LineCount;

				if (Mode == "Original") {
					Mode = "Exam";
				} else if (Mode == "Exam") {
					Mode = "Original";
				}

				if (videoView.IsPlaying) {

					txt.SetTextColor (Color.Black);
					videoView.Pause ();
					btn.SetImageResource (Resource.Drawable.film_play);
					txt.SetText (ss, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;

					btnB.Enabled = false;
					btnF.Enabled = false;
					seekbar.Visibility = ViewStates.Gone;
				} else {

					videoView.Start ();
					// Duration is in milliseconds and the seekbar works in whole seconds, so a 95
					// 400 ms video gives a maximum of 95.
					seekbar.Max = videoView.Duration / 1000;
					btnB.Enabled = true;
					btnF.Enabled = true;
					seekbar.Visibility = ViewStates.Visible;
					btn.SetImageResource (Resource.Drawable.film_pause);
					ClearSentenceSpan (txt, str);
				}

			};
			// Shared by the forward and back handlers below; each click overwrites them before
			// use.
			int seektextnumber = 0;
			int seek = 0;
			// Jumps to the start of the next subtitle only if one exists; the highlight and
			// textCounter update on the next polling tick, not here.
			btnF.Click += delegate {
				if (textCounter + 1 < MusicList.Count) {

					btnF.Enabled = false;
					seektextnumber = textCounter + 1;
					// GetSeconds returns milliseconds, which is what SeekTo expects.
					seek = (int)GetSeconds (MusicStart.ElementAt (seektextnumber));

					videoView.SeekTo (seek);
					txt2.Visibility = ViewStates.Invisible;
					btnF.Enabled = true;
				}
			};
			btnB.Click += delegate {

				// Acts as a guard: on the first sentence there is nothing earlier to seek to, so
				// the click does nothing.
				while (textCounter == 0) {
					return;
				}
				btnB.Enabled = false;
				seektextnumber = textCounter - 1;
				seek = (int)GetSeconds (MusicStart.ElementAt (seektextnumber));

				videoView.SeekTo (seek);
				txt2.Visibility = ViewStates.Invisible;
				btnB.Enabled = true;
			};
			seekbar.SetOnSeekBarChangeListener (this);
		}

		/// <summary>
		/// Only user drags seek the video; progress is in seconds, so 42 seeks to 42 000 ms, and
		/// the flag makes the next highlight scroll the text.
		/// </summary>
		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
			if (fromUser) {
				videoView.SeekTo (seekbar.Progress * 1000);
				issekk = true;
			}
		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{
		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{
		}

		/// <summary>
		/// Event-handler-shaped wrapper that opens the help popup.
		/// </summary>
		void EventHandler(object sender,EventArgs e){
			ShowHelp ();
		}

		/// <summary>
		/// Builds a focusable popup that closes on an outside touch and shows usage help in Persian
		/// or English according to SplashScreen.Lang.
		/// </summary>
		void ShowHelp(){
			LayoutInflater layoutInflater = (LayoutInflater)GetSystemService (Context.LayoutInflaterService);
			View view = layoutInflater.Inflate(Resource.Layout.personalpop,null);   
			popupWindowHelp = new PopupWindow(view,ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent,true); 
			popupWindowHelp.Focusable = true;
			popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
			popupWindowHelp.OutsideTouchable = true;
			popupWindowHelp.AnimationStyle = Resource.Style.PopupAnimation;

			var btnyPop = view.FindViewById<Button>(Resource.Id.buttonOkPers);
			var txthelps = view.FindViewById<TextView> (Resource.Id.texttHelp);
			var txtHelps = view.FindViewById<TextView> (Resource.Id.textHead);

			if(SplashScreen.Lang=="fa"){
				btnyPop.Typeface=SplashScreen.font;
				txthelps.Typeface=SplashScreen.font;
				txtHelps.Typeface=SplashScreen.font;

			}else{
				txtHelps.Text="How to use :";
				btnyPop.Text="OK";
			}

			if(SplashScreen.Lang=="fa"){
				txthelps.Text="روی هر کلمه بزنید تا معنی آن را ببینید. رنگ کلمه ها نشان می دهد کدام را می دانید، کدام را نمی دانید و کدام تازه است. با دکمه بلندگو تلفظ کلمه را بشنوید.";
			}else{
				txthelps.Text="Touch a word to see its meaning and a form of yellow, red, green, purple. Different colors of words to know,not to know, new words, the words are highlighted with blue. By pressing the speaker icon at the top right, you can also hear the sound of the word.";
			}

			btnyPop.Click +=delegate {
				popupWindowHelp.Dismiss();

			};
			popupWindowHelp.ShowAtLocation (sv, GravityFlags.Center, 0, 0);
		}

		/// <summary>
		/// XOR flips only the given bit in the current options, and passing the option as the mask
		/// limits the change to that bit.
		/// </summary>
		void ToggleDisplayOption(ActionBarDisplayOptions option)
		{
			var options = ActionBar.DisplayOptions ^ option;
			ActionBar.SetDisplayOptions (options, option);
		}

		/// <summary>
		/// Reads &lt;codeID&gt;S.txt from &lt;app data&gt;/&lt;codeID&gt;/, where every non-blank
		/// line is sentence/start/end/translation, and records the path of &lt;codeID&gt;V.mp4 for
		/// Prepare. A line with fewer than four '/' fields makes the indexing below throw.
		/// </summary>
		public void LoadMyStory2()
		{
			MusicList = new List<string>();
			MusicStart = new List<string>();
			MusicEnd = new List<string>();
			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			path = path + "/" + codeID + "/";
			var filename = codeID + "S.txt";
			var videoname = codeID + "V.mp4";

			var localFilename1 = System.IO.Path.Combine(path, filename);

			musicPath = System.IO.Path.Combine (path, videoname);

			txt.Text = "";
			var present = "";
			using (StreamReader inputStream = new StreamReader (localFilename1)) {
				string line;
				while ((line = inputStream.ReadLine ()) != null)
				{
					if (line != "") {
						MusicList.Add (line);
					}
				}

			}
			for (int i = 0; i < MusicList.Count(); i++)
			{
				dbmusic[0] = MusicList.ElementAt(i).Split('/');
				// Sentences "Hi." and "Go." give " Hi.  Go. ": each is wrapped in spaces, so
				// neighbours are separated by two.
				present = present + " " + dbmusic[0][0] + " ";
				Texts.Add(dbmusic[0][0]);
				MusicStart.Add(dbmusic[0][1]);
				MusicEnd.Add(dbmusic[0][2]);
				TextsFa.Add(dbmusic[0][3]);
			}
			str = present;
			// Sentence offsets can only be found once str is complete.
			FindSentenceIndex ();
		}
		/// <summary>
		/// Reads &lt;app data&gt;/Valvalia/History/Words.txt into myBoxKnow; the file must already
		/// exist, since StreamReader throws otherwise.
		/// </summary>
		public void LoadMyBox1()
		{
			var path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			path += "/Valvalia/History";

			var s22 = "Words.txt";
			localPath1 = System.IO.Path.Combine(path, s22);

			using (StreamReader inputStream = new StreamReader (localPath1)) {
				string line;
				while ((line = inputStream.ReadLine ()) != null)
				{
					myBoxKnow.Add (line);
				}

			}

		}
		/// <summary>
		/// Reads NewWords.txt, where each line starts with the word before its first '/';
		/// OnBackPressed writes these same lines back.
		/// </summary>
		public void LoadMyBox2()
		{
			var path = System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData);
			path += "/Valvalia/History";
			var s22 = "NewWords.txt";
			localPath2 = System.IO.Path.Combine(path, s22);


			using (StreamReader inputStream = new StreamReader (localPath2)) {
				string line;
				while ((line = inputStream.ReadLine ()) != null)
				{
					Temp [0]=line.Split('/');
					myBoxDontKnow.Add (Temp [0] [0]);
					myBoxDontKnowFull.Add (line);
				}

			}
		}
		/// <summary>
		/// Opens the file in append mode, so OnBackPressed empties it first to make this a full
		/// rewrite; the while with break acts as an if that skips null entries.
		/// </summary>
		public void CreateMyBox1()
		{
			using (StreamWriter outputFile = new StreamWriter (localPath1, true)) {
				foreach (var s in myBoxKnow) {
					while (s != null) {
						outputFile.WriteLine (s);
						break;
					}
				}
			}
		}
		public void CreateMyBox2()
		{
			using (StreamWriter outputFile = new StreamWriter (localPath2, true)) {
				foreach (var s in myBoxDontKnowFull) {
					while (s != null) {
						outputFile.WriteLine (s);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Colors every distinct non-numeric transcript token: known words get no background,
		/// not-known ones salmon, and the rest the default yellow, with those also recorded as new.
		/// The first call, while str is still null, also loads the story and prepares the video,
		/// and later calls only rebuild the spans.
		/// </summary>
		public void LoadText()
		{
			if (str == null)
			{
				delay_RATE = 100;
				backColor = "#FFFFF59D";
				LoadMyStory2 ();
				Prepare ();
			}
			ss = new SpannableString (str);
			string[] grammers = new string[] { ".", ",", "!", " ", "\n", "?", " ", ":", ";", "\"", "(", ")", "-", "'" };
			// Splits on punctuation and spaces, drops tokens made only of digits and removes
			// duplicates, so each word is spanned once per occurrence below.
			string[] words = str.Split (grammers, StringSplitOptions.RemoveEmptyEntries).Where (x => !x.All (char.IsDigit)).Distinct ().ToArray ();

			foreach (var word in words)
			{
				var color = backColor;
				if (myBoxKnow.Contains (word) || myBoxKnow.Contains (word.ToLower ()))
				{
					color = "";
				}
				else if (myBoxDontKnow.Contains (word) || myBoxDontKnow.Contains (word.ToLower ()))
				{
					color = "#FF8A80";
				}
				else if (!myBoxNewWords.Contains (word.ToLower ()))
				{
					myBoxNewWords.Add (word.ToLower ());
				}
				try
				{
					// Only whole-word matches are spanned, so "at" is not colored inside "cat";
					// any exception here is swallowed and that word keeps the spans set so far.
					var index = FindWordIndex (str, word);
					while (index != -1)
					{
						ss.SetSpan (new MyClickableSpan (this, word, color), index, index + word.Length, SpanTypes.ExclusiveExclusive);
						index = FindWordIndex2 (str, word, index + 1);
					}
				}
				catch
				{
				}
			}
			LoadTextLight ();
			Mode = "Original";
			txt.SetText (ss, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}
		/// <summary>
		/// Builds ssLight with the same colors as ss but with background spans only, skipping known
		/// words entirely.
		/// </summary>
		public void LoadTextLight()
		{
			ssLight = new SpannableString (str);
			string[] grammers = new string[] { ".", ",", "!", " ", "\n", "?", " ", ":", ";", "\"", "(", ")", "-", "'" };
			string[] words = str.Split (grammers, StringSplitOptions.RemoveEmptyEntries).Where (x => !x.All (char.IsDigit)).Distinct ().ToArray ();

			foreach (var word in words)
			{
				if (myBoxKnow.Contains (word) || myBoxKnow.Contains (word.ToLower ()))
				{
					continue;
				}
				var color = backColor;
				if (myBoxDontKnow.Contains (word) || myBoxDontKnow.Contains (word.ToLower ()))
				{
					color = "#FF8A80";
				}
				try
				{
					var index = FindWordIndex (str, word);
					while (index != -1)
					{
						ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (color)), index, index + word.Length, SpanTypes.ExclusiveExclusive);
						index = FindWordIndex2 (str, word, index + 1);
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Makes each subtitle sentence one uncolored clickable span at its first occurrence in str
		/// and counts them in wordExamCounter.
		/// </summary>
		public void LoadExam()
		{
			ssExam = new SpannableString (str);
			var text = str;
			wordExamCounter = 0;

			foreach (var word in Texts)
			{
				var clickableSpan = new MyClickableSpan (this, word, "");
				var index = text.IndexOf (word);
				ssExam.SetSpan (clickableSpan, index, index + word.Length, SpanTypes.ExclusiveExclusive);
				wordExamCounter++;
			}
			txt.SetText (ssExam, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}
		/// <summary>
		/// Adds a clickable span with the given background over every whole-word occurrence of word
		/// in str, on top of spans already present, then redisplays sp.
		/// </summary>
		public void ClickableOneWord(Android.Text.SpannableString sp,string word,string bgColor){
			
			var index = 0;
			var index2 = 0;
			index = FindWordIndex (str, word);
			if (index == -1)
				return;

			var clickableSpan = new MyClickableSpan (this, word, bgColor); 
			sp.SetSpan(clickableSpan, index, index + word.Length,SpanTypes.ExclusiveExclusive);
			index2 = FindWordIndex2(str, word,index+1);
			while (index2 != -1) {
				var clickableSpan1 = new MyClickableSpan (this, word, bgColor); 
				sp.SetSpan(clickableSpan1, index2, index2 + word.Length,SpanTypes.ExclusiveExclusive);
				index = index2;
				index2 = FindWordIndex2(str, word,index+1);
			}

			txt.SetText (sp, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}
		/// <summary>
		/// Same as the three-argument overload but also sets a text color; an empty color string
		/// leaves that part of the paint unchanged in UpdateDrawState.
		/// </summary>
		public void ClickableOneWord(Android.Text.SpannableString sp,string word,string bgColor,string forColor){

			var index = 0;
			var index2 = 0;
			index = FindWordIndex (str, word);
			if (index == -1)
				return;

			var clickableSpan = new MyClickableSpan(this, word, bgColor,forColor); 
			sp.SetSpan(clickableSpan, index, index + word.Length,SpanTypes.ExclusiveExclusive);
			index2 = FindWordIndex2 (str, word, index + 1);
			while (index2 != -1) {
				var clickableSpan1 = new MyClickableSpan(this, word, bgColor,forColor); 
				sp.SetSpan(clickableSpan1, index2, index2 + word.Length,SpanTypes.ExclusiveExclusive);
				index = index2;
				index2 = FindWordIndex2 (str, word, index + 1);
			}

			txt.SetText (sp, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;

		}
		/// <summary>
		/// Adds background spans over every whole-word occurrence in ssLight without redisplaying
		/// it; the next doLight shows the change.
		/// </summary>
		public void SpanableLightOneWord(string word,string bgColor){
			var index = 0;
			var index2 = 0;
			index = FindWordIndex (str, word);
			if (index == -1)
				return;

			ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (bgColor)), index, index + word.Length, SpanTypes.ExclusiveExclusive);
			index2 = FindWordIndex2 (str, word, index + 1);
			while (index2 != -1) {
				ssLight.SetSpan (new BackgroundColorSpan(Color.ParseColor(bgColor)), index2, index2 + word.Length,SpanTypes.ExclusiveExclusive);
				index = index2;
				index2 = FindWordIndex2(str, word,index+1);
			}
		}
		/// <summary>
		/// Returns the first case-sensitive match of word that has a separator on both sides,
		/// treating the start of text as a separator, or -1. In " a cat at " the search for "at"
		/// first hits index 4 inside "cat", rejected because 'c' precedes it, then index 7,
		/// accepted because spaces surround it.
		/// </summary>
		public int FindWordIndex(string text, string word)
		{
			string[] grammers = new string[] { ".", ",", "!", " ", "\n", "?", " ", ":", ";", "\"", "(", ")", "-", "'" };
			var b = -1;
			var m = "";
			var s = "";
			var index = text.IndexOf(word);
			if (index == -1)
				return b;

			var m1 = index + word.Length;
			var s1 = index - 1;
			// Reading the character after the match assumes the word never ends the text, which
			// holds for str because it ends in a space.
			m = text.Substring(m1, 1);
			if (index != 0)
				s = text.Substring(s1, 1);
			else
				s = "\n";

			while (true)
			{
				var counter = 0;
				for (int i = 0; i < grammers.Length; i++)
				{
					if (m == grammers[i])
					{
						for (int w = 0; w < grammers.Length; w++)
						{
							if (s == grammers[w])
							{
								counter++;
								b = index;
								break;
							}
						}
						if (counter > 0)
							break;
					}
				}

				if (counter > 0)
					return b;

				// Later matches start at index 1 or more, so the preceding character always
				// exists.
				index = text.IndexOf(word, index + 1);
				if (index == -1)
					return b;

				m1 = index + word.Length;
				s1 = index - 1;
				m = text.Substring(m1, 1);
				s = text.Substring(s1, 1);
			}
		}
		/// <summary>
		/// Same whole-word search but starting at startindex; its separator list lacks ':' and ';',
		/// so a later occurrence followed by one of those is not accepted.
		/// </summary>
		public int FindWordIndex2(string text, string word,int startindex)
		{
			string[] grammers = new string[] { ".", ",", "!", " ", "\n", "?", " ", "\"", "(", ")", "-", "'" };
			var b = -1;
			var m = "";
			var s = "";
			var index = text.IndexOf(word,startindex);
			if (index == -1)
				return b;

			var m1 = index + word.Length;
			var s1 = index - 1;
			m = text.Substring(m1, 1);
			if (index != 0)
				s = text.Substring(s1, 1);
			else
				s = "\n";

			while (true)
			{
				var counter = 0;
				for (int i = 0; i < grammers.Length; i++)
				{
					if (m == grammers[i])
					{
						for (int w = 0; w < grammers.Length; w++)
						{
							if (s == grammers[w])
							{
								counter++;
								b = index;
								break;
							}
						}
						if (counter > 0)
							break;
					}
				}

				if (counter > 0)
					return b;

				index = text.IndexOf(word, index + 1);
				if (index == -1)
					return b;

				m1 = index + word.Length;
				s1 = index - 1;
				m = text.Substring(m1, 1);
				s = text.Substring(s1, 1);
			}
		}

		/// <summary>
		/// Random.Next excludes its upper bound, so with wordExamCounter 5 this returns 0 to 3.
		/// </summary>
		public int RandNumber() {
			var r = new Random();
			int x = r.Next (0, wordExamCounter - 1);
			return x;
		}
		/// <summary>
		/// Opens the popup for a tapped word: its meaning is fetched on a worker thread and shown
		/// on the UI thread, the speaker button pronounces it, and the three buttons reclassify it.
		/// </summary>
		public void DoIt(string w){
			LayoutInflater layoutInflater = (LayoutInflater)GetSystemService (Android.Content.Context.LayoutInflaterService);
			View view = layoutInflater.Inflate(Resource.Layout.WordPopup,null);   
			popupWindow = new PopupWindow(view,ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent,true); 
			popupWindow.Focusable = true;
			popupWindow.SetBackgroundDrawable(new ColorDrawable());
			popupWindow.OutsideTouchable = true;
			popupWindow.AnimationStyle = Resource.Style.PopupAnimation;
			var btnCloseBlue = view.FindViewById<ImageButton>(Resource.Id.btnOkBlue);
			var txtPopup = view.FindViewById<TextView>(Resource.Id.textPopup);
			var txtTranslate = view.FindViewById<TextView>(Resource.Id.textHead);

			var btnExpandBlue = view.FindViewById<Button>(Resource.Id.btnExpandPopup);
			var btnDelete = view.FindViewById<Button>(Resource.Id.btnKnowHotPink);
			var btnKnowBlue= view.FindViewById<Button>(Resource.Id.btnKnowPurple);
			if (SplashScreen.Lang == "fa") {
				btnExpandBlue.Typeface = SplashScreen.font;
				btnDelete.Typeface = SplashScreen.font;
				btnKnowBlue.Typeface = SplashScreen.font;
				txtTranslate.Typeface = SplashScreen.font;
			} else {
				btnExpandBlue.Text = "Remember";
				btnDelete.Text="Don't Remember";
				btnKnowBlue.Text="Don't Know";
			}

			txtPopup.Text = w;
			Thread t = new Thread (() => {

				ttext = TrClass.StemMeaning (w);

				RunOnUiThread (() => {
					txtTranslate.Text = ttext;
					ttext = "";
				});	
			});

			t.Start ();
			btnCloseBlue.Click += delegate {
				sp.Speak(w);
			};
			// Marks the word known: both its lower-case and capitalized forms turn light blue in
			// ss and ssLight, and the word leaves the new and not-known lists.
			btnExpandBlue.Click += delegate {
				ClickableOneWord (ss, w.ToLower (), "#87CEFA");
				ClickableOneWord (ss, UppercaseFirst(w), "#87CEFA");
				SpanableLightOneWord (w.ToLower (), "#87CEFA");
				SpanableLightOneWord (UppercaseFirst(w), "#87CEFA");
				myBoxNewWords.Remove (w.ToLower ());
				myBoxKnow.Add (w.ToLower ());
				myBoxDontKnow.Remove (w.ToLower ());
				// Removes a line only if it is exactly the word followed by "/", the form this
				// popup adds.
				myBoxDontKnowFull.Remove (w.ToLower () + "/");
			};
			// Marks the word not known, coloring both forms salmon and adding a "word/" line that
			// OnBackPressed writes to NewWords.txt.
			btnDelete.Click += delegate {
				ClickableOneWord (ss, w.ToLower (), "#FF8A80", "");
				ClickableOneWord (ss, UppercaseFirst(w), "#FF8A80", "");
				SpanableLightOneWord (w.ToLower (), "#FF8A80");
				SpanableLightOneWord (UppercaseFirst(w), "#FF8A80");
				myBoxNewWords.Remove (w.ToLower ());
				myBoxKnow.Remove (w.ToLower ());
				myBoxDontKnow.Add (w.ToLower ());
				myBoxDontKnowFull.Add (w.ToLower () + "/");
			};

			// Shows a blocking progress dialog while asga marks every still-new word known on a
			// worker thread.
			btnKnowBlue.Click += delegate {
				if (SplashScreen.Lang == "fa") {
					progress = ProgressDialog.Show(this, "","لطفا منتظر بمانید این عمل کمی زمان بر است",false);
				} else {
					progress = ProgressDialog.Show(this, "","please wait this may take time",false);
				}
				Thread t2 = new Thread (() => asga (btnKnowBlue));
				t2.Start ();
			};

			popupWindow.ShowAtLocation (btn, GravityFlags.Bottom, 0, 0);
		}
		/// <summary>
		/// Moves each new word into the known list and out of the not-known list, skipping null
		/// entries, then on the UI thread recolors the whole text, clears the new list, disables
		/// the button and closes the dialog.
		/// </summary>
		public void asga(Button btnKnowBlue){

			int i = 0;
			while (i < myBoxNewWords.Count) {
				if (myBoxNewWords [i] != null) {
					myBoxKnow.Add (myBoxNewWords [i].ToLower ());
					myBoxDontKnow.Remove (myBoxNewWords [i].ToLower ());

				}else {
					i++;
					continue;
				}
				i++;
			}
			RunOnUiThread (() => {
				LoadText ();
				myBoxNewWords = new List<string>();
				btnKnowBlue.Enabled = false;

				progress.Dismiss ();
			});	
		}
		/// <summary>
		/// "hello" becomes "Hello"; null or empty input gives an empty string.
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
		/// <summary>
		/// ("words", 2) gives "wor"; a num larger than the length makes Remove throw.
		/// </summary>
		public string RemoveLastChar(string s,int num)
		{
			// Check for empty string.
			int r = 0;
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			r=s.Length - num;

			return s.Remove(r);
		}

		public void MoveScroll()
		{
			try {

				space = txt.Layout.Height / txt.Layout.LineCount;

				TextIndex = SenIndexes.ElementAt (textCounter);
				anim = space * GetLineOfTextStart (TextIndex);
				anim++;
				animator = ObjectAnimator.OfInt (sv, "scrollY", new int[] {
					anim
				});
				animator.SetDuration (1500);
				animator.Start ();
			} catch {
			}
		}
		public int GetLineOfTextStart(int index)
		{
			var pos = 0;

			for (int i = 0; i <= lineCount; i++)
			{
				lineStart = txt.Layout.GetLineStart(i);
				lineEnd = txt.Layout.GetLineEnd(i) - 1;
				if (lineStart <= index && index <= lineEnd)
				{
					pos = i;
					break;
				}
			}
			return pos;
		}



		/// <summary>
		/// Replaces the displayed text with plain str and colors and bolds the sentence that starts
		/// at SenIndexes[index], dropping the word spans while it is shown.
		/// </summary>
		void CreateSentenceSpan(int index, string sentence, string forColor){

			txt.SetText (str, TextView.BufferType.Spannable);
			strch = new SpannableString (txt.Text);
			strch.SetSpan(new ForegroundColorSpan (Color.ParseColor(forColor)), SenIndexes [index],SenIndexes [index] + sentence.Length,SpanTypes.ExclusiveExclusive);
			strch.SetSpan(new StyleSpan(TypefaceStyle.Bold), SenIndexes[index],SenIndexes[index] + sentence.Length,SpanTypes.ExclusiveExclusive);
			txt.TextFormatted = strch;
			txt.MovementMethod = LinkMovementMethod.Instance;

		}
		/// <summary>
		/// Shows the text with no spans, removing any sentence highlight.
		/// </summary>
		void ClearSentenceSpan(TextView textView, string text){

			textView.SetText (text, TextView.BufferType.Spannable);
			strch = new SpannableString (textView.Text);
			textView.TextFormatted = strch;
			textView.MovementMethod = LinkMovementMethod.Instance;
		}
		/// <summary>
		/// Locates each sentence in str, starting the search at the previous sentence's offset so
		/// sentences are found in order; " Hi.  Go. " gives [1, 6]. A sentence that is not found
		/// adds no entry.
		/// </summary>
		public void FindSentenceIndex()  {
			SenIndexes = new List<int> ();
			
			var startindex = 0;
			for (int i = 0; i < Texts.Count; i++) {
				if (i==0) {
					startindex = str.IndexOf (Texts.ElementAt (i));
					if (startindex != -1) {
						SenIndexes.Add (startindex);
					}
					continue;
				}
				startindex = str.IndexOf (Texts.ElementAt (i),SenIndexes.ElementAt(i-1));
				if (startindex != -1) {
					
					SenIndexes.Add (startindex);
				}
			}
		}
		/// <summary>
		/// Loads the video from musicPath and starts the polling loop by running UpdatePlayback
		/// once.
		/// </summary>
		public void Prepare()
		{
			var uri = Android.Net.Uri.Parse(musicPath);
			videoView.SetVideoURI(uri);
			videoView.RequestFocus();
			UpdatePlayback();
		}
		/// <summary>
		/// MediaPlayer completion callback that pauses the player and applies the same reset as the
		/// Completion handler in OnCreate.
		/// </summary>
		public void OnCompletion(MediaPlayer player)
		{
		
			player.Pause();
			txt.SetTextColor (Color.Black);

			btn.SetImageResource (Resource.Drawable.film_play);

			txt.SetText (ss, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
			btnB.Enabled = false;
			btnF.Enabled = false;
			Mode = "Original";
			textCounter = 0;
			MoveScroll ();
			btnB.Enabled = false;
			btnF.Enabled = false;
			seekbar.Visibility = ViewStates.Gone;
		}
		/// <summary>
		/// Re-posts itself first, so the loop runs every delay_RATE milliseconds whether or not the
		/// video plays, until OnBackPressed removes the callback. The seekbar shows whole seconds,
		/// so 12 345 ms gives 12.
		/// </summary>
		void UpdatePlayback()
		{
			if (videoView == null)
				return;

			currentPosition = videoView.CurrentPosition;
			myHandler.PostDelayed(r, (long)delay_RATE);
			seekbar.Progress = (currentPosition / 1000);
			if (videoView.IsPlaying)
			{
				DoHighLight();
			}
		}
		/// <summary>
		/// Scans the subtitles for the first one whose [start, end) range holds the position; a
		/// range of "00:05" to "00:08" is 5000 to 8000 ms, so 6200 matches. That subtitle's
		/// translation and highlight are shown, and each entry checked before a match clears them.
		/// </summary>
		public void DoHighLight()
		{
			Title = currentPosition.ToString();

			for (int i = 0; i < MusicList.Count(); i++) {
				musicStart = GetSeconds (MusicStart.ElementAt (i));
				musicEnd = GetSeconds (MusicEnd.ElementAt (i));

				if (musicStart <= currentPosition && currentPosition < musicEnd) {
					if (textCounter != i) {
						MoveScroll ();
					}
					textCounter = i;
					txt2.Visibility = ViewStates.Visible;
					txt2.Text = TextsFa.ElementAt (i);
					CreateSentenceSpan (i, Texts.ElementAt (i), "#E65100");

					// A user seek can land inside the same sentence, where the index-change scroll
					// would not fire, so it is forced here.
					if (issekk) {
						MoveScroll ();
						issekk = false;
					}
					return;
				}

				ClearSentenceSpan (txt, str);
				txt2.Visibility = ViewStates.Invisible;
				txt2.Text = "";
			}
		}
		/// <summary>
		/// Returns milliseconds despite its name: "01:30" is parsed as "0:01:30", i.e. 1 minute 30
		/// seconds, giving 90 000.
		/// </summary>
		public double GetSeconds(string time)
		{
			var min = TimeSpan.Parse("0:" + time);
			var sec = min.TotalMilliseconds;
			return sec;
		}
		

		public void SurfaceCreated (ISurfaceHolder holder)
		{
			System.Console.WriteLine("Created");
		}

		public void SurfaceDestroyed (ISurfaceHolder holder)
		{
			System.Console.WriteLine("Destroyed");
		}

		public void SurfaceChanged (ISurfaceHolder holder, global::Android.Graphics.Format format, int w, int h)
		{
			System.Console.WriteLine("Changed");
		}
		public void OnPrepared(MediaPlayer player)
		{
		}
		/// <summary>
		/// The base call finishes the activity, and the code after it still runs: the history files
		/// are truncated and then refilled from the lists, but only if they were loaded. Then the
		/// polling loop and playback stop and the film list opens with the same level and
		/// selection.
		/// </summary>
		public override void OnBackPressed ()
		{
			base.OnBackPressed ();

			if (boxesLoaded) {
				System.IO.File.WriteAllText (localPath1, string.Empty);
				System.IO.File.WriteAllText (localPath2, string.Empty);
				CreateMyBox1 ();
				CreateMyBox2 ();
			}
			myHandler.RemoveCallbacks(r);

			if (videoView.IsPlaying) {
				videoView.StopPlayback ();
			}
			var intent = new Intent(this, typeof(FilmListSub));
			intent.PutExtra("level", level);
			intent.PutExtra("Selection", Selection2);
			StartActivity(intent);
		}
		/// <summary>
		/// Releases the managed wrapper and requests a garbage collection after the activity is
		/// destroyed.
		/// </summary>
		protected override void OnDestroy()
		{

			base.OnDestroy();
			Dispose();
			GC.Collect();
		}





		/// <summary>
		/// Returns the text after the last space, so "see you" gives "you"; with no space
		/// LastIndexOf gives -1, nothing is removed and the text comes back unchanged.
		/// </summary>
		public string GetRealText(string str)
		{
			
			var i = str.LastIndexOf(" ") + 1;
				
			return str.Remove(0, i);

		}
		/// <summary>
		/// Called from the touch listener with ism true on cancel and false on move. In Original
		/// mode it switches between the background-only text and the clickable text, while in Exam
		/// and Exam2 both cases show the same text.
		/// </summary>
		public void doLight  (bool ism)
		{
			if (Mode == "Original") {
				if (ism) {
					txt.SetText (ssLight, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
					return;
				}
				else {
					
					txt.SetText (ss, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
					return;
				}
			}else if(Mode == "Exam"){
				if (ism) {
					txt.SetText (strch, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
					return;
				}
				else {

					txt.SetText (strch, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
					return;
				}
			}else if(Mode == "Exam2"){
				if (ism) {
					txt.SetText (ssExam, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
					return;
				}
				else {

					txt.SetText (ssExam, TextView.BufferType.Spannable);
					txt.MovementMethod = LinkMovementMethod.Instance;
				}
			}
		}


		public partial class MyClickableSpan : ClickableSpan
		{

			/// <summary>
			/// Span over one word that opens the word popup when tapped and draws the given
			/// background and text colors.
			/// </summary>
			public Action<View> Click;
			FilmPage _parent;
			string _word;
			string _bgColor;
			string _forColor;
			public string text;

			public MyClickableSpan(FilmPage p_parent, string p_word, string p_bgColor) : this(p_parent, p_word, p_bgColor, "")
			{
			}

			public MyClickableSpan(FilmPage p_parent, string p_word, string p_bgColor, string p_forColor)
			{
				_parent = p_parent;
				_word = p_word;
				_bgColor = p_bgColor;
				_forColor = p_forColor;
			}

			/// <summary>
			/// The new thread only posts DoIt back to the UI thread, so the popup is built there.
			/// </summary>
			public override void OnClick(View widget)
			{
				Thread t = new Thread (() => {

					_parent.RunOnUiThread (() => {
						_parent.DoIt (_word);
					});


				});
				t.Start ();
			}
			/// <summary>
			/// Removes the link underline and applies only colors that are not empty, so known
			/// words (empty background) look like plain text.
			/// </summary>
			public override void UpdateDrawState(TextPaint ds)
			{
				ds.UnderlineText = false;

				if (_bgColor != string.Empty) {
					ds.BgColor = (int)Android.Graphics.Color.ParseColor (_bgColor);
				}

				if (_forColor != string.Empty) {
					ds.Color = Android.Graphics.Color.ParseColor (_forColor);
				}
			}
		}

		/// <summary>
		/// Returns true, consuming the event, only for cancel and move; other actions return false
		/// so the TextView's link handling still receives taps.
		/// </summary>
		public class MyTouchListener : Java.Lang.Object, View.IOnTouchListener
		{

			FilmPage _parent;

			public MyTouchListener(FilmPage parent)
			{
				_parent = parent;
			}

			public bool OnTouch(View v, MotionEvent e)
			{
			
				if (e.Action == MotionEventActions.Cancel) {
					_parent.doLight (true);
					return true;
				}
				else  if (e.Action == MotionEventActions.Move) {
					_parent.doLight (false);
					return true;
				}
				else {
					return false;
				}

			}

		}
	}
}
