/*
 * Shows the result screen after a flash card session: OnCreate reads the session counts from the
 * intent, builds the path to a word file under the application data folder, and calls LoadWords.
 * LoadWords reads every line into tripDB and hands off to ShowResult. ShowResult splits each line
 * into word, score and number, adds one list row per word through AddList, and fills the summary
 * labels. Tapping a row speaks its word, and the back button and back key both return to FlashCard
 * or FlashCardSub depending on codeID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;

using English_Course;
using Android.Graphics.Drawables;

namespace English_Course
{
	[Activity(Label = "نتیجه", Theme = "@android:style/Theme.DeviceDefault.Light",ScreenOrientation = ScreenOrientation.Portrait)]
	public class FlashListEnd : Activity
	{
		
		/// <summary>
		/// Created in OnCreate and used by the list's click handler to speak the tapped word.
		/// </summary>
		Speaker sp;
		Boolean IsTTSsupport;
		TextView txt1, txt2, txt3,txtCorrect,txtWrong,txtNoAnswer;
		FrameLayout foot;
		ListView listStory;
		/// <summary>
		/// Raw lines of the word file, one per word, filled by LoadWords and parsed by ShowResult.
		/// </summary>
		List<String> tripDB = new List<String>();
		/// <summary>
		/// One-row buffer reused for every line: [0,0] is the word, [0,1] the score and [0,2] the
		/// number, which AddList reads back.
		/// </summary>
		String[,] title = new String[1, 3];
		String[][] TempDBList = new String[1][];
		/// <summary>
		/// Holds the words in the same order as the list rows, so index i matches row position i.
		/// </summary>
		List<String> TempListSpeaking;

		string codeID, localPath, documentsPath;

		int Selection, MaxQuestion;
		string level;

		/// <summary>
		/// These are fields, so totalWords, answeredWords and yourScore start at zero and only grow
		/// during ShowResult.
		/// </summary>
		int Corrcet, Wrong, ListCount, totalWords, answeredWords, yourScore;

		List<StoryListClass> slist;

		string ppp;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.FlashListResult);

			foot = FindViewById<FrameLayout>(Resource.Id.adView);

			RelativeLayout box = FindViewById<RelativeLayout>(Resource.Id.base64);
			listStory = FindViewById<ListView>(Resource.Id.list);
			Button btnBack = FindViewById<Button>(Resource.Id.btnBack);


			// The extras must carry these keys, since the int casts unbox the stored values
			// directly.
			Selection = (int) this.Intent.Extras.Get ("Selection");
			MaxQuestion = (int) this.Intent.Extras.Get ("MaxQuestion");
			codeID = (string)this.Intent.Extras.Get ("codeID");
			string caption = (string)this.Intent.Extras.Get ("title");
			level = (string)this.Intent.Extras.Get ("level");

			Corrcet = (int) this.Intent.Extras.Get ("Corrcet");
			Wrong = (int) this.Intent.Extras.Get ("Wrong");

			txtCorrect = FindViewById<TextView> (Resource.Id.txtCorrect);
			txtWrong = FindViewById<TextView> (Resource.Id.txtWrong);
			txtNoAnswer = FindViewById<TextView> (Resource.Id.txtNoAnswer);
			txt1 = FindViewById<TextView>(Resource.Id.txt1);
			txt2 = FindViewById<TextView>(Resource.Id.txt2);
			txt3 = FindViewById<TextView>(Resource.Id.txt3);


			if (SplashScreen.Lang == "en") {
				btnBack.Typeface = SplashScreen.font;
				txt1.Typeface = SplashScreen.font;
				txt2.Typeface = SplashScreen.font;
				txt3.Typeface = SplashScreen.font;
			} else {
				btnBack.Text = "Back";
			}

			base.Title = caption;


			documentsPath =
System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

			// For example, codeID "lesson1" gives AppData/lesson1/lesson1.txt, while "level7"
			// gives AppData/flashcard/level7.txt because Path.Combine adds the separator.
			if (codeID == "level7")
				documentsPath += "/flashcard";
			else
				documentsPath = documentsPath + "/" + codeID + "/";

			var path2 = codeID + ".txt";
			localPath = System.IO.Path.Combine (documentsPath, path2);
			if (SplashScreen.MyTheme == "Valvalia") {
				box.SetBackgroundResource (Resource.Drawable.header_bg1);
			}else if (SplashScreen.MyTheme == "Ionia"){
				box.SetBackgroundResource (Resource.Drawable.header_bg);
			}

			// This must run after localPath is set and the text views are found, because
			// ShowResult writes to them.
			LoadWords ();

			try
			{
				sp = new Speaker();
			}
			catch
			{
				IsTTSsupport = false;
			}

			// The loop stops at the index equal to the tapped position and speaks that word.
			listStory.ItemClick += (a, b) => {
				for(int i = 0; i < TempListSpeaking.Count; i++)
				{
					if(i == b.Position){
						sp.Speak(TempListSpeaking.ElementAt(i));
						break;
					}
				}
			};

			// Same navigation as OnBackPressed: "level7" returns to FlashCard, and any other code
			// returns to FlashCardSub with Selection and level.
			btnBack.Click += delegate {
				if (codeID == "level7"){
					Intent flash = new Intent(this, typeof(FlashCard));
					StartActivity(flash);
					Finish();
				}else { 
					Intent flashSub = new Intent(this, typeof(FlashCardSub));
					flashSub.PutExtra("Selection", Selection);
					flashSub.PutExtra("level", level);
					StartActivity(flashSub);
					Finish();
					if (SplashScreen.Lang == "en")
						Toast.MakeText (this, "This was all flash cards!", ToastLength.Long).Show ();
					else
						Toast.MakeText (this, "این همه کارت بود!", ToastLength.Long).Show ();
					return;
				}
			};

		}


		void LoadWords()
		{
			ListCount = 0;
			using (var streamReader = new StreamReader (localPath)) {
				string line;
				while ((line = streamReader.ReadLine ()) != null) {
					tripDB.Add (line);
					ListCount++;
				}
			}
			ShowResult ();
		}


		void ShowResult()
		{
			TempListSpeaking = new List<string>();
			slist = new List<StoryListClass>();

			for (int i = 0; i < tripDB.Count; i++)
			{
				// Each line is expected as word/score/number, e.g. "apple/100/3". Int16.Parse
				// requires the numbers to fit in a short.
				TempDBList[0] = tripDB.ElementAt(i).Split('/');


				title[0, 0] = UppercaseFirst(TempDBList[0][0].ToString());
				int votes = Int16.Parse(TempDBList[0][1]);

				title[0, 1] = votes.ToString();
				int number = Int16.Parse(TempDBList[0][2]);
				title[0, 2] = number.ToString();
				totalWords++;
				yourScore += votes;

				// Only a score of exactly 100 counts as answered.
				if (votes == 100)
				{
					answeredWords++;
				}

				AddList (title);
				TempListSpeaking.Add (title [0, 0]);
	
			}

			txtCorrect.Text = Corrcet.ToString();
			txtWrong.Text = Wrong.ToString();
			// Unanswered is MaxQuestion minus the correct and wrong answers, e.g. 10 - (6 + 2) =
			// 2.
			txtNoAnswer.Text = (MaxQuestion - (Corrcet + Wrong)).ToString();

			// For example, 6 correct out of 10 gives 60, which falls in the second band. The
			// English branch below replaces this text with its own bands of 20.
			float perecantage2 = (((float)Corrcet / (float)MaxQuestion) * 100);
			if(perecantage2 < 60){
				txt3.Text = "کمتر از حد انتظار!";
			}else if(60 <= perecantage2 && perecantage2 < 80){
				txt3.Text = "در حد انتظار!";
			}else if(80 <= perecantage2 && perecantage2 < 100){
				txt3.Text = "بسیار خوب";
			}else if(perecantage2 == 100){
				txt3.Text = "عالی";}

			if (SplashScreen.Lang == "en") {
				// The level shown is totalWords times 100, so 12 words shows 1200 from 6000.
				txt2.Text = "Total words: " + totalWords.ToString () + "\nAnswered: " + answeredWords.ToString ();
				txt1.Text = "Your level is: " + (totalWords * 100).ToString () + " from 6000" +"\nYour score: " + yourScore.ToString ();
				// Each English band returns, so the Persian rating set above only stays when the
				// language is not "en".
				if(perecantage2 < 20){
					txt3.Text = "Not good enough!";
					return;
				}else if(20 <= perecantage2 && perecantage2 < 40){
					txt3.Text = "average";
					return;
				}else if(40 <= perecantage2 && perecantage2 < 60){
					txt3.Text = "Good";
					return;
				}else if(60 <= perecantage2 && perecantage2 < 80){
					txt3.Text = "Very Good";
					return;
				}else if(80 <= perecantage2 && perecantage2 < 100){
					txt3.Text = "Excellent";
					return;
				}else if(perecantage2 == 100){
					txt3.Text= "Temporary maximum level";
					return;
				}

			} else {
				txt2.Text = "کل کارت ها: " + totalWords.ToString () + "\n بررسی شده: " + answeredWords.ToString ();
				txt1.Text = "سطح شما: " + (totalWords * 100).ToString () + " از 6000" + "\nامتیازتان: " + yourScore.ToString ();
			}

		}

		public void AddList(String[,] mytitle)
		{
			// The adapter is rebuilt on every call around the same slist.
			listStory.Adapter = new StoryListAdapter6 (this, slist);
			// Runs once, for the buffer's single row.
			for (int i = 0; i < 1; i ++)
			{
				// A word that UppercaseFirst turned into an empty string gets no row.
				if (mytitle [i, 0] != string.Empty) {
					StoryListClass objStory = new StoryListClass ();
					int votes = int.Parse (mytitle [i, 1]);
					objStory.Title = mytitle [i, 0];
					objStory.txtList1 = "Number of Page: " + mytitle [i, 2];
					objStory.ProgressNumber = votes;
					objStory.txtScore = votes.ToString ();
					// A score of 0 shows the sad image with a full, still bar. Any other score
					// shows the smile image and animates. The branch for 100 and the final branch
					// set the same values.
					if (votes == 0) {
						objStory.IsAnimate = false;
						objStory.Image3 = this.Resources.GetDrawable (this.Resources.GetIdentifier (
							"sad_orange", "drawable", this.PackageName));
						objStory.ProgressNumber = 100;
					}
					else if (votes == 100) {
						objStory.IsAnimate = true;
						objStory.Image3 = this.Resources.GetDrawable (this.Resources.GetIdentifier (
							"smile_yellow", "drawable", this.PackageName));
					}
					else {
						objStory.IsAnimate = true;
						objStory.Image3 = this.Resources.GetDrawable (this.Resources.GetIdentifier (
							"smile_yellow", "drawable", this.PackageName));
					}
					objStory.txtList2 = "";

					slist.Add (objStory);
				}
			}
		}

		public override void OnBackPressed ()
		{
			// The base handler runs first, then the previous screen is started explicitly.
			base.OnBackPressed();

			if (codeID == "level7"){
				Intent flash = new Intent(this, typeof(FlashCard));
				StartActivity(flash);
				Finish();
			}else {
				Intent flashSub = new Intent(this, typeof(FlashCardSub));
				flashSub.PutExtra("Selection", Selection);
				flashSub.PutExtra("level", level);
				StartActivity(flashSub);
				Finish();
				if (SplashScreen.Lang == "en")
					Toast.MakeText (this, "This was all flash cards!", ToastLength.Long).Show ();
				else
					Toast.MakeText (this, "این همه کارت بود!", ToastLength.Long).Show ();
				return;
			}
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			base.Dispose ();
			GC.Collect ();
		}

		/// <summary>
		/// Builds AppData/name/name-lowercased.jpg, e.g. "Cat" gives AppData/Cat/cat.jpg. It
		/// overwrites the documentsPath and ppp fields as a side effect.
		/// </summary>
		public Drawable SetImaging(string name)
		{
			string ping = name.ToLower() + ".jpg";
			documentsPath =
System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + "/" + name + "/";
			ppp = System.IO.Path.Combine(documentsPath, ping);
			return Drawable.CreateFromPath(ppp);
		}

		/// <summary>
		/// Capitalises only the first character, e.g. "apple" becomes "Apple", and maps null or
		/// empty to string.Empty.
		/// </summary>
		public string UppercaseFirst(string s)
		{
			// Check for empty string.
			if (string.IsNullOrEmpty(s))
			{
				return string.Empty;
			}
			char[] a = s.ToCharArray();
			a[0] = char.ToUpper(a[0]);
			return new string(a);
		}
	}
}
