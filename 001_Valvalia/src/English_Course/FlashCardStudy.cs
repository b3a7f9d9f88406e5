/*
 * Runs a four-choice flash-card quiz over a word list stored as a text file, one "word/score/third
 * field" line per card, in the app data folder. Loading is posted to the UI thread, which fills
 * the lists, shuffles the card order and shows the first card's image with four candidate words.
 * The check button steps through a state string: "Show" grades the picked word, flips the card to
 * reveal the word and its meaning, changes the score and rewrites its file line; "Answer" flips
 * back and shows the next card; "Check" opens FlashListEnd. When a score animation ends,
 * SetZeroAnimation recolours the circular bar and, after the last card, moves on to FlashListEnd.
 * TempDBList, answer, currentIndex and ItemScore carry the current card between methods, so
 * ShowContent must run before each grade.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Animation;
using Java.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Android.Media;
using Android.Provider;
using Android.Graphics;
using System.Security.Cryptography;
using Android.Text;
using Android.Database;
using Android.Text.Format;
using Android.Graphics.Drawables;
using System.IO;
using System.Threading.Tasks;
using System.Threading;


namespace English_Course
{
	[Activity(Label = "فلش کارت", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public partial class FlashCardStudy : Activity
	{
		TextView mytext;
		ViewGroup mContainer;
		ImageView mImageView;
		LinearLayout myLayout;
		Button btnCheck;
		TextView txtScore, txtCounter;
		ProgressBar pBar, pBarCir;

		RadioButton radio1, radio2, radio3, radio4;
		Android.Media.MediaPlayer player;
		Android.App.ProgressDialog progress;

		LinearLayout rel1, rel2, rel3, rel4;
		LinearLayout lin1, lin2;
		string Action;
		Speaker sp;
		bool IsTTSsupport = true;
		/// <summary>
		/// Only index 0 is used: TempDBList[0] holds the split fields of the current card, and
		/// TempDBList2[0] is scratch space for the line search in UpdateDB.
		/// </summary>
		string[][] TempDBList = new string[2][], TempDBList2 = new string[2][];
		Translate TrClass;
		string localPath;
		string[][] mydic, EnglishDic, FarsiDic;
		string answer, codeID;
		/// <summary>
		/// ProgressSeek is the step pBar advances per graded card, and MaxQuestion is the number of
		/// playable cards, both set in FillLists.
		/// </summary>
		int Selection, ProgressSeek, MaxQuestion;
		string name;
		int Corrcet, Wrong;
		string level;
		OnCheckedChangeListener kk;
		/// <summary>
		/// counter is both the position in randomnumbers of the card on screen and the number of
		/// cards graded so far; tempscore is the score after the last grade, read by
		/// SetZeroAnimation.
		/// </summary>
		int counter = 0, tempscore = 0;
		bool isOver = false;
		/// <summary>
		/// Counts every line of the file, including lines whose second field is "name", and bounds
		/// the random indices used to pick answer choices.
		/// </summary>
		int cardNumber = 0;
		/// <summary>
		/// FlashList keeps the raw lines of playable cards only; the three Sub lists keep the
		/// first, second and third fields of every line in file order, so their indices match file
		/// lines.
		/// </summary>
		List<string> FlashList,FlashListSub1,FlashListSub2,FlashListSub3;
		int currentIndex = 0;
		int ItemScore;
		Random rr;
		/// <summary>
		/// randomnumbers is a shuffled order of 0..MaxQuestion-1 over FlashList; randomnumbers2
		/// holds the four distinct line indices drawn for the current choices.
		/// </summary>
		List<int> randomnumbers, randomnumbers2;

		protected override void OnCreate(Bundle bun)
		{
			base.OnCreate(bun);

			SetContentView(Resource.Layout.FlashCardStudy);

			mytext = (TextView)FindViewById(Resource.Id.txt);
			mImageView = (ImageView)FindViewById(Resource.Id.imageView1);
			mContainer = (ViewGroup)FindViewById(Resource.Id.fragment_container);
			myLayout = (LinearLayout)FindViewById(Resource.Id.myLayout);
			btnCheck = (Button)FindViewById(Resource.Id.btnCheck);
			txtScore = (TextView)FindViewById(Resource.Id.txtScore);
			txtCounter = (TextView)FindViewById(Resource.Id.txtCounter);
			pBar = FindViewById<ProgressBar>(Resource.Id.pBar);
			pBarCir = FindViewById<ProgressBar>(Resource.Id.pBarCir);

			radio1 = FindViewById<RadioButton>(Resource.Id.radio1);
			radio2 = FindViewById<RadioButton>(Resource.Id.radio2);
			radio3 = FindViewById<RadioButton>(Resource.Id.radio3);
			radio4 = FindViewById<RadioButton>(Resource.Id.radio4);

			rel1 = FindViewById<LinearLayout>(Resource.Id.rel1);
			rel2 = FindViewById<LinearLayout>(Resource.Id.rel2);
			rel3 = FindViewById<LinearLayout>(Resource.Id.rel3);
			rel4 = FindViewById<LinearLayout>(Resource.Id.rel4);

			lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
			lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);

			// If the Speaker cannot be built, the choice buttons stay silent instead of speaking
			// the picked word.
			try
			{
				sp = new Speaker();
			}
			catch
			{
				IsTTSsupport = false;
			}

			// With a maximum of 10000, each card moves pBar by 10000 / MaxQuestion, for example
			// 1250 for 8 cards.
			pBar.Max = 10000;

			codeID = (string)Intent.Extras.Get(Database.codeid);
			Selection = (int)Intent.Extras.Get(Database.SelectionTemp);
			name = (string)Intent.Extras.Get(Database.Listname);
			level = (string)Intent.Extras.Get(Database.levell);

			ScrollView sv = FindViewById<ScrollView>(Resource.Id.scrollView1);

			if (SplashScreen.MyTheme == "Morning")
			{
				sv.SetBackgroundResource(Resource.Drawable.bdesign);
			}
			else if (SplashScreen.MyTheme == "Midnight")
			{
				sv.SetBackgroundResource(Resource.Drawable.bdesignb);
			}

			if (SplashScreen.Lang != "fa")
			{ btnCheck.Text = "Show"; }

			if (SplashScreen.Lang != "fa")
			{ Title = "Result dictation"; }

			Action = "Show";

			if (SplashScreen.Lang == "fa")
			{
				btnCheck.Typeface = SplashScreen.font;
				mytext.Typeface = SplashScreen.font;
			}

			// size is the shorter screen side minus 150, for example 570 on a 720x1280 screen,
			// which gives a 470-pixel image box and a 390-pixel card container.
			Android.Util.DisplayMetrics metrics = Resources.DisplayMetrics;
			int size = 0;
			if (metrics.WidthPixels > metrics.HeightPixels) {
				size = metrics.HeightPixels - 150;
			} else {
				size = metrics.WidthPixels - 150;
			}

			LinearLayout llg = FindViewById<LinearLayout>(Resource.Id.LLig);
			LinearLayout.LayoutParams lpg = new LinearLayout.LayoutParams(size - 100, size - 100);
			llg.LayoutParameters = lpg;

			Android.Widget.FrameLayout fl = FindViewById<Android.Widget.FrameLayout>(Resource.Id.fragment_container);
			LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(size - 180, size - 180);
			fl.LayoutParameters = lp;

			player = new MediaPlayer();

			// The list file is <ApplicationData>/<codeID>/<codeID>.txt, and RealImage looks for
			// card images in the same folder.
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/" + codeID + "/";
			string name2 = codeID + ".txt";
			localPath = System.IO.Path.Combine(path, name2);

			// The dialog stays up until FillLists has run on the UI thread.
			progress = Android.App.ProgressDialog.Show(this, "Loading...", "Please wait...", false);

			TrClass = new Translate(false);

			// The thread only posts LoadDB's work back to the UI thread, so the file is read
			// there; the click handlers below are wired while that work is still queued.
			new Thread(new ThreadStart(delegate {
					LoadDB();
				})).Start();

			btnCheck.Click += BtnCheck_Click;

			// Each option cell gets two fifths of SplashScreen.linWidth and the button four fifths
			// plus 20; for a width of 500 that is 200 and 420.
			rel3.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
			rel4.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
			btnCheck.LayoutParameters.Width = SplashScreen.linWidth / 5 * 4 + 20;
			rel1.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;
			rel2.LayoutParameters.Width = SplashScreen.linWidth / 5 * 2;

			radio1.Click += Radio1_Click;
			radio2.Click += Radio2_Click;
			radio3.Click += Radio3_Click;
			radio4.Click += Radio4_Click;

			mImageView.Clickable = true;
			mImageView.Focusable = true;
			mContainer.PersistentDrawingCache = PersistentDrawingCaches.AnimationCache;
		}

		private void BtnCheck_Click(object sender, EventArgs e) {
			// "Answer" follows a grade: flip back to the image face, clear the highlights and show
			// the card counter already points at.
			if (Action == "Answer") {
				if (SplashScreen.Lang != "fa")
				{ btnCheck.Text = "Show"; }
				else
				{ btnCheck.Text = "نمایش"; }
				Action = "Show";

				ApplyRotation(-1, 180f, 90f);

				rel1.SetBackgroundResource(Resource.Drawable.roundcorner);
				rel2.SetBackgroundResource(Resource.Drawable.roundcorner);
				rel3.SetBackgroundResource(Resource.Drawable.roundcorner);
				rel4.SetBackgroundResource(Resource.Drawable.roundcorner);

				ShowContent(counter);
				txtCounter.Text = String.Format("{0}", counter + 1) + " از " + MaxQuestion;

			} else if (Action == "Show" && answer != "") {
				// The stored third field plus one; it is written back by UpdateDB on both right
				// and wrong answers.
				int well = Convert.ToInt16(FlashListSub3.ElementAt(currentIndex));
				well++;

				// Position 0 makes SwapViews finish the turn on the text face, which is filled
				// just below.
				ApplyRotation(0, 0f, 90f);

				mytext.Text = TempDBList[0][0];
				string mean = GetMean(TempDBList[0][0]);
				mytext.Text = mytext.Text + "\n" + mean;

				pBar.Progress += ProgressSeek;

				if (answer == TempDBList[0][0]) {
					Corrcet++;
					counter++;

					if (SplashScreen.Lang != "fa")
					{ btnCheck.Text = "Answer"; }
					else
					{ btnCheck.Text = "پاسخ"; }
					Action = "Answer";

					PlaySuccess();

					if (radio1.Text == answer)
						rel1.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio2.Text == answer)
						rel2.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio3.Text == answer)
						rel3.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio4.Text == answer)
						rel4.SetBackgroundResource(Resource.Drawable.roundcorner_green);

					// A correct answer adds 50 when the third field is "0", or when it is "1" and
					// the score is exactly 50; otherwise 25. A new card goes 0 to 50, then 50 to
					// 100 on its second correct grade.
					if (FlashListSub3.ElementAt(currentIndex) == "0" || (FlashListSub3.ElementAt(currentIndex) == "1" && ItemScore == 50)) {
						AnimateProgress(50);
						tempscore = ItemScore + 50;
						UpdateDB(TempDBList[0][0], 50, well);
						txtScore.Text = (ItemScore + 50).ToString();
					} else {
						AnimateProgress(25);
						tempscore = ItemScore + 25;
						UpdateDB(TempDBList[0][0], 25, well);
						txtScore.Text = (ItemScore + 25).ToString();
					}

					// Restores the normal bar drawable, which ShowContent replaces for a card
					// whose score is 0.
					pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circular", "drawable", this.PackageName));

				} else {
					Wrong++;
					// A wrong answer subtracts 25, but when ItemScore is under 25 the stored score
					// gets a change of 0 and the label shows "0".
					tempscore = ItemScore - 25;

					pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circular", "drawable", this.PackageName));

					if (tempscore < 0) {
						AnimateProgress(0);
						UpdateDB(TempDBList[0][0], 0, well);
						txtScore.Text = "0";
					} else {
						AnimateProgress(-25);
						UpdateDB(TempDBList[0][0], -25, well);
						txtScore.Text = (ItemScore - 25).ToString();
					}

					PlayError();

					// The picked word is marked red and then the correct word green, so both are
					// visible.
					if (radio1.Text == answer)
						rel1.SetBackgroundResource(Resource.Drawable.roundcorner_red);
					if (radio2.Text == answer)
						rel2.SetBackgroundResource(Resource.Drawable.roundcorner_red);
					if (radio3.Text == answer)
						rel3.SetBackgroundResource(Resource.Drawable.roundcorner_red);
					if (radio4.Text == answer)
						rel4.SetBackgroundResource(Resource.Drawable.roundcorner_red);

					if (radio1.Text == TempDBList[0][0])
						rel1.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio2.Text == TempDBList[0][0])
						rel2.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio3.Text == TempDBList[0][0])
						rel3.SetBackgroundResource(Resource.Drawable.roundcorner_green);
					if (radio4.Text == TempDBList[0][0])
						rel4.SetBackgroundResource(Resource.Drawable.roundcorner_green);

					counter++;

					if (SplashScreen.Lang != "fa")
					{ btnCheck.Text = "Answer"; }
					else
					{ btnCheck.Text = "پاسخ"; }
					Action = "Answer";
				}

				// After the last card the button is hidden; because isOver is set,
				// SetZeroAnimation opens FlashListEnd when the score animation ends.
				if (counter == MaxQuestion) {
					isOver = true;
					btnCheck.Visibility = ViewStates.Invisible;
					if (SplashScreen.Lang != "fa")
					{ btnCheck.Text = "Check"; }
					else
					{ btnCheck.Text = "امتحان"; }
					Action = "Check";
				}

			} else if (Action == "Check") {
				Intent i = new Intent (this, typeof(FlashListEnd));
				i.PutExtra (Database.SelectionTemp, Selection);
				i.PutExtra (Database.codeid, codeID);
				i.PutExtra (Database.MaxTotalScore, MaxQuestion);
				i.PutExtra (Database.TotalCorrect, Corrcet);
				i.PutExtra (Database.TotalWrong, Wrong);
				i.PutExtra (Database.Listname, name);
				i.PutExtra(Database.levell, level);
				StartActivity (i);
				Finish();
			}
		}

		private void FlipBack_Click(object sender, EventArgs e) {
			ApplyRotation(-1, 180f, 90f);
		}

		public void OnClick(object sender, EventArgs e)
		{
			ApplyRotation(0, 0f, 90f);
		}


		/// <summary>
		/// Animates the circular bar from ItemScore to ItemScore + value over 350 ms, or instantly
		/// when both are 0. The listener then calls SetZeroAnimation.
		/// </summary>
		public void AnimateProgress(int value){
			int time = 350;
			var anim = ObjectAnimator.OfInt(pBarCir, "progress", ItemScore,ItemScore+value);
			if (ItemScore + value == 0 && ItemScore == 0)
				time = 0;
			
			anim.AddListener (new animationListener (this));
			anim.SetDuration (time);
			anim.SetInterpolator (new DecelerateInterpolator ());
			anim.Start ();
		}

		/// <summary>
		/// A score of 100 shows the full normal bar, and a score of 0 or below shows the full
		/// "circularr" bar, as ShowContent does for zero. Only after the last card does it wait 800
		/// ms and open FlashListEnd with the same extras as the "Check" branch.
		/// </summary>
		public async Task SetZeroAnimation ()
		{
			if (tempscore == 100) {
				pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circular", "drawable", this.PackageName));
				pBarCir.Progress = 100;
			} else if (tempscore <= 0) {
				pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circularr", "drawable", this.PackageName));
				pBarCir.Progress = 100;
			}

			if (isOver) {
				await Task.Delay (800);

				Intent i = new Intent (this, typeof(FlashListEnd));
				i.PutExtra (Database.SelectionTemp, Selection);
				i.PutExtra (Database.codeid, codeID);
				i.PutExtra (Database.MaxTotalScore, MaxQuestion);
				i.PutExtra (Database.TotalCorrect, Corrcet);
				i.PutExtra (Database.TotalWrong, Wrong);
				i.PutExtra (Database.Listname, name);
				i.PutExtra(Database.levell, level);
				StartActivity (i);
				Finish();
			}
		}

		/// <summary>
		/// Tries "&lt;word lowercased&gt;.png" in the list folder, and if that file is absent uses
		/// the ".jpg" path without checking it.
		/// </summary>
		public Drawable RealImage(string name){
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/" + codeID + "/";
			string phpimg = name.ToLower () + ".png";
			String filename = System.IO.Path.Combine(path, phpimg);
			if (!System.IO.File.Exists (filename)) {
				filename = System.IO.Path.Combine(path, name.ToLower()+".jpg");
			}

			return Drawable.CreateFromPath(filename);
		}



		private void LoadDB(){
			RunOnUiThread(() => {
				FillLists();
				progress.Dismiss();
			});
		}


		/// <summary>
		/// Each line is split on '/'. Lines whose second field is "name" go into the Sub lists but
		/// not into FlashList. For example, three lines with one such line give MaxQuestion 2,
		/// cardNumber 3 and ProgressSeek 5000.
		/// </summary>
		private void FillLists() {
			FlashList = new List<string>();
			FlashListSub1 = new List<string>();
			FlashListSub2 = new List<string>();
			FlashListSub3 = new List<string>();

			int count = 0;
			using (StreamReader line = new StreamReader(localPath)) {
				string value;
				while ((value = line.ReadLine()) != null) {
					TempDBList [0] = value.Split('/');
					FlashListSub1.Add (TempDBList [0] [0]);
					FlashListSub2.Add (TempDBList [0] [1]);
					FlashListSub3.Add (TempDBList [0] [2]);
					if (TempDBList [0] [1] != "name") {
						FlashList.Add (value);
						count++;
					}

					cardNumber++;
				}
			}

			MaxQuestion = count;
			ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
			pBar.Progress = 0;

			FillRandomList (count);

			ShowContent (counter);
			txtCounter.Text = String.Format("{0}", counter + 1) + " از " + MaxQuestion;
		}

		/// <summary>
		/// Shows the card at shuffled position count. currentIndex is the first line whose first
		/// field equals the word, so UpdateDB and the third-field lookup both go to that line when
		/// words repeat.
		/// </summary>
		public void ShowContent(int count){
			answer = "";
			TempDBList [0] = FlashList.ElementAt(randomnumbers.ElementAt(count)).Split('/');
			mImageView.SetImageDrawable(RealImage(TempDBList[0][0]));
			currentIndex = FlashListSub1.FindIndex(a => a == TempDBList [0] [0]);
			ItemScore = Convert.ToInt16(TempDBList[0][1]);
			txtScore.Text = ItemScore.ToString ();
			pBarCir.Progress = ItemScore;

			FillRadioButtons ();
			// A score of 0 would leave the bar empty, so it is drawn full with the "circularr"
			// drawable instead.
			if (ItemScore != 0)
				pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circular", "drawable", this.PackageName));
			else {
				pBarCir.ProgressDrawable = this.Resources.GetDrawable (this.Resources.GetIdentifier ("circularr", "drawable", this.PackageName));
				pBarCir.Progress = 100;
			}
		}

		/// <summary>
		/// Draws four distinct line indices over the whole file (which needs at least four lines),
		/// uses their first fields as choices, and if the correct word is missing, writes it over
		/// one random slot.
		/// </summary>
		public void FillRadioButtons(){
			string[] tt = new String[4];
			FillRandomList2 (); 

			tt[0] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(0));
			tt[1] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(1));
			tt[2] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(2));
			tt[3] = FlashListSub1.ElementAt(randomnumbers2.ElementAt(3));

			if (tt[0] != TempDBList[0][0] && tt[1] != TempDBList[0][0] && tt[2] != TempDBList[0][0] && tt[3] != TempDBList[0][0]) {
				tt[RandNumber(4)] = TempDBList[0][0];
			}

			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = false;

			radio1.Text = tt[0];
			radio2.Text = tt[1];
			radio3.Text = tt[2];
			radio4.Text = tt[3];
		}

		/// <summary>
		/// Each choice handler clears the other three buttons by hand, stores its text as answer
		/// and speaks it when text-to-speech works and SplashScreen.Sound is "1".
		/// </summary>
		private void Radio4_Click(object sender, EventArgs e) {
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = true;
			answer = radio4.Text;
			if (IsTTSsupport && SplashScreen.Sound == "1")
				sp.Speak (answer);
		}

		private void Radio3_Click(object sender, EventArgs e) {
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = true;
            radio4.Checked = false;
			answer = radio3.Text;
            if (IsTTSsupport && SplashScreen.Sound == "1")
				sp.Speak (answer);
		}

		private void Radio2_Click(object sender, EventArgs e) {
            radio1.Checked = false;
            radio2.Checked = true;
            radio3.Checked = false;
            radio4.Checked = false;
			answer = radio2.Text;
            if (IsTTSsupport && SplashScreen.Sound == "1")
				sp.Speak (answer);
		}

		private void Radio1_Click(object sender, EventArgs e) {
            radio1.Checked = true;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
			answer = radio1.Text;
            if (IsTTSsupport && SplashScreen.Sound == "1")
				sp.Speak (answer);
		}

        /// <summary>
        /// The previous player is released before a new one is created for each sound, so only one
        /// clip is held at a time.
        /// </summary>
        public void PlaySuccess(){
			if (SplashScreen.Sound == "1") {
				player.Release ();
				player = MediaPlayer.Create (this, Resource.Raw.suc);
				player.Start ();
			}
		}

		public void PlayError(){
			if (SplashScreen.Sound == "1") {
				player.Release ();
				player = MediaPlayer.Create (this, Resource.Raw.try3);
				player.Start ();
			}
		}

		public void OnCompletion(MediaPlayer mp)
		{
			mp.Reset ();
			mp.Stop();
			mp.Release();
		}

		/// <summary>
		/// Uses rr, which FillRandomList and FillRandomList2 create, so one of them must run before
		/// this.
		/// </summary>
		public int RandNumber( int max){
			return rr.Next(0, max);

		}
		/// <summary>
		/// Rejection sampling: draws 0..max-1 until every value has been added once, giving a
		/// permutation such as [2, 0, 1] for max 3.
		/// </summary>
		public void FillRandomList(int max)
		{
			rr = new Random ();
			int rn = 0;
			int added = 0;
			randomnumbers = new List<int>();

			while (added < max)
			{
				rn = RandNumber(max);

				if (randomnumbers.Contains(rn)) continue;

				randomnumbers.Add(rn);
				added++;
			}
		}

		public void FillRandomList2()
		{
			rr = new Random ();
			int rn = 0;
			int added = 0;
			randomnumbers2 = new List<int>();

			while (added < 4)
			{
				rn = RandNumber(cardNumber);

				if (randomnumbers2.Contains(rn)) continue;

				randomnumbers2.Add(rn);
				added++;
			}
		}



		/// <summary>
		/// Rereads the file, finds the first line whose first field equals name and replaces it
		/// with "word/(ItemScore + score)/well". For example, ItemScore 50, score 25 and well 2
		/// give "word/75/2".
		/// </summary>
		public void UpdateDB(String name,int score,int well){
			int cnt = 0;
			string[] list = System.IO.File.ReadAllLines (localPath);
			string[] lines = list;

			foreach (String line in lines) {
				TempDBList2 [0] = line.Split ('/');

				if (TempDBList2 [0] [0] == name) {
					break;
				}
				cnt++;
			}
			list [cnt]=TempDBList2[0][0] + "/" + (ItemScore + score).ToString() + "/" + well;
			System.IO.File.WriteAllLines(localPath,list);
		}

		/// <summary>
		/// Capitalises only the first character, so "apple" becomes "Apple"; null or empty input
		/// gives an empty string.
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
		/// Leaving early still opens FlashListEnd with the tallies so far and releases the sound
		/// player.
		/// </summary>
		public override void OnBackPressed ()
		{
			base.OnBackPressed ();

			if (player != null) {
				player.Release();
			}

			Intent i = new Intent (this, typeof(FlashListEnd));
			i.PutExtra (Database.SelectionTemp, Selection);
			i.PutExtra (Database.codeid, codeID);
			i.PutExtra (Database.MaxTotalScore, MaxQuestion);
			i.PutExtra (Database.TotalCorrect, Corrcet);
			i.PutExtra (Database.TotalWrong, Wrong);
			i.PutExtra (Database.Listname, name);
			i.PutExtra(Database.levell, level);
			StartActivity (i);

			Finish ();

		}
		protected override void OnDestroy() {
			base.OnDestroy();
			base.Dispose();
			System.GC.Collect();
			kk = null;
		}

		/// <summary>
		/// Splits the meaning on the markers (:1:) to (:4:) and joins up to the first four parts
		/// with " از ". "a(:1:)b" becomes "a از b", text with no marker comes back unchanged, and
		/// parts after the fourth are dropped.
		/// </summary>
		public string GetMean(string word)
		{
			string orginal = "";
			orginal = TrClass.StemMeaning (word);
			var seps = new[] { "(:1:)", "(:2:)" ,"(:3:)","(:4:)" };
			string[]  orginalsource = orginal.Split(seps, StringSplitOptions.None);


			if(orginalsource.Count() < 2){
				return orginal;
			}
			else if(orginalsource.Count() == 2){
				return orginalsource[0] + " از " + orginalsource[1];
			}
			else if(orginalsource.Count() == 3){
				return orginalsource[0] + " از " + orginalsource[1] + " از " + orginalsource[2];
			} else if(orginalsource.Count() >= 3){
				return orginalsource[0] + " از " + orginalsource[1] + " از " + orginalsource[2] + " از " + orginalsource[3];
			}

			return "Word not found !";
		}

		/// <summary>
		/// Turns the container from start to end degrees about its centre with depth 310. At the
		/// end, DisplayNextView posts SwapViews to swap the visible face and finish the turn,
		/// showing the image when position is -1 and the text otherwise.
		/// </summary>
		private void ApplyRotation(int position, float start, float end) {
			float centerX = mContainer.Width / 2f;
			float centerY = mContainer.Height / 2f;

			Rotate3dAnimation f = new Rotate3dAnimation ( start, end, centerX, centerY, 310.0f, true );
			f.Duration = 500;
			f.FillAfter = true;
			f.Interpolator = new AccelerateInterpolator();
			f.SetAnimationListener(new DisplayNextView (position, mContainer, mytext, mImageView));
			mContainer.StartAnimation (f);
		}

		private partial class DisplayNextView : Java.Lang.Object, Animation.IAnimationListener {
			int position;
			ViewGroup container;
			TextView photos_list;
			ImageView image_view;

			public DisplayNextView(int position, ViewGroup container, TextView photos_list, ImageView image_view)
			{
				this.position = position;
				this.container = container;
				this.photos_list = photos_list;
				this.image_view = image_view;
			}

			/// <summary>
			/// Posting to the container runs the swap after the first half-turn ends, on the UI
			/// thread.
			/// </summary>
			public void OnAnimationEnd(Animation a) {
				container.Post (new SwapViews (position, container, photos_list, image_view));
			}

			public void OnAnimationRepeat(Animation a) {
			}


			public void OnAnimationStart(Animation a) {
			}
		}
		private partial class SwapViews : Java.Lang.Object, Java.Lang.IRunnable {
			int position;
			ViewGroup container;
			TextView photos_list;
			ImageView image_view;

			public SwapViews(int position, ViewGroup container, TextView photos_list, ImageView image_view)
			{
				this.position = position;
				this.container = container;
				this.photos_list = photos_list;
				this.image_view = image_view;
			}

			/// <summary>
			/// Finishes the turn from 90 to 180 degrees on the text face, or from 90 to 0 on the
			/// image face, slowing down so the new face settles in view.
			/// </summary>
			public void Run() {
				float centerX = container.Width / 2f;
				float centerY = container.Height / 2f;
				Rotate3dAnimation f;
				if (position > -1 ) {
					photos_list.Visibility = ViewStates.Visible;
					image_view.Visibility = ViewStates.Gone;
					image_view.RequestFocus();
					f = new Rotate3dAnimation(90, 180, centerX, centerY, 310, false);
				} else {
					image_view.Visibility = ViewStates.Visible;
					photos_list.Visibility = ViewStates.Gone;
					photos_list.RequestFocus();
					f = new Rotate3dAnimation(90, 0, centerX, centerY, 310, false);
				} 
				f.Duration = 500;
				f.FillAfter = true;
				f.Interpolator = new DecelerateInterpolator();
				container.StartAnimation(f);
			}
		}

		public class animationListener : AnimatorListenerAdapter 
		{
			FlashCardStudy _parent;

			public animationListener (FlashCardStudy p_parent)
			{

				_parent = p_parent;
			}

			/// <summary>
			/// A new thread only posts SetZeroAnimation to the UI thread; its Task is not awaited,
			/// so the 800 ms delay does not hold this callback.
			/// </summary>
			public override void OnAnimationEnd(Android.Animation.Animator animation)
			{
				base.OnAnimationEnd(animation);
				new Thread(new ThreadStart(delegate {
						_parent.RunOnUiThread (() => {
							_parent.SetZeroAnimation ();
						});
					})).Start();

			}
		}
	}
}
