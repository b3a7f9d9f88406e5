/*
 * Runs a voice phrasebook screen: each microphone button starts speech recognition, and the result
 * comes back through OnActivityResult to DoCheck or DoCheck2, which look the recognized phrase up
 * and append the answer as a chat bubble in the scrolling layout. The phrases live in DBTripList,
 * an in-memory list of '/'-separated lines that LoadDatabases fills once from files under the
 * application data folder. An exact lookup compares field 1 or field 2 of each line; when no
 * candidate matches, AnalyzeText or AnalyzeText2 picks the line that shares the most tokens with
 * the input. TempDBList is shared scratch space: slot 1 holds the database names and slot 0 is
 * overwritten by every line split. The help button speaks LastEnglish through Speaker, but only
 * when building the Speaker succeeded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App; 
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Speech;
using Android.Views;
using Android.Widget;
using Android.Media;
using Java.Util;
using Java.IO;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.Res;
using Android.Content.PM;
using Android.Animation;
using Android.Views.Animations;
using Newtonsoft.Json;

namespace English_Course
{
	[Activity (Label = "مترجم سخنگو",Theme= "@android:style/Theme.DeviceDefault.Light",ScreenOrientation=ScreenOrientation.Sensor)]			
	public class EnglishTripConv : Android.App.Activity
	{	
		ScrollView sv;
		LinearLayout ln;
		string[,] title;
		private static int arrayLength = 10;
		/// <summary>
		/// Request codes that OnActivityResult uses to tell the two recognizer launches apart.
		/// </summary>
		const int VOICE = 10;
		const int VOICE2 = 11;
		const int VOICE0 = 12;

		readonly int NeedLang;
		MediaPlayer player;
		public string text;
		Speaker sp;
		bool IsTTSsupport;
		string localPath;
		string documentsPath;
		string LastEnglish;
		int DownloadedDBS=0;
		PopupWindow popupWindowHelp,popupWindowChat;
		View popupView;
		ObjectAnimator animator ;
		/// <summary>
		/// Scroll state for MoveScroll: anim is the cumulative target value and space is the extra
		/// step added on each call after the first.
		/// </summary>
		int anim = 0, space = 0;
		/// <summary>
		/// Every line read from the loaded databases, in file order; all lookups scan it from the
		/// start, so the first matching line wins.
		/// </summary>
		List<string> DBTripList = new List<string>();
		/// <summary>
		/// Slot 1 keeps the database names found by LoadDatabases; slot 0 is reused as the split of
		/// whatever line is being examined.
		/// </summary>
		string[][] TempDBList = new string[2][];



		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.main1);	

			ImageView btn = FindViewById<ImageView> (Resource.Id.voice);
			ImageView btn2 = FindViewById<ImageView> (Resource.Id.Chat);
			ImageView btn3 =FindViewById<ImageView> (Resource.Id.helpbutton);

			sv=FindViewById<ScrollView>(Resource.Id.scrollView1);
			ln   =FindViewById<LinearLayout>(Resource.Id.linearLayoutMain);

			if(SplashScreen.MyTheme==StringTable.Get(576))
			{
				ln.SetBackgroundResource(Resource.Drawable.backtoptwo);
			}
			else if(SplashScreen.MyTheme==StringTable.Get(3878))
			{
				ln.SetBackgroundResource(Resource.Drawable.backtop);
			}
			if(SplashScreen.Lang!=StringTable.Get(762))
			{
				Title=StringTable.Get(19638);	
			}
			// A Speaker constructor that throws leaves IsTTSsupport false, and the help button
			// then shows a toast instead of speaking.
			try   
			{     
				sp = new Speaker (); 
				IsTTSsupport = true;
			} catch(Exception ex) {
				IsTTSsupport = false;
			}

			// The lists must be loaded before any button can run a lookup, because every lookup
			// reads DBTripList.
			LoadDatabases ();

			btn.Click += delegate
			{
				RecordVoice ();
			};
			btn2.Click += delegate
			{
				RecordVoice2 ();
			};

			btn3.Click += delegate
			{
				if (IsTTSsupport)
				{
					sp.Speak (LastEnglish);
				}
				else if (SplashScreen.Lang==StringTable.Get(762))
				{
					Toast.MakeText (this, StringTable.Get(19468), ToastLength.Long).Show ();
				}
				else
				{
					Toast.MakeText (this, StringTable.Get(19554), ToastLength.Long).Show ();
				}
			};

		}

		void BtnHelp_Click (object sender, EventArgs e)
		{
			BtnHelpClick ();
		}
		/// <summary>
		/// XOR flips each flag in options against the current state, and passing options as the
		/// mask limits the change to those flags; a flag that is shown becomes hidden and one that
		/// is hidden becomes shown.
		/// </summary>
		private void hideActionBarItems(ActionBarDisplayOptions options)
		{
			var currentOptions = ActionBar.DisplayOptions;
			var newOptions = currentOptions ^ options;
			ActionBar.SetDisplayOptions(newOptions, options);
		}
		private void BtnHelpClick()
		{
			View popupView = ((LayoutInflater)this.GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.helppop, null);

			popupWindowHelp = new PopupWindow(popupView,ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent,true);

			// A background drawable is what lets PopupWindow react to touches outside it, so
			// OutsideTouchable has an effect.
			popupWindowHelp.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());

			// Is dismiss Wehn Touch

			popupWindowHelp.OutsideTouchable=true;
			popupWindowHelp.Focusable=true;

			popupWindowHelp.AnimationStyle=Resource.Style.mixedAnimation;// styles.xml <--> mixedAnimation shows the Anim:)

			Button buttonDismiss=(Button)popupView.FindViewById(Resource.Id.dismissValvalia);

			TextView  date=(TextView)popupView.FindViewById(Resource.Id.punum);

			TextView  caption=(TextView)popupView.FindViewById(Resource.Id.PunComplete);

			if(SplashScreen.Lang==StringTable.Get(762))
			{
				buttonDismiss.Typeface=SplashScreen.font;
				date.Typeface=SplashScreen.font;
				caption.Typeface=SplashScreen.font;
			}
			else{
				caption.Text=StringTable.Get(954);
				buttonDismiss.Text=StringTable.Get(966);
			}
			if(SplashScreen.Lang==StringTable.Get(762))
			{
				date.Text=StringTable.Get(19662);
			}
			else{
				date.Text=StringTable.Get(1824);
			}

			buttonDismiss.Click+=delegate {

				popupWindowHelp.Dismiss ();
			};

			// A new popup is inflated on every call and shown centered over the window that holds
			// the scroll view.
			popupWindowHelp.ShowAtLocation(sv, GravityFlags.Center, 0, 0);

		}
		public void DoCheck(IList<string> str)
		{
			String findone;

			// Exact lookup of the first recognizer candidate against field 1; the candidate's
			// first letter is lowered to match how FindFarsi lowers the stored field.
			findone = FindFarsi (LowercaseFirst(str [ 0 ]));
			if (findone!=String.Empty)
			{
				PlaySound ();
				Toast.MakeText (this, LowercaseFirst(str [0]), ToastLength.Short).Show ();
				AddTextView (StringTable.Get(21230) + findone,StringTable.Get(21252));
				MoveScroll ();
				// Each MoveScroll call pushes the target further, so two calls scroll past the
				// bubble just added (from anim 0, space 0 it goes to 1, then to 52).
				MoveScroll ();
				return;
			}

			// str[1] throws when the recognizer returned only one candidate; the catch then leaves
			// findone as the empty result of the first lookup, so control falls through to the
			// fuzzy match.
			try
			{	findone = FindFarsi (LowercaseFirst(str [ 1 ]));}
			catch(Exception e) {
				string stt = e.Message;
			}
			if (findone!=String.Empty)
			{

				PlaySound ();
				AddTextView (StringTable.Get(21230) + findone,StringTable.Get(21252));
				MoveScroll ();
				MoveScroll ();
				return;
			}


			// The fuzzy fallback scores only the first candidate.
			string str3=AnalyzeText(LowercaseFirst(str [ 0 ]));

			if (str3 != StringTable.Get(21266))
			{
				// AnalyzeText returns a field 1 that is already lowered at its first letter, which
				// is the same form FindFarsi compares, so this finds a line with that field 1 and
				// returns its field 2.
				findone=FindFarsi(str3);	
				AddTextView (findone,StringTable.Get(21252));
			}
			else
			{

				AddTextView (str3,StringTable.Get(21252));

			}
			MoveScroll ();
		}
		public void DoCheck2(IList<string> str)
		{


			String findone;

			// Mirror of DoCheck in the other direction: field 2 is compared exactly, with no
			// lowering, and field 1 is returned.
			findone = FindEnglish (str [ 0 ]);
			if (findone!=String.Empty)
			{
				PlaySound ();
				Toast.MakeText (this, str [0], ToastLength.Short).Show ();
				AddTextView (StringTable.Get(21292) + findone,StringTable.Get(21318));
				MoveScroll ();
			}
			else{

				try
				{	findone = FindEnglish (str [ 1 ]);}
				catch(Exception e) {
					string stt = e.Message;
				}
				if (findone!=String.Empty)
				{

					PlaySound ();
					AddTextView (StringTable.Get(21292) + findone,StringTable.Get(21318));
					MoveScroll ();
					MoveScroll ();
				}
				else{
					string str3=AnalyzeText2(str [ 0 ]);

					if (str3 != StringTable.Get(21328))
					{
						findone=FindEnglish(str3);	
						AddTextView (findone,StringTable.Get(21318));
					}
					else
					{

						AddTextView (str3,StringTable.Get(21252));

					}
					MoveScroll ();
				}
			}
			// Receives findone from whichever branch ran, so it is empty when no lookup succeeded;
			// the help button speaks this value.
			LastEnglish=findone;




		}
		/// <summary>
		/// Scores each line by counting every pair of equal tokens between its lowered field 1 and
		/// the input. If the input splits into a, b, b and a line into b, c, the score is 2. The
		/// strict greater-than keeps the earliest line on ties, and the fixed default is returned
		/// when no line shares a token. Comparison is case-sensitive apart from the first letter.
		/// </summary>
		public string AnalyzeText(String inputEng)
		{
			string[,] db=new string[1,2];
			int i , j;
			int count = 0;
			string[] separators = {
				StringTable.Get(7670), StringTable.Get(8092), StringTable.Get(8044),
				StringTable.Get(10750), StringTable.Get(314), StringTable.Get(1970),
				StringTable.Get(10756), StringTable.Get(10766), StringTable.Get(10774),
				StringTable.Get(10782), StringTable.Get(10788), StringTable.Get(6332),
				StringTable.Get(10798), StringTable.Get(10804), StringTable.Get(7098),
				StringTable.Get(10810), StringTable.Get(10816), StringTable.Get(1964)
			};
			string[] strArray=inputEng.Split (separators, StringSplitOptions.RemoveEmptyEntries);
			string[] tempArray;
			string SplitVerbFar="";
			string[] SplitFar;
			string temp;

			db [0, 0] = "0";
			db [0, 1] = StringTable.Get(21364);
			for (i=0; i < DBTripList.Count; i++) {

				TempDBList[0]= DBTripList.ElementAt(i).Split(new char[]{'/'});			

				SplitVerbFar =LowercaseFirst( TempDBList[0][ 1 ] );

				SplitFar=SplitVerbFar.Split (separators, StringSplitOptions.RemoveEmptyEntries);

				tempArray = SplitFar;

				for (j=0; j < tempArray.Length; j++) {

					temp = tempArray[j];

					for (int f=0; f < strArray.Length; f++) { 

						if (temp == strArray [f]) {
							count++;
						}	
					}
				}
				if (count > short.Parse(db[0,0])) {
					//db[0,0] <-- number of matching words
					//db[0,1] <-- best matching phrase
					db[0,0] = count.ToString();
					db [0,1]=SplitVerbFar;
				}
				count = 0;
			}
			return db[0,1]; 
		}
		/// <summary>
		/// Same scoring as AnalyzeText, but over field 2 and with one extra separator; it returns
		/// the lowered field 2 of the best line.
		/// </summary>
		public  string AnalyzeText2(String inputFar)
		{
			string[,] db=new string[1,2];
			int i , j;
			int count = 0;
			string[] separators = {
				StringTable.Get(7670), StringTable.Get(8092), StringTable.Get(8044),
				StringTable.Get(10750), StringTable.Get(314), StringTable.Get(1970),
				StringTable.Get(10756), StringTable.Get(10766), StringTable.Get(10774),
				StringTable.Get(10782), StringTable.Get(10788), StringTable.Get(6332),
				StringTable.Get(10798), StringTable.Get(10804), StringTable.Get(7098),
				StringTable.Get(10810), StringTable.Get(10816), StringTable.Get(1964),
				StringTable.Get(21394)
			};
			string[] strArray=inputFar.Split (separators, StringSplitOptions.RemoveEmptyEntries);
			string[] tempArray;
			string SplitVerbEng="";
			string[] SplitEng;
			string temp;

			db [0, 0] = "0";
			db [0, 1] = StringTable.Get(21328);
			for (i=0; i < DBTripList.Count; i++) {

				TempDBList[0]= DBTripList.ElementAt(i).Split(new char[]{'/'});			

				SplitVerbEng = LowercaseFirst(TempDBList[0][ 2 ]);

				SplitEng=SplitVerbEng.Split (separators, StringSplitOptions.RemoveEmptyEntries);

				tempArray = SplitEng;

				for(j=0; j < tempArray.Length; j++) {

					temp = tempArray[j];

					for (int f=0; f < strArray.Length; f++) { 

						if (temp == strArray [f]) {
							count++;
						}	
					}
				}
				if (count > short.Parse(db[0,0])) {
					//db[0,0] <-- number of matching words
					//db[0,1] <-- best matching phrase
					db[0,0] = count.ToString();
					db [0,1]=SplitVerbEng;
				}
				count = 0;

			}
			return db[0,1];
		}
		/// <summary>
		/// Builds popupWindowChat; SetNotesPopupStyle dereferences it, so this must run first.
		/// </summary>
		private void AddViewNotes()
		{
			LayoutInflater layoutInflater = (LayoutInflater) GetSystemService(Android.Content.Context.LayoutInflaterService);

			popupView = layoutInflater.Inflate(Resource.Layout.note, null);
			popupWindowChat = new PopupWindow(popupView,ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent, true);
		}
		private void SetNotesPopupStyle()
		{
			popupWindowChat.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());

			// Is dismiss Wehn Touch

			popupWindowChat.OutsideTouchable=true;
			popupWindowChat.Focusable=true;

			popupWindowChat.AnimationStyle=Resource.Style.mixedAnimation;// styles.xml <--> mixedAnimation shows the Anim:)
		}
		/// <summary>
		/// Only the first character changes: "Hello World" becomes "hello World"; null or "" give
		/// an empty string.
		/// </summary>
		public string LowercaseFirst(string s) {
			if (string.IsNullOrEmpty (s)) {
				return string.Empty;
			}
			char[] a = s.ToCharArray ();
			a [0] = char.ToLower (a [0]);
			return new string (a);
		}
		/// <summary>
		/// Opens an asset whose path is a fixed prefix, the name and a fixed suffix, and decodes it
		/// into a bitmap.
		/// </summary>
		public Bitmap SetImaging(string name){

			return BitmapFactory.DecodeStream(Application.Assets.Open(StringTable.Get(21400)+name+StringTable.Get(12894)));

		}
		/// <summary>
		/// Asks for up to three English candidates and ends input after two seconds of silence; the
		/// result arrives in OnActivityResult under VOICE and goes to DoCheck.
		/// </summary>
		public void RecordVoice()
		{	
			var voiceIntent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
			voiceIntent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
			voiceIntent.PutExtra(RecognizerIntent.ExtraPrompt, StringTable.Get(21648));
			voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputMinimumLengthMillis, 15000);
			voiceIntent.PutExtra(RecognizerIntent.ExtraLanguage, Locale.English.ToString());
			voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
			voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis,2000);
			voiceIntent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);
			StartActivityForResult (voiceIntent, VOICE);

		}
		/// <summary>
		/// Same request for the language taken from the string table, also passed as the preferred
		/// language; the result returns under VOICE2 and goes to DoCheck2.
		/// </summary>
		public void RecordVoice2()
		{	
			var voiceIntent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
			voiceIntent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
			voiceIntent.PutExtra(RecognizerIntent.ExtraPrompt, StringTable.Get(22224));
			voiceIntent.PutExtra(RecognizerIntent.ExtraMaxResults, 3);

			voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputCompleteSilenceLengthMillis, 2000);
			voiceIntent.PutExtra(RecognizerIntent.ExtraSpeechInputPossiblyCompleteSilenceLengthMillis,2000);

			string language=StringTable.Get(762);
			voiceIntent.PutExtra(RecognizerIntent.ExtraLanguage, language);
			voiceIntent.PutExtra(RecognizerIntent.ExtraLanguagePreference, language);
			voiceIntent.PutExtra(RecognizerIntent.ExtraOnlyReturnLanguagePreference, language);
			StartActivityForResult (voiceIntent, VOICE2);

		}
		protected override void OnActivityResult([GeneratedEnum] int requestCode, [GeneratedEnum] Result resultVal, Intent data)
		{
			// Each request code is checked on its own, and the intent data is read only when the
			// result is Ok and holds at least one candidate; the whole candidate list is passed
			// on.
			if (requestCode == VOICE)
			{
				if (resultVal == Result.Ok)
				{
					var matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
					if (matches.Count != 0)
					{
						string EnglishText = matches[0];
						if (EnglishText.Length > 500)
							EnglishText = EnglishText.Substring(0, 500);
						DoCheck (matches);
					}
				}

			}
			if (requestCode == VOICE2)
			{
				if (resultVal == Result.Ok)
				{
					var matches = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);
					if (matches.Count != 0)
					{

						string EnglishResult = matches[0];
						if (EnglishResult.Length > 500)
							EnglishResult =EnglishResult.Substring(0, 500);
						DoCheck2 (matches);
					}
				}
			}
			if (requestCode == NeedLang) {

				Intent intent = new Intent ();
				// Starts an activity whose intent action comes from the string table.
				intent.SetAction (StringTable.Get(22516));
				StartActivity (intent);
			}
			base.OnActivityResult(requestCode, resultVal, data);
		}
		public  void AddTextView(string text,string usern)
		{
			TextView tt=new TextView (this);
			tt.Text=text;
			// The second SetTextSize call overrides this one, so the bubble text ends up at 12 pt.
			tt.SetTextSize(Android.Util.ComplexUnitType.Sp,20);
			tt.SetPadding (10,10,10,10);
			tt.SetTextColor(Color.Black);
			tt.SetTextSize (Android.Util.ComplexUnitType.Pt, (float)12.0);

			// usern chooses the bubble style: one marker gives right-aligned RTL text on the
			// right-hand background, the other gives left-aligned LTR text; any other value keeps
			// the default direction on the left-hand background.
			if (usern==StringTable.Get(21252))
			{tt.TextDirection=TextDirection.Rtl;
				tt.Gravity= GravityFlags.Right;
				tt.SetBackgroundResource(Resource.Drawable.righto);
			}
			else if (usern==StringTable.Get(21318))
			{tt.TextDirection=TextDirection.Ltr;
				tt.Gravity= GravityFlags.Left;
				tt.SetBackgroundResource(Resource.Drawable.lefto);
			}
			else
			{
				tt.SetBackgroundResource(Resource.Drawable.lefto);
			}

			Android.Widget.LinearLayout.LayoutParams p=new Android.Widget.LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,ViewGroup.LayoutParams.WrapContent);

			p.SetMargins(10,10,10,10);

			// Every bubble is placed on the left of the layout; only the text inside it and its
			// background differ by style.
			p.Gravity = GravityFlags.Left;			
			tt.LayoutParameters = p;

			ln.AddView(tt);
		}
		protected override void OnDestroy ()
		{
			base.OnDestroy ();

			Dispose ();
			GC.Collect();
		}
		/// <summary>
		/// Animates the scroll view property named in the string table toward anim. Any exception
		/// from the animator is swallowed, so a failed scroll leaves the conversation unaffected.
		/// </summary>
		public void MoveScroll()
		{
			try{
				anim += space;
				anim++;
				animator = ObjectAnimator.OfInt(sv, StringTable.Get(6368), anim);
				animator.SetDuration(800); 
				animator.Start();
				space = 50;
			}
			catch
			{
			}
		}
		public void PlaySound()
		{  
			// A new MediaPlayer is created on each call, and the field keeps only the latest one.
			player = MediaPlayer.Create(this, Resource.Raw.ok);
			player.Start();
		}
		public void PlayTik()
		{
			player = MediaPlayer.Create(this, Resource.Raw.ok);
			player.Start();
		}

		void LoadDatabases()
		{
			// Finds the project entry whose first '/' field matches the key and splits its second
			// field on commas into database names. TempDBList[1] is set only here, so the loop
			// below needs a matching entry to exist.
			for (int p=0; p < SplashScreen.DBProjectList.Count; p++)
			{
				TempDBList[0] = SplashScreen.DBProjectList.ElementAt(p).Split(new char[]{'/'});
				if (TempDBList[0][0] == StringTable.Get(17860))
				{
					TempDBList[1] = TempDBList[0][1].Split(new char[]{','});
					break;
				}
			}
			for (int b=0;b < TempDBList [ 1 ].Length; b++)
			{
				string name = TempDBList [ 1] [ b ] + StringTable.Get(1916);
				// Each database is expected in a folder of its own name under ApplicationData, as
				// that name plus a fixed extension; a missing file is skipped and not counted.
				documentsPath = System.Environment.GetFolderPath (System.Environment.SpecialFolder.ApplicationData) + StringTable.Get(1910) + TempDBList [ 1] [ b ] + StringTable.Get(1910);
				localPath = System.IO.Path.Combine (documentsPath, name);
				if (!System.IO.File.Exists (localPath)) {
					continue;
				}
				ReadDatabase (TempDBList [ 1] [ b ]);
				DownloadedDBS++;
			}
			// The toast is shown only when at least one listed database file is missing.
			if (DownloadedDBS >= TempDBList [1].Length)
			{
				return ;
			}
			if (SplashScreen.Lang==StringTable.Get(762))
			{
				Toast.MakeText (this, StringTable.Get(22604), ToastLength.Long).Show ();
			}
			else
			{
				Toast.MakeText (this, StringTable.Get(22710), ToastLength.Long).Show ();
			}
		}
		private void ReadDatabase(string dbName)
		{
			String str;
			string name;
			name = dbName + StringTable.Get(1916);
			documentsPath =System.Environment.GetFolderPath ( System.Environment.SpecialFolder.ApplicationData) + StringTable.Get(1910) + dbName + StringTable.Get(1910);
			localPath = System.IO.Path.Combine (documentsPath, name);
			// Appends every line in file order, so lines from databases listed earlier win on
			// duplicate phrases.
			using (StreamReader br = new StreamReader (localPath)) 
			{
				while ((str = br.ReadLine ()) != null) {
					DBTripList.Add (str);
				}
			}
		}

		/// <summary>
		/// Linear scan for the first line whose field 2 equals the input exactly; it returns that
		/// line's field 1, or an empty string when none matches. Each line must have at least three
		/// '/'-separated fields.
		/// </summary>
		public string FindEnglish(string Farsi)
		{
			string resultofsearch;

			for (int i=0; i < DBTripList.Count; i++) {

				TempDBList[0]= DBTripList.ElementAt(i).Split(new char[]{'/'});			

				if (TempDBList [0] [ 2 ] == Farsi) {

					resultofsearch =TempDBList [0] [ 1 ];
					return resultofsearch;
				} 
			}
			resultofsearch =String.Empty;
			return  resultofsearch;
		}
		/// <summary>
		/// Like FindEnglish but keyed on field 1 with its first letter lowered, returning field 2;
		/// the caller must lower its input the same way.
		/// </summary>
		public string FindFarsi(string English)
		{
			string resultofsearch;

			for (int i = 0; i < DBTripList.Count(); i++) {

				TempDBList[0]= DBTripList.ElementAt(i).Split(new char[]{'/'});			

				if (LowercaseFirst( TempDBList [0] [ 1 ]) == English)
				{
					resultofsearch = TempDBList [ 0] [ 2 ];
					return resultofsearch;
				}
			}
			resultofsearch=String.Empty;
			return  resultofsearch;	
		}
	}

}
