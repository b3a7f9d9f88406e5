/*
 * Plays a song file beside its lyrics, highlights the line being sung, and lets the learner tap
 * any word to see its meaning and mark it known or unknown. OnCreate reads the two saved word
 * lists on a background thread. Once both are loaded, LoadText runs on the UI thread: it reads the
 * lyric file, prepares the MediaPlayer and builds word spans coloured by which list each word is
 * in. While the song plays, UpdateSeekbar keeps reposting itself through a Handler, and
 * DoHighLight compares the playback position with each line's start and end times to bold that
 * line and scroll to it. Mode picks which shared SpannableString the touch listener puts back on
 * screen, and OnBackPressed writes the word lists back to disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Content;
using System.IO;
using Android.Text;
using Android.Graphics;
using Android.Widget;
using Android.Net;
using Android.Text.Style;
using Android.Graphics.Drawables;
using System.Threading;
using Android.Text.Method;
using Android.Media;
using Java.Lang;
using Android.Provider;
using Microsoft.AspNet.SignalR.Client.Http;
using Microsoft.AspNet.SignalR.Client.Transports;
using Microsoft.AspNet.SignalR.Client;
using Android.Text.Util;
using Android.Views;
using Microsoft.AspNet.SignalR.Client.Infrastructure;
using Android.Graphics.Drawables.Shapes;
using Java.Util.Concurrent;
using Android.Animation;

namespace English_Course
{
	[Activity (Label = "موسیقی",Theme="@android:style/Theme.Holo.NoActionBar",ScreenOrientation=Android.Content.PM.ScreenOrientation.Portrait)]
	public partial class MusicPage : Android.App.Activity,MediaPlayer.IOnCompletionListener,SeekBar.IOnSeekBarChangeListener
	{

		ImageButton btn;
		ImageButton btnF,btnB;
		TextView txt,txt2;
		ScrollView sv;
		MediaPlayer player;
		SeekBar seekbar;
		LinearLayout linroot;
		RelativeLayout myrel;
		LinearLayout LoadingLayout;
		FrameLayout frameL ;
		string[][] mydic;
		Speaker sp;
		bool IsTTSsupport;
		Translate TrClass;
		/// <summary>
		/// Words marked as known, read one per line from the MyBox file. A word found here, as
		/// written or in lowercase, gets no highlight.
		/// </summary>
		List<string> myBoxKnow = new List<string> ();
		/// <summary>
		/// The first slash-separated field of each MyBox2 line. These words are drawn with the
		/// "#ff33B5E5" background. myBoxDontKnowFull keeps the whole lines so they can be written
		/// back unchanged.
		/// </summary>
		List<string> myBoxDontKnow = new List<string> ();
		List<string> myBoxDontKnowFull = new List<string> ();
		/// <summary>
		/// Lowercase words in the lyrics that are in neither list. The "know all new words" button
		/// moves them into myBoxKnow.
		/// </summary>
		List<string> myBoxNewWords = new List<string> ();
		/// <summary>
		/// One entry per lyric line, at the same index as MusicList, MusicStart, MusicEnd and
		/// TextsFa.
		/// </summary>
		List<string> Texts = new List<string> ();
		List<string> TextsFa = new List<string> ();
		int maxSen;
		/// <summary>
		/// The whole lyric text, with each line padded by a space on both sides. It stays null
		/// until LoadText first runs, and LoadText uses that null to decide whether the song must
		/// still be loaded.
		/// </summary>
		string str;
		/// <summary>
		/// Index of the lyric line currently highlighted. The forward and back buttons seek
		/// relative to it.
		/// </summary>
		int textCounter;
		string backColor;
		string codeID;
		string StoryName;
		/// <summary>
		/// "Play" while stopped and "Playing" while the song runs. doLight and btn_Click switch on
		/// this value.
		/// </summary>
		string Mode;
		string level;
		string[][] EnglishDic;
		string[][] FarsiDic;
		int Selection2;
		string musicPath;
		int currentPosition ;
		/// <summary>
		/// r wraps UpdateSeekbar, and each run of UpdateSeekbar reposts r after delay_RATE ms.
		/// LoadText sets that delay to 100.
		/// </summary>
		Handler myHandler;
		int delay_RATE;
		private Java.Lang.Runnable r;

		/// <summary>
		/// Set when the user drags the seekbar, so the next line match in DoHighLight scrolls even
		/// if the line index did not change.
		/// </summary>
		bool issekk=false;
		/// <summary>
		/// True only after both word files have been read. OnBackPressed checks it so that a back
		/// press during loading does not empty the files.
		/// </summary>
		bool boxesLoaded=false;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView (Resource.Layout.MusicPage);
			btn = FindViewById<ImageButton>(Resource.Id.mybtn);
			btnF = FindViewById<ImageButton>(Resource.Id.btnF);
			btnB = FindViewById<ImageButton>(Resource.Id.btnB);
			txt = FindViewById<TextView>(Resource.Id.myTxt);

			txt2 = FindViewById<TextView>(Resource.Id.txt2);
			sv = FindViewById<ScrollView>(Resource.Id.scrollView1);
			linroot = FindViewById<LinearLayout>(Resource.Id.linearLayout1);
			LoadingLayout = FindViewById<LinearLayout> (Resource.Id.LoadingLayout);
			frameL = FindViewById<FrameLayout> (Resource.Id.frameL);
			myrel = FindViewById<RelativeLayout>(Resource.Id.myrel);
			seekbar = FindViewById<SeekBar> (Resource.Id.seekbarx);
			frameL.Visibility = Android.Views.ViewStates.Gone;

			codeID = (string)Intent.Extras.Get ("B1");
			StoryName = (string)Intent.Extras.Get ("A1");
			// Selection2 and level are used only to pass them back to MusicListSub on back.
			Selection2 = (int)Intent.Extras.Get ("D1");
			level = (string)Intent.Extras.Get ("C1");
			Title = StoryName;

			txt2.Typeface = SplashScreen.font;
			txt.Text = "";
			txt2.Text = "";
			txt2.Visibility = Android.Views.ViewStates.Invisible;

			if(SplashScreen.MyTheme=="B"){
				sv.SetBackgroundResource (Resource.Drawable.MyBGGreen);
			}
			else if(SplashScreen.MyTheme=="M"){
				sv.SetBackgroundResource (Resource.Drawable.MyBGMagenta);
			}

			txt.SetTextIsSelectable(false);

			// TrClass supplies the meaning shown in the popup that DoIt opens.
			TrClass = new Translate (false);

			// The word text is built and shown only after both lists are read, because LoadText
			// colours each word by list membership. Until then LoadingLayout stays visible and
			// frameL stays hidden.
			new System.Threading.Thread (new ThreadStart (()=>{
				LoadMyBox1();
				LoadMyBox2();
				RunOnUiThread(()=>{
					boxesLoaded = true;
					LoadText();
					LoadingLayout.Visibility= Android.Views.ViewStates.Gone;
					frameL.Visibility = Android.Views.ViewStates.Visible;
				});
			})).Start();

			// The Handler is created on the UI thread, so the reposted UpdateSeekbar runs there
			// and can touch views.
			myHandler = new Handler ();
			r = new Java.Lang.Runnable(UpdateSeekbar);

			txt.SetOnTouchListener (new MyTouchListener(this));

			// If the Speaker constructor throws, sp stays null and IsTTSsupport stays false.
			try{
				sp = new Speaker ();
			}catch{
				IsTTSsupport = false;
			}
			// The skip buttons stay disabled until btn_Click starts playback.
			btnB.Enabled = false;
			btnF.Enabled = false;

			seekbar.Visibility = Android.Views.ViewStates.Gone;

			btn.Click += btn_Click;

			int seektextnumber;
			int seek = 0;

			// Seeks to the start time of the next line, for example "01:05" gives 65000 ms. The
			// highlight follows on the next poll. Nothing happens on the last line.
			btnF.Click+=(a,b)=>{
				if (textCounter + 1 < MusicList.Count) {
					btnF.Enabled = false;
					seektextnumber = textCounter + 1;
					seek = (int)GetSeconds (MusicStart.ElementAt (seektextnumber));
					player.SeekTo (seek);
					txt2.Visibility = Android.Views.ViewStates.Invisible;
					btnF.Enabled = true;
				}
			};
			// On the first line there is nothing earlier to seek to.
			btnB.Click+=(a,b)=>{
				if (textCounter == 0) {
					return;
				}
				btnB.Enabled = false;
				seektextnumber = textCounter - 1;
				seek = (int)GetSeconds (MusicStart.ElementAt (seektextnumber));
				player.SeekTo (seek);
				txt2.Visibility = Android.Views.ViewStates.Invisible;
				btnB.Enabled = true;
			};

			seekbar.SetOnSeekBarChangeListener (this);
		}

		/// <summary>
		/// The seekbar counts whole seconds, because btn_Click sets Max to Duration/1000, so
		/// progress × 1000 gives milliseconds. fromUser leaves out the updates UpdateSeekbar makes
		/// itself.
		/// </summary>
		public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
		{
			if (fromUser) {
				player.SeekTo (seekbar.Progress*1000);
				issekk=true;
			}

		}

		public void OnStartTrackingTouch(SeekBar seekBar)
		{

		}

		public void OnStopTrackingTouch(SeekBar seekBar)
		{

		}


		private void btnHelp(object a,EventArgs b){
			ShowHelpPopup ();
		}


		private PopupWindow popupWindowHelp;

		/// <summary>
		/// When Lang is "fa", the layout's own text is kept and only the font is applied. In every
		/// other case the help text is replaced with English.
		/// </summary>
		private void ShowHelpPopup (){
			View popupView = ((LayoutInflater)(((Context)this)).GetSystemService(Context.LayoutInflaterService)).Inflate (Resource.Layout.HelpPopUp, null);
			popupWindowHelp = new PopupWindow (popupView, ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent, true);

			popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
			popupWindowHelp.AnimationStyle = Resource.Style.TranslatePop;

			popupWindowHelp.Focusable = true;
			popupWindowHelp.OutsideTouchable = true;

			Button btnCloseHelp = (Button)popupView.FindViewById (Resource.Id.btnCloseHelpOrder);
			TextView txtHelp = (TextView)popupView.FindViewById (Resource.Id.myTxt);
			TextView txtHelpHeader = (TextView)popupView.FindViewById (Resource.Id.txtHelpHeader);


			if (SplashScreen.Lang == "fa") {
				btnCloseHelp.Typeface = SplashScreen.font;
				txtHelp.Typeface = SplashScreen.font;
				txtHelpHeader.Typeface = SplashScreen.font;

			} else {
				txtHelp.Text="Music section help";
				btnCloseHelp.Text = "OK";
			}

			if (SplashScreen.Lang == "fa") {
				txtHelpHeader.Text = "راهنما";
			} else {
				txtHelpHeader.Text = "Help";
			}

			btnCloseHelp.Click += (sender, e) => {
				popupWindowHelp.Dismiss ();
			};

			popupWindowHelp.ShowAtLocation (sv, GravityFlags.Center, 0, 0);
		}

		/// <summary>
		/// The XOR flips the bits of option in the current display options. Because option is also
		/// passed as the mask, only those bits change, so each call toggles them.
		/// </summary>
		private void ShowMenu(ActionBarDisplayOptions option){
			ActionBarDisplayOptions mask = this.ActionBar.DisplayOptions;
			mask = mask ^ option;
			ActionBar.SetDisplayOptions (mask, option);
		}



		#region MyBox

		List<string> MusicList;
		List<string> MusicStart;
		List<string> MusicEnd;
		string[][] dbmusic = new string[1][];

		/// <summary>
		/// Reads codeID + "Music.txt" from the codeID folder under ApplicationData and skips empty
		/// lines. Each line splits on '/' into text, start, end and a fourth field, so the lyric
		/// text must not contain '/'. The audio is codeID + "Music2.txt" in the same folder.
		/// </summary>
		public void LoadMyStory2()
		{
			MusicList = new List<string> ();
			MusicStart = new List<string> ();
			MusicEnd = new List<string> ();
			string dir = System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData);
			dir = dir + "/" + codeID + "/";
			string filename = codeID + "Music.txt";
			string filename2 = codeID + "Music2.txt";
			string combinedPath = System.IO.Path.Combine (dir, filename);
			musicPath = System.IO.Path.Combine (dir, filename2);
			txt.Text = "";
			str = "";
			using(StreamReader reader = new StreamReader(combinedPath))
			{
				string line;
				while ((line = reader.ReadLine ()) != null)
				{
					if (line != "") {
						MusicList.Add (line);
					}
				}
			}

			for (int i = 0; i < MusicList.Count(); i++) {
				// dbmusic[0] is a scratch row that is overwritten for each line.
				dbmusic [0] = MusicList.ElementAt (i).Split ('/');
				// Char 32 is a space. Lines "Hi you" and "Me" give " Hi you  Me ", so every line
				// has a separator on each side for FindWordIndex.
				str = str + Char.ConvertFromUtf32 (32) + dbmusic[0][0] + Char.ConvertFromUtf32 (32);
				Texts.Add (dbmusic [0] [0]);
				MusicStart.Add (dbmusic [0] [1]);
				MusicEnd.Add (dbmusic [0] [2]);
				TextsFa.Add (dbmusic [0] [3]);
			}
			FindSentenceIndex ();
		}

		/// <summary>
		/// Stores localPath1 as well, so OnBackPressed can write the list back to the same file.
		/// </summary>
		public void LoadMyBox1(){
			string dir = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
			dir += "/";
			string filename = "MyBox";
			localPath1 = System.IO.Path.Combine (dir, filename);
			using(StreamReader reader = new StreamReader(localPath1))
			{
				string line;
				while ((line = reader.ReadLine ()) != null)
				{
					this.myBoxKnow.Add(line);
				}
			}
		}

		public void LoadMyBox2(){
			string dir = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
			dir += "/";
			string filename = "MyBox2";
			localPath2 = System.IO.Path.Combine (dir, filename);
			using(StreamReader reader = new StreamReader(localPath2))
			{
				string line;
				while ((line = reader.ReadLine ()) != null)
				{
					// Only the part before the first '/' is the word. Lines added on this page
					// have the form word + "/x/d/t/f/y".
					Temp[0] = line.Split ('/');
					myBoxDontKnow.Add (Temp [0] [0]);
					myBoxDontKnowFull.Add (line);
				}
			}
		}

		public void CreateMyBox1(){
			// The file is opened in append mode. OnBackPressed empties it first, so the result is
			// a full rewrite. Null entries are skipped.
			using (StreamWriter outputFile = new StreamWriter(localPath1,true))
			{
				foreach (string st in this.myBoxKnow)
					if (st != null) {
						outputFile.WriteLine (st);
					}
			}
		}

		public void CreateMyBox2(){
			using (StreamWriter outputFile = new StreamWriter(localPath2,true))
			{
				foreach (string st in this.myBoxDontKnowFull)
					if (st != null) {
						outputFile.WriteLine (st);
					}
			}
		}
		#endregion


		int wordExamCounter;
		/// <summary>
		/// Puts one clickable span on each lyric line at its first occurrence in str, and counts
		/// the lines into wordExamCounter for RandNumber.
		/// </summary>
		public void LoadExam(){
			ssExam = new SpannableString (str);
			string xx = str;

			wordExamCounter = 0;

			foreach (string word in Texts) {
				MyClickableSpan cs = new MyClickableSpan (this, word, "");
				int jojo = xx.IndexOf (word);
				ssExam.SetSpan (cs, jojo, jojo + word.Length, SpanTypes.ExclusiveExclusive);
				wordExamCounter += 1;
			}

			txt.SetText (ssExam, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}

		SpannableString ssExam;

		public void LoadText()
		{
			// Only the first call loads the song, sets the poll delay and sets the default yellow
			// background. Later calls, such as the one from "know all", just rebuild the spans
			// over the existing str.
			if (str == null)
			{
				delay_RATE = 100;
				backColor = "#fffff59d";
				LoadMyStory2 ();
				Prepare ();
			}
			ss = new SpannableString (str);
			string[] nonRetCharacters = { "‘", "’", ".", ":", " ", "!", "www.", ".com", "@", "?", ";", " ", ",", "/", "\\", "*", "\"", "”", "“" };
			// Splits on punctuation and spaces, drops tokens made only of digits, and removes
			// duplicates. "2020" is dropped but "a1" is kept.
			string[] words = str.Split (nonRetCharacters, StringSplitOptions.RemoveEmptyEntries).Where (x => !x.All (Char.IsDigit)).Distinct ().ToArray ();

			foreach (string word in words)
			{
				string color = backColor;
				if (myBoxKnow.Contains (word) || myBoxKnow.Contains (word.ToLower ()))
				{
					// An empty colour makes UpdateDrawState leave the background unchanged.
					color = "";
				}
				else if (myBoxDontKnow.Contains (word) || myBoxDontKnow.Contains (word.ToLower ()))
				{
					color = "#ff33B5E5";
				}
				else if (!myBoxNewWords.Contains (word.ToLower ()))
				{
					myBoxNewWords.Add (word.ToLower ());
				}
				// Any exception from the index search is ignored, so that word may keep only the
				// spans added before it.
				try
				{
					int i = FindWordIndex (str, word);
					while (i != -1)
					{
						ss.SetSpan (new MyClickableSpan (this, word, color), i, i + word.Length, SpanTypes.ExclusiveExclusive);
						i = FindWordIndex2 (str, word, i + 1);
					}
				}
				catch
				{
				}
			}
			// ssLight is built at the same time so doLight can switch between the two versions.
			LoadTextLight ();
			Mode = "Play";
			txt.SetText (ss, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// Builds the same word set as LoadText, but with background spans only and no click
		/// handling. Known words stay plain.
		/// </summary>
		public void LoadTextLight(){
			ssLight = new SpannableString (str);
			string[] nonRetCharacters = { "‘", "’", ".", ":", " ", "!", "www.", ".com", "@", "?", ";", " ", ",", "/", "\\", "*", "\"", "”", "“" };
			string[] words = str.Split(nonRetCharacters, StringSplitOptions.RemoveEmptyEntries);

			foreach (string s in words) {
				if (System.Linq.Enumerable.All(s, Char.IsDigit)) {
					// foreach still walks the original array, so each digit token, including
					// repeats, removes one occurrence from the rebuilt copy.
					var NewArray = new List<string>(words);
					NewArray.Remove (s);
					words = NewArray.ToArray ();
				}
			}

			string[] distinctWords = words.Distinct ().ToArray ();

			int index = 0;
			int next = 0;
			foreach(string cs in distinctWords)
			{
				index = FindWordIndex (str, cs);
				if (index == -1) {
					continue;
				}
				if (!myBoxKnow.Contains (cs) && !myBoxKnow.Contains (cs.ToLower ())) {
					if (myBoxDontKnow.Contains (cs) || myBoxDontKnow.Contains (cs.ToLower ())) {
						ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor ("#ff33B5E5")), index, index + cs.Length, SpanTypes.ExclusiveExclusive);
					} else {
						ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (backColor)), index, index + cs.Length, SpanTypes.ExclusiveExclusive);
					}
				}

				next = FindWordIndex2 (str, cs, index + 1);
				while (next != -1) {
					if (!myBoxKnow.Contains (cs) && !myBoxKnow.Contains (cs.ToLower ())) {
						if (myBoxDontKnow.Contains (cs) || myBoxDontKnow.Contains (cs.ToLower ())) {
							ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor ("#ff33B5E5")), next, next + cs.Length, SpanTypes.ExclusiveExclusive);
						} else {
							ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (backColor)), next, next + cs.Length, SpanTypes.ExclusiveExclusive);
						}
					}
					index = next;
					next = FindWordIndex2 (str, cs, index + 1);
				}
			}
		}

		/// <summary>
		/// Adds a new MyClickableSpan of the given colour at every whole-word occurrence, then
		/// shows sp again. If the word is not found it returns before changing the text.
		/// </summary>
		public void ClickableOneWord(SpannableString sp , string word,string bgColor){
			int i = 0;
			int j = 0;
			i = FindWordIndex (str, word);
			if (i == -1) {
				return;
			}
			MyClickableSpan cs = new MyClickableSpan (this, word, bgColor);
			sp.SetSpan (cs, i, i + word.Length, SpanTypes.ExclusiveExclusive);
			j = FindWordIndex2 (str, word, i + 1);
			while (j != -1) {
				cs = new MyClickableSpan (this, word, bgColor);
				sp.SetSpan (cs, j, j + word.Length, SpanTypes.ExclusiveExclusive);
				i = j;
				j = FindWordIndex2 (str, word, i + 1);
			}
			txt.SetText (sp, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// DoIt passes "" as forColor, which leaves the text colour unchanged.
		/// </summary>
		public void ClickableOneWord(SpannableString sp , string word,string bgColor,string forColor){
			int i = 0;
			int j = 0;
			i = FindWordIndex (str, word);
			if (i == -1) {
				return;
			}
			MyClickableSpan cs = new MyClickableSpan (this, word, bgColor,forColor);
			sp.SetSpan (cs, i, i + word.Length, SpanTypes.ExclusiveExclusive);
			j = FindWordIndex2 (str, word, i + 1);
			while (j != -1) {
				cs = new MyClickableSpan (this, word, bgColor,forColor);
				sp.SetSpan (cs, j, j + word.Length, SpanTypes.ExclusiveExclusive);
				i = j;
				j = FindWordIndex2 (str, word, i + 1);
			}
			txt.SetText (sp, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// Changes only ssLight and does not refresh the view. The change shows the next time
		/// doLight(true) runs.
		/// </summary>
		public void  SpanableLightOneWord(string word,string bgColor){
			int i = 0;
			int j = 0;
			i = FindWordIndex (str, word);
			if (i == -1) {
				return;
			}
			ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (bgColor)), i, i + word.Length, SpanTypes.ExclusiveExclusive);
			j = FindWordIndex2 (str, word, i + 1);
			while (j != -1) {
				ssLight.SetSpan (new BackgroundColorSpan (Color.ParseColor (bgColor)), j, j + word.Length, SpanTypes.ExclusiveExclusive);
				i = j;
				j = FindWordIndex2 (str, word, i + 1);
			}
		}

		/// <summary>
		/// Returns the first occurrence of word that has a listed separator on both sides, and the
		/// start of the text counts as one. In " cat catalog ", "cat" returns 1. "at" is rejected
		/// at 2 and at 6 because "c" comes before it each time, so it returns -1.
		/// </summary>
		public int FindWordIndex(string text,string word){
			string[] nonRetCharacters = { "’", ".", ":", " ", "!", "?", " ", "$", "‘", ",", "/", "\"", "”", "“" };
			string Last = "";
			string First = "";

			int index = text.IndexOf (word);
			if (index == -1) {
				return -1;
			}

			Last = text.Substring (index + word.Length, 1);
			if (index == 0) {
				First = "!";
			} else {
				First = text.Substring (index - 1, 1);
			}

			while (true) {
				if (nonRetCharacters.Contains (Last) && nonRetCharacters.Contains (First)) {
					return index;
				}
				index = text.IndexOf (word, index + 1);
				if (index == -1) {
					return -1;
				}
				Last = text.Substring (index + word.Length, 1);
				First = text.Substring (index - 1, 1);
			}
		}

		/// <summary>
		/// Same search as FindWordIndex, but it starts at startindex and its separator list has no
		/// "$".
		/// </summary>
		public int FindWordIndex2(string text,string word,int startindex){
			string[] nonRetCharacters = { "’", ".", ":", " ", "!", "?", " ", ",", "/", "\"", "”", "“" };
			string Last = "";
			string First = "";

			int index = text.IndexOf (word, startindex);
			if (index == -1) {
				return -1;
			}

			Last = text.Substring (index + word.Length, 1);
			if (index == 0) {
				First = "!";
			} else {
				First = text.Substring (index - 1, 1);
			}

			while (true) {
				if (nonRetCharacters.Contains (Last) && nonRetCharacters.Contains (First)) {
					return index;
				}
				index = text.IndexOf (word, index + 1);
				if (index == -1) {
					return -1;
				}
				Last = text.Substring (index + word.Length, 1);
				First = text.Substring (index - 1, 1);
			}
		}

		/// <summary>
		/// Random.Next excludes max, so with wordExamCounter 5 the result is between 0 and 3.
		/// </summary>
		public int RandNumber(){
			int min = 0;
			int max = this.wordExamCounter - 1;
			Random rand = new Random ();
			int num = rand.Next (min, max);

			return num;
		}

		public partial class MyClickableSpan : ClickableSpan {
			public Action<View> Click;
			private MusicPage _parent;
			private string _word;
			private string _bgColor;
			private string _forColor;
			public string text;

			public MyClickableSpan (MusicPage p_parent, string p_word, string p_bgColor) : this (p_parent, p_word, p_bgColor, "")
			{
			}

			public MyClickableSpan (MusicPage p_parent, string p_word, string p_bgColor, string p_forColor)
			{
				_parent = p_parent;
				_word = p_word;
				_bgColor = p_bgColor;
				_forColor = p_forColor;
			}

			/// <summary>
			/// The thread only posts DoIt back to the UI thread, so the popup opens after the
			/// current click handling has finished.
			/// </summary>
			public override void OnClick (View widget)
			{
				new System.Threading.Thread (new ThreadStart (()=>{
					_parent.RunOnUiThread(()=>{
						_parent.DoIt(_word);
					});
				})).Start ();
			}

			/// <summary>
			/// Colours are "#AARRGGBB" strings. Empty strings leave the background or text colour
			/// unchanged.
			/// </summary>
			public override void UpdateDrawState (TextPaint ds)
			{
				ds.UnderlineText = false;
				if (_bgColor != string.Empty) {
					ds.BgColor = Color.ParseColor (_bgColor);
				}
				if (_forColor != string.Empty) {
					ds.Color = Color.ParseColor (_forColor);
				}

			}
		}

		/// <summary>
		/// Opens the translation popup for w. The meaning is fetched off the UI thread and then
		/// shown, and ttext is cleared once it is shown.
		/// </summary>
		public void DoIt(string w){
			View popupView = ((LayoutInflater)(((Context)this)).GetSystemService(Context.LayoutInflaterService)).Inflate (Resource.Layout.TranslatePopUp, null);
			popupWindow = new PopupWindow (popupView, ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent, true);

			popupWindow.SetBackgroundDrawable(new ColorDrawable());
			popupWindow.AnimationStyle = Resource.Style.TranslatePop;

			popupWindow.Focusable = true;
			popupWindow.OutsideTouchable = true;


			ImageButton btnPlay = (ImageButton)popupView.FindViewById (Resource.Id.btnPlay);
			TextView txtPopup = (TextView)popupView.FindViewById (Resource.Id.txtPopup);
			TextView txtTranslate = (TextView)popupView.FindViewById (Resource.Id.myTxt);
			Button btnKnow = (Button)popupView.FindViewById (Resource.Id.btnKnow);
			Button btnDontKnow = (Button)popupView.FindViewById (Resource.Id.btnDontKnow);
			Button btnKnowBlue = (Button)popupView.FindViewById (Resource.Id.btnKnowBlue);


			if (SplashScreen.Lang == "fa") {
				btnKnow.Typeface = SplashScreen.font;
				btnDontKnow.Typeface = SplashScreen.font;
				btnKnowBlue.Typeface = SplashScreen.font;
				txtTranslate.Typeface = SplashScreen.font;

			} else {
				btnKnow.Text = "I know";
				btnDontKnow.Text = "I don't know";
				btnKnowBlue.Text = "I know all new words";
			}

			new System.Threading.Thread (new ThreadStart (()=>{

				ttext=TrClass.StemMeaning(w);
				RunOnUiThread(()=>{
					txtPopup.Text=w;
					txtTranslate.Text=ttext;
					ttext="";
				});

			})).Start ();

			btnPlay.Click += (sender, e) => {
				sp.Speak (w);
			};

			// Greys out both the lowercase and the capitalised forms in both spannables. Only the
			// exact line w + "/x/d/t/f/y" is removed from the full list.
			btnKnow.Click += (sender, e) => {
				ClickableOneWord(ss,w.ToLower(),"#d7d7d7");
				ClickableOneWord(ss,UppercaseFirst(w),"#d7d7d7");

				SpanableLightOneWord(w.ToLower(),"#d7d7d7");
				SpanableLightOneWord(UppercaseFirst(w),"#d7d7d7");

				myBoxNewWords.Remove(w.ToLower());
				myBoxKnow.Add(w.ToLower());
				myBoxDontKnow.Remove(w.ToLower());
				myBoxDontKnowFull.Remove(w.ToLower()+"/x/d/t/f/y");
			};

			// Colours both forms blue and appends a line in the same format that LoadMyBox2 reads.
			btnDontKnow.Click += (sender, e) => {
				ClickableOneWord (ss, w.ToLower (),"#ff33B5E5","");
				ClickableOneWord (ss, UppercaseFirst (w),"#ff33B5E5","");

				SpanableLightOneWord (w.ToLower (), "#ff33B5E5");
				SpanableLightOneWord (UppercaseFirst (w), "#ff33B5E5");

				myBoxNewWords.Remove (w.ToLower());
				myBoxKnow.Remove (w.ToLower());
				myBoxDontKnow.Add (w.ToLower());
				myBoxDontKnowFull.Add (w.ToLower()+"/x/d/t/f/y");
			};

			// Moves every new word to the known list on a worker thread. LoadText then rebuilds
			// all the spans, and the button is disabled so the same words are not added twice.
			btnKnowBlue.Click += (sender, e) => {
				if (SplashScreen.Lang == "fa") {
					progress = ProgressDialog.Show(this, "لطفا صبر کنید","در جال پردازش", false);
				} else {
					progress = ProgressDialog.Show(this, "Please wait","Processing", false);
				}
				new System.Threading.Thread(new ThreadStart(()=>{
					for (int i = 0; i < myBoxNewWords.Count; i++) {

						if (myBoxNewWords [i] != null) {
							myBoxKnow.Add (myBoxNewWords [i].ToLower ());
							myBoxDontKnow.Remove (myBoxNewWords [i].ToLower ());
						}
					}
					RunOnUiThread(()=>{
						LoadText();
						myBoxNewWords = new List<string>();
						btnKnowBlue.Enabled=false;
						progress.Dismiss();
					});
				})).Start ();
			};
			popupWindow.ShowAtLocation (btn, GravityFlags.Bottom, 0, 0);
		}

		private Android.App.ProgressDialog progress;
		private PopupWindow popupWindow;
		private string ttext;

		#region Utility

		/// <summary>
		/// "hello" becomes "Hello". null or "" gives "".
		/// </summary>
		public string UppercaseFirst(string s)
		{
			if (string.IsNullOrEmpty(s)) { return string.Empty; }
			char[] a = s.ToCharArray();
			a[0] = char.ToUpper(a[0]);
			return new string(a);
		}
		/// <summary>
		/// Removes the last num characters, for example ("songs", 1) gives "song".
		/// </summary>
		public string RemoveLastChar(string s,int num){
			if (string.IsNullOrEmpty(s)) {
				return string.Empty;
			} else {
				return s.Remove (s.Length - num);
			}
		}
		#endregion


		ObjectAnimator animator;
		int anim = 0;
		int space;
		int lineStart;
		int lineEnd;
		int TextIndex;
		int lineCount;
		/// <summary>
		/// Estimates line height as layout height divided by line count. With Height 1000 and 20
		/// lines, space is 50, so a line on row 4 scrolls to 201 over 1500 ms. Any exception, such
		/// as no layout yet, is ignored.
		/// </summary>
		public void MoveScroll()
		{
			try{
				space=txt.Layout.Height/txt.Layout.LineCount;

				TextIndex = SenIndexes.ElementAt (textCounter);
				int LineOftext= GetLineOfTextStart (TextIndex );
				anim = space * LineOftext;
				anim++;

				animator = ObjectAnimator.OfInt(sv, "scrollY", anim);
				animator.SetDuration (1500);
				animator.Start ();

			}catch{
				
			}
		}

		/// <summary>
		/// Scans rows 0 to lineCount, the value btn_Click sets, and returns the first row whose
		/// range holds index, or 0 if none does.
		/// </summary>
		public int GetLineOfTextStart(int index)
		{
			int line = 0;
			for (int i = 0; i <= lineCount; i++){
				lineStart = txt.Layout.GetLineStart (i);
				lineEnd = txt.Layout.GetLineEnd (i)-1;

				if ((lineStart <= index ) && (index <=lineEnd )){
					line = i;
					break;
				}
			}

			return line;
		}

		/// <summary>
		/// Start offset in str of each lyric line. A line that is not found is not added, so this
		/// list can then be shorter than Texts.
		/// </summary>
		List<int> SenIndexes;

		/// <summary>
		/// Resets the view to plain str, which drops the word spans, then colours and bolds line a.
		/// strch keeps this version for doLight in "Playing" mode.
		/// </summary>
		private void DisableNotInLight(int a , string o,string n){
			txt.SetText(str,Android.Widget.TextView.BufferType.Spannable);
			strch = new SpannableString (txt.Text);
			strch.SetSpan (new ForegroundColorSpan(Color.ParseColor(n)) ,SenIndexes[a], SenIndexes[a] +o.Length, SpanTypes.ExclusiveExclusive);
			strch.SetSpan (new StyleSpan(TypefaceStyle.Bold) ,SenIndexes[a], SenIndexes[a] +o.Length, SpanTypes.ExclusiveExclusive);
			txt.TextFormatted = strch;
			txt.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// Shows s with no styling and stores that unstyled copy in strch.
		/// </summary>
		private void LightIT(TextView t,string s){
			t.SetText (s, TextView.BufferType.Spannable);
			strch = new SpannableString (t.Text);
			t.TextFormatted = strch;
			t.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// Each search starts at the previous line's offset, so a line that repeats maps to a later
		/// position instead of the first one.
		/// </summary>
		public void FindSentenceIndex(){
			SenIndexes = new List<int> ();

			int xx=0;
			for (int i = 0; i < Texts.Count; i++) {
				if (i == 0) {
					xx=str.IndexOf(Texts.ElementAt(i));
				}else{
					xx=str.IndexOf(Texts.ElementAt(i),SenIndexes.ElementAt(i-1));
				}

				if(xx!=-1){
					SenIndexes.Add(xx);
				}
			}
		}

		/// <summary>
		/// Prepare runs synchronously. UpdateSeekbar then starts the polling loop, which keeps
		/// running while paused but highlights only during playback.
		/// </summary>
		public void Prepare(){
			Android.Net.Uri uri = Android.Net.Uri.Parse(musicPath);
			player = new MediaPlayer ();
			player.SetDataSource(this, uri);
			player.SetOnCompletionListener (this);
			player.Prepare ();
			UpdateSeekbar ();
		}

		public void OnCompletion(MediaPlayer player)
		{
			player.Pause ();
			if (SplashScreen.MyTheme == "B") {
				sv.SetBackgroundResource (Resource.Drawable.MyBGGreen);
			} else {
				sv.SetBackgroundResource (Resource.Drawable.MyBGMagenta);
			}
			txt.SetTextColor (Color.Black);
			btn.SetImageResource (Resource.Drawable.play);
			txt.SetText (ss, TextView.BufferType.Spannable);
			txt.MovementMethod = LinkMovementMethod.Instance;
			btnB.Enabled = false;
			btnF.Enabled = false;
			Mode = "Play";
			textCounter = 0;
			MoveScroll ();
			btnB.Enabled = false;
			btnF.Enabled = false;
			seekbar.Visibility = Android.Views.ViewStates.Gone;
		}

		/// <summary>
		/// r is reposted before anything else, so the loop continues until OnBackPressed removes
		/// the callbacks.
		/// </summary>
		private void UpdateSeekbar(){
			if(player!=null){
				currentPosition = player.CurrentPosition;
				myHandler.PostDelayed(r, delay_RATE);
				seekbar.Progress = currentPosition/1000;
				if (player.IsPlaying) {
					DoHighLight ();
				}
			}
		}

		double musicStart;
		double musicEnd;

		/// <summary>
		/// The first line whose [start, end) holds the position wins. With start "00:10" and end
		/// "00:14.5", 12000 ms matches. Lines passed over reset the text to plain, so if nothing
		/// matches the text ends plain and txt2 is hidden. The title shows the position in
		/// milliseconds.
		/// </summary>
		public void DoHighLight(){
			Title = (currentPosition).ToString ();
			int counter = 0;

			while(counter<MusicList.Count()){
				musicStart=GetSeconds(MusicStart.ElementAt (counter));
				musicEnd=GetSeconds(MusicEnd.ElementAt (counter));
				if (musicStart<=currentPosition && currentPosition < musicEnd) {
					if (textCounter != counter) {
						MoveScroll ();
					}
					textCounter = counter;
					txt2.Visibility = Android.Views.ViewStates.Visible;
					txt2.Text = TextsFa.ElementAt (counter);

					if (SplashScreen.MyTheme == "B") {
						DisableNotInLight (counter, Texts.ElementAt (counter), "#33B5E5");
					} else {
						DisableNotInLight (counter, Texts.ElementAt (counter), "#d7d7d7");
					}

					if (issekk) {
						MoveScroll ();
						issekk = false;
					}
					return;
				}
				LightIT(txt,str);
				txt2.Visibility = Android.Views.ViewStates.Invisible;
				txt2.Text = "";
				counter++;
			}

		}

		/// <summary>
		/// Returns milliseconds. "01:05.5" becomes "00:01:05.5", which is 65500.
		/// </summary>
		public double GetSeconds(string time){
			return TimeSpan.Parse ("00:"+time).TotalMilliseconds;
		}

		public class MyTouchListener :Java.Lang.Object, View.IOnTouchListener{
			private MusicPage _parent;

			public MyTouchListener(MusicPage parent) {
				_parent = parent; }

			/// <summary>
			/// Cancel shows ssLight and Move shows ss, and both events are consumed. All other
			/// events return false, so taps still reach LinkMovementMethod.
			/// </summary>
			public bool OnTouch(View  v, MotionEvent  e) {
				if (e.Action == MotionEventActions.Cancel) {
					_parent.doLight(true);
					return true;
				} else if (e.Action == MotionEventActions.Move) {
					_parent.doLight(false);
					return true;
				}

				return false;
			}
		}

		public override void OnBackPressed () {
			base.OnBackPressed();
			if (boxesLoaded) {
				// Emptying each file before the append-mode writes makes the file hold exactly the
				// current list.
				System.IO.File.WriteAllText(localPath1, string.Empty);
				System.IO.File.WriteAllText(localPath2, string.Empty);
				CreateMyBox1();
				CreateMyBox2();
			}
			myHandler.RemoveCallbacks(r);
			if (player.IsPlaying) {
				player.Stop ();
				player.Release ();
			}
			// Goes back to MusicListSub with the same level and selection it was opened with.
			var intent = new Intent (this, typeof(MusicListSub));
			intent.PutExtra ("level", level);
			intent.PutExtra ("Selection", Selection2);
			StartActivity(intent);
		}


		protected override void OnDestroy()
		{
			base.OnDestroy();

			this.Dispose();
			System.GC.Collect();
		}



		#region helperStuff

		string localPath1,localPath2;

		/// <summary>
		/// Returns the text after the last space. "my song" gives "song". With no space, -1 + 1
		/// gives 0, so the whole string is returned.
		/// </summary>
		public string GetRealText(string str){
			int pos=str.LastIndexOf (Char.ConvertFromUtf32 (32))+1;
			return(str.Remove (0, pos));
		} 

		/// <summary>
		/// Scratch row for splitting MyBox2 lines.
		/// </summary>
		string[][] Temp = new string[1][];
		#endregion

		/// <summary>
		/// ss holds the clickable coloured words, and ssLight holds background colour only.
		/// </summary>
		private SpannableString ss, ssLight;

		SpannableString strch;

		/// <summary>
		/// In "Playing" and "Exam" modes both branches show the same spannable, so touch makes no
		/// visible change there.
		/// </summary>
		public void doLight(bool ism){
			if (Mode == "Play"){
				if (ism == true) {
					txt.SetText (ssLight, TextView.BufferType.Spannable);
				} else {
					txt.SetText (ss, TextView.BufferType.Spannable);
				}
				txt.MovementMethod = LinkMovementMethod.Instance;
				return;
			}

			if (Mode == "Playing"){
				if (ism == true) {
					txt.SetText (strch, TextView.BufferType.Spannable);
				} else {
					txt.SetText (strch, TextView.BufferType.Spannable);
				}
				txt.MovementMethod = LinkMovementMethod.Instance;
				return;
			}
			if (Mode == "Exam"){
				if (ism == true) {
					txt.SetText (ssExam, TextView.BufferType.Spannable);
				} else {
					txt.SetText (ssExam, TextView.BufferType.Spannable);
				}
				txt.MovementMethod = LinkMovementMethod.Instance;
			}
		}

		void btn_Click (object a, EventArgs b)
		{
			txt2.Visibility = Android.Views.ViewStates.Invisible;
			// Saved here for GetLineOfTextStart, because the layout is only reliable once the text
			// has been drawn.
			lineCount = txt.Layout.LineCount;
			if (Mode == "Play") {
				Mode = "Playing";
			} else if (Mode == "Playing") {
				Mode = "Play";
			}
			if (player.IsPlaying) {
				txt.SetTextColor (Color.Black);
				player.Pause ();
				if (SplashScreen.MyTheme == "B") {
					sv.SetBackgroundResource (Resource.Drawable.MyBGGreen);
				} else {
					sv.SetBackgroundResource (Resource.Drawable.MyBGMagenta);
				}
				btn.SetImageResource (Resource.Drawable.play);
				txt.SetText (ss, TextView.BufferType.Spannable);
				txt.MovementMethod = LinkMovementMethod.Instance;
				btnB.Enabled = false;
				btnF.Enabled = false;
				seekbar.Visibility = Android.Views.ViewStates.Gone;
			} else {
				// Uses the dark background while playing. Only the non-"B" theme switches the text
				// to white. LightIT clears the styling until DoHighLight marks the current line.
				player.Start ();
				seekbar.Max = (player.Duration / 1000);
				if (SplashScreen.MyTheme == "B") {
					sv.SetBackgroundResource (Resource.Drawable.MyBGGreenDark);
				} else {
					sv.SetBackgroundResource (Resource.Drawable.MyBGMagentaDark);
					txt.SetTextColor (Color.White);
				}
				btnB.Enabled = true;
				btnF.Enabled = true;
				seekbar.Visibility = Android.Views.ViewStates.Visible;
				btn.SetImageResource (Resource.Drawable.pause);
				LightIT (txt, str);
			}
		}
	}
}
