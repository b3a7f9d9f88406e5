/*
 * Runs a four-choice vocabulary quiz over the words of one lesson loaded through ClassLoadLesson,
 * then saves a score and returns to the lesson list. OnCreate reads the lesson code and level from
 * the intent, shuffles the question order once and shows the first question. Each question is
 * prepared by LoadQuestions, which fills the four options through FillRadioImageButtons. The check
 * button moves through three states held in Action: Check grades the option in HoldClicked, Next
 * loads the following question, and Finish saves progress and opens CourseListLesson. The lesson
 * code selects the mode: for 18840 the prompt is a word with its picture and the options are
 * meanings; otherwise the prompt is a meaning and the options are words, with option pictures
 * shown up front for 18826 or a placeholder for 18854.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace English_Course
{
	[Activity(Label = "تمرین لغت", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.Holo.NoActionBar")]
	public class LessonVerb : Activity
	{
		/// <summary>
		/// Single player for feedback sounds; PlaySuccess and PlayError release it and replace it
		/// with a new player for each sound.
		/// </summary>
		Android.Media.MediaPlayer player2;
		TextView txtGramer;
		ProgressBar pBar;
		Button btnCheck;
		string answer;
		/// <summary>
		/// Chosen option as a 1-based slot from 1 to 4, or 0 while nothing is selected.
		/// LoadQuestions resets it, so Check does nothing until a choice is made.
		/// </summary>
		int HoldClicked;
		RadioButton radio1;
		RadioButton radio2;
		RadioButton radio3;
		RadioButton radio4;
		private LinearLayout lin1;
		private LinearLayout lin2;
		private ImageButton image1;
		private ImageButton image2;
		private ImageButton image3;
		private ImageButton image4;
		private ImageView img;
		private RelativeLayout rel1;
		private RelativeLayout rel2;
		private RelativeLayout rel3;
		private RelativeLayout rel4;

		TextView txtCounter;
		ClassLoadLesson cllesson;
		string[][] dbl1;
		/// <summary>
		/// One question's share of the 10000-step progress bar. Finish also uses it to turn the
		/// right-answer count into a percentage.
		/// </summary>
		int ProgressSeek;
		int ProgressRight;
		/// <summary>
		/// Button state, one of "Check", "Next" or "Finish"; BtnCheck_Click branches on it.
		/// </summary>
		string Action;
		/// <summary>
		/// Lesson code from the intent; the values 18840, 18826 and 18854 select the quiz layouts.
		/// </summary>
		string codeID;
		string level;
		string mainlevel;
		int MaxQuestion, Selection;
		Speaker sp;
		/// <summary>
		/// False when constructing Speaker threw; sp then stays null, and every option handler
		/// skips speech.
		/// </summary>
		private bool IsTTSsupport;
		private int RightAnswers;
		/// <summary>
		/// Position in randomnumbersQ of the current question. It advances when an answer is
		/// graded, so it also counts graded questions.
		/// </summary>
		private int counter;
		/// <summary>
		/// Shared by RandNumber. FillRandomList creates it in OnCreate, which must happen before
		/// any other RandNumber call, and FillRandomListA recreates it for each question.
		/// </summary>
		private Random rr;
		/// <summary>
		/// Question order: a permutation of word indices 0 to WordCount-1.
		/// </summary>
		private List<int> randomnumbersQ;
		/// <summary>
		/// Per-question shuffle of all word indices, from which the wrong options are drawn.
		/// </summary>
		private List<int> randomnumbersA;
		private string[] mysublist;  //برای اینکه ۴ تا کلمه Mean و یک کلمه اصلی جواب درست رو جا به جا کنه
		private RadioButton radio;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.Activity_LessonVerb);

			btnCheck = FindViewById<Button>(Resource.Id.btncheck1);

			pBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
			txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);

			radio1 = FindViewById<RadioButton>(Resource.Id.radioButton1);
			radio2 = FindViewById<RadioButton>(Resource.Id.radioButton2);
			radio3 = FindViewById<RadioButton>(Resource.Id.radioButton3);
			radio4 = FindViewById<RadioButton>(Resource.Id.radioButton4);

			lin1 = FindViewById<LinearLayout>(Resource.Id.linMain1);
			lin2 = FindViewById<LinearLayout>(Resource.Id.linMain2);

			image1 = FindViewById<ImageButton>(Resource.Id.imageButton1);
			image2 = FindViewById<ImageButton>(Resource.Id.imageButton2);
			image3 = FindViewById<ImageButton>(Resource.Id.imageButton3);
			image4 = FindViewById<ImageButton>(Resource.Id.imageButton4);
			img = FindViewById<ImageView>(Resource.Id.image);

			rel1 = FindViewById<RelativeLayout>(Resource.Id.rel1);
			rel2 = FindViewById<RelativeLayout>(Resource.Id.rel2);
			rel3 = FindViewById<RelativeLayout>(Resource.Id.rel3);
			rel4 = FindViewById<RelativeLayout>(Resource.Id.rel4);

			txtCounter = (TextView)FindViewById(Resource.Id.txtCounter);

			// The Selection extra is unboxed as int, so the caller must put an int. Level and
			// MainLevel are handed back to CourseListLesson on exit.
			codeID = (string)Intent.Extras.Get("Code");
			level = (string)Intent.Extras.Get("Level");
			mainlevel = (string)Intent.Extras.Get("MainLevel");
			Selection = (int)Intent.Extras.Get("Selection");
			cllesson = new ClassLoadLesson(level, codeID);
			// One question per word in the lesson.
			MaxQuestion = cllesson.WordCount;

			ScrollView sc = FindViewById<ScrollView>(Resource.Id.scrollView1);
			// Themes other than dark and white keep the layout's own background.
			if (SplashScreen.MyTheme == "dark")
			{
				sc.SetBackgroundResource(Resource.Drawable.custombackground);
			}
			else if (SplashScreen.MyTheme == "white")
			{
				sc.SetBackgroundResource(Resource.Drawable.custombackgroundwhite);
			}

			// Persian keeps the layout's button label and gets the app font; any other language
			// switches the label to English.
			if (SplashScreen.Lang != "Fa")
				btnCheck.Text = "Check";
			if (SplashScreen.Lang == "Fa")
				btnCheck.Typeface = SplashScreen.font;

			// If the text-to-speech wrapper cannot be built, the quiz runs without speaking option
			// texts instead of failing.
			try
			{
				sp = new Speaker();
				IsTTSsupport = true;
			}
			catch (Exception)
			{
				IsTTSsupport = false;
			}
			player2 = new Android.Media.MediaPlayer();

			this.Action = "Check";

			// With a maximum of 10000, 8 words give ProgressSeek = 1250 and the bar is full after
			// the eighth check. With 3 words each share is 3333, and the bar ends at 9999.
			pBar.Max = 10000;
			pBar.Progress = 0;
			ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);

			// Must run before LoadQuestions, which reads randomnumbersQ. It also creates rr for
			// later RandNumber calls.
			FillRandomList(cllesson.WordCount);

			img.Visibility = ViewStates.Gone;
			// Mode 18840 shows one large prompt picture and hides the four option pictures.
			if (codeID == "18840")
			{
				img.Visibility = ViewStates.Visible;
				image1.Visibility = ViewStates.Gone;
				image2.Visibility = ViewStates.Gone;
				image3.Visibility = ViewStates.Gone;
				image4.Visibility = ViewStates.Gone;
			}
			// The prompt picture is two thirds of linWidth, e.g. 720 gives 480 pixels.
			img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
			img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;

			LoadQuestions();
			// Shows the 1-based position, e.g. "1/8" for the first of eight questions.
			txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();

			btnCheck.Click += BtnCheck_Click;
			radio1.Click += Radio1_Click;
			radio2.Click += Radio2_Click;
			radio3.Click += Radio3_Click;
			radio4.Click += Radio4_Click;
			image1.Click += Image1_Click;
			image2.Click += Image2_Click;
			image3.Click += Image3_Click;
			image4.Click += Image4_Click;

			lin1.LayoutParameters.Width = SplashScreen.linWidth;
			lin2.LayoutParameters.Width = SplashScreen.linWidth;

			// Each option picture is a square of half linWidth less 40, e.g. 720 gives 320 pixels.
			image1.LayoutParameters.Width = (SplashScreen.linWidth / 2) - 40;
			image1.LayoutParameters.Height = (SplashScreen.linWidth / 2) - 40;

			image2.LayoutParameters.Width = (SplashScreen.linWidth / 2) - 40;
			image2.LayoutParameters.Height = (SplashScreen.linWidth / 2) - 40;

			image3.LayoutParameters.Width = (SplashScreen.linWidth / 2) - 40;
			image3.LayoutParameters.Height = (SplashScreen.linWidth / 2) - 40;

			image4.LayoutParameters.Width = (SplashScreen.linWidth / 2) - 40;
			image4.LayoutParameters.Height = (SplashScreen.linWidth / 2) - 40;
		}

		private void BtnCheck_Click(object sender, EventArgs e)
		{
			// Next: clears the highlights, loads the question at the already advanced counter and
			// returns to Check.
			if (this.Action == "Next")
			{
				txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
				rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
				rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
				rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
				rel4.SetBackgroundResource(Resource.Drawable.roundnormal);
				LoadQuestions();
				btnCheck.Text = "بررسی";
				if (SplashScreen.Lang != "Fa")
					btnCheck.Text = "Check";
				this.Action = "Check";
			}
			else if (this.Action == "Check" && HoldClicked != 0)
			{
				// Check with a selection: the bar advances by one share whether or not the answer
				// is right. counter advances in both branches, so each question is graded once.
				ProgressRight = ProgressRight + ProgressSeek;
				pBar.Progress = pBar.Progress + ProgressSeek;

				//#################right answer#################
				if (HoldClicked == RightAnswer(randomnumbersQ.ElementAt(counter)))
				{
					// Right answer: reveals all option pictures, counts the answer, plays the
					// success sound and marks the chosen slot with roundright.
					ShowImages();
					counter = counter + 1;
					RightAnswers = RightAnswers + 1;
					btnCheck.Text = "بعدی";
					if (SplashScreen.Lang != "Fa")
						btnCheck.Text = "Next";
					this.Action = "Next";
					PlaySuccess();

					if (HoldClicked == 1)
						rel1.SetBackgroundResource(Resource.Drawable.roundright);
					if (HoldClicked == 2)
						rel2.SetBackgroundResource(Resource.Drawable.roundright);
					if (HoldClicked == 3)
						rel3.SetBackgroundResource(Resource.Drawable.roundright);
					if (HoldClicked == 4)
						rel4.SetBackgroundResource(Resource.Drawable.roundright);

					// After the last question the button switches to Finish instead of Next, so no
					// question past MaxQuestion is loaded.
					if (counter == MaxQuestion)
					{
						btnCheck.Text = "پایان";
						if (SplashScreen.Lang != "Fa")
							btnCheck.Text = "Finish";
						this.Action = "Finish";
					}
				}

				//#################false answer#################
				else
				{
					// Wrong answer: the chosen slot gets roundwrong and the slot found by
					// RightAnswer gets roundright, so the correct option is shown. counter still
					// advances; RightAnswers does not.
					PlayError();
					ShowImages();

					if (HoldClicked == 1)
						rel1.SetBackgroundResource(Resource.Drawable.roundwrong);
					if (HoldClicked == 2)
						rel2.SetBackgroundResource(Resource.Drawable.roundwrong);
					if (HoldClicked == 3)
						rel3.SetBackgroundResource(Resource.Drawable.roundwrong);
					if (HoldClicked == 4)
						rel4.SetBackgroundResource(Resource.Drawable.roundwrong);

					// counter has not advanced yet here, so RightAnswer still looks up the
					// question just graded.
					if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 1)
						rel1.SetBackgroundResource(Resource.Drawable.roundright);
					if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 2)
						rel2.SetBackgroundResource(Resource.Drawable.roundright);
					if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 3)
						rel3.SetBackgroundResource(Resource.Drawable.roundright);
					if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 4)
						rel4.SetBackgroundResource(Resource.Drawable.roundright);

					counter = counter + 1;
					btnCheck.Text = "بعدی";
					if (SplashScreen.Lang != "Fa")
						btnCheck.Text = "Next";
					this.Action = "Next";

					if (counter == MaxQuestion)
					{
						btnCheck.Text = "پایان";
						if (SplashScreen.Lang != "Fa")
							btnCheck.Text = "Finish";
						this.Action = "Finish";
					}
				}
			}
			else if (this.Action == "Finish")
			{
				// Full marks store "100". Otherwise the score is RightAnswers * ProgressSeek /
				// 100, e.g. 6 of 8 right gives 6 * 1250 / 100 = 75. The separate branch matters
				// because the rounded ProgressSeek can keep the formula under 100: 3 of 3 gives
				// 9999 / 100 = 99.
				if (RightAnswers == MaxQuestion)
					cllesson.UpdateDBLessonProgress("100");
				else
					cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());

				// Reopens the lesson list with the level and selection this quiz was started with,
				// then closes the quiz.
				Intent i = new Intent(this, typeof(CourseListLesson));
				i.PutExtra("Level", mainlevel);
				i.PutExtra("Lvl", level);
				i.PutExtra("Selection", Selection);

				this.StartActivity(i);
				Finish();
			}
		}

		/// <summary>
		/// Prepares the question at counter: clears the selection and highlights, sets the prompt,
		/// then rebuilds the four options.
		/// </summary>
		public void LoadQuestions()
		{
			HoldClicked = 0;

			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);

			// In mode 18840 the prompt is the word and its picture from SetImageName. In other
			// modes the prompt is the meaning, and the options hold words.
			if (codeID == "18840")
			{
				txtGramer.Text = StringAnswers(randomnumbersQ.ElementAt(counter));
				img.SetImageDrawable(cllesson.SetImageName(StringAnswers(randomnumbersQ.ElementAt(counter))));
			}
			else
			{
				txtGramer.Text = StringList(randomnumbersQ.ElementAt(counter));
			}
			FillRadioImageButtons();
		}

		/// <summary>
		/// Returns 0 to max-1 from the shared rr, which must already exist.
		/// </summary>
		public int RandNumber(int max)
		{
			return rr.Next(max);
		}

		/// <summary>
		/// Builds a random order of 0 to max-1 by drawing until each value appears once; draws that
		/// hit a value already listed are discarded. For max 0 the list stays empty.
		/// </summary>
		public void FillRandomList(int max)
		{
			rr = new Random();
			int number;
			int z;
			randomnumbersQ = new List<int>();
			for (z = 0; z < max;)
			{
				number = RandNumber(max);
				if (!randomnumbersQ.Contains(number))
				{
					randomnumbersQ.Add(number);
					z++;
				}
			}
		}

		/// <summary>
		/// Same permutation as FillRandomList, but into randomnumbersA and with a fresh Random on
		/// each call.
		/// </summary>
		public void FillRandomListA(int max)
		{
			rr = new Random();
			int number;
			randomnumbersA = new List<int>();

			int i;
			for (i = 0; i < max;)
			{
				number = RandNumber(max);
				if (!randomnumbersA.Contains(number))
				{
					randomnumbersA.Add(number);
					i++;
				}
			}
		}

		/// <summary>
		/// Meaning at the given word index.
		/// </summary>
		public string StringList(int index)
		{
			return cllesson.DBWordsMean.ElementAt(index);
		}

		/// <summary>
		/// Word at the given word index.
		/// </summary>
		public string StringAnswers(int index)
		{
			return cllesson.DBWords.ElementAt(index);
		}

		/// <summary>
		/// Puts the correct text in random slot a and fills the other three slots from the start of
		/// a fresh shuffle of all words. Mode 18840 fills and compares meanings; other modes use
		/// words.
		/// </summary>
		public void FillRadioImageButtons()
		{
			FillRandomListA(cllesson.WordCount);
			var sublist = randomnumbersA.ToArray();
			mysublist = new string[4];
			int a = RandNumber(4);

			string p = "";
			if (codeID == "18840")
				p = StringList(randomnumbersQ.ElementAt(counter));
			else
				p = StringAnswers(randomnumbersQ.ElementAt(counter));

			// Example: a = 2, shuffle [7, 3, 5, 1, 9], question word 3. Slot 0 gets 7; slot 1
			// would repeat the answer, so it takes the fifth shuffled index, 9; slot 2 gets the
			// answer; slot 3 gets 1. The substitute reads the fifth entry, so this path needs at
			// least five words. The match is by text, so two words with equal text also take this
			// path.
			for (int e = 0; e <= 3; e++)
			{
				if (e == a)
				{
					mysublist[e] = p;
				}
				else if (codeID == "18840")
				{
					if (cllesson.DBWordsMean.ElementAt(sublist.ElementAt(e)) == StringList(randomnumbersQ.ElementAt(counter)))
						mysublist[e] = cllesson.DBWordsMean.ElementAt(sublist.ElementAt(4));
					else
						mysublist[e] = cllesson.DBWordsMean.ElementAt(sublist.ElementAt(e));
				}
				else
				{
					if (cllesson.DBWords.ElementAt(sublist.ElementAt(e)) == StringAnswers(randomnumbersQ.ElementAt(counter)))
						mysublist[e] = cllesson.DBWords.ElementAt(sublist.ElementAt(4));
					else
						mysublist[e] = cllesson.DBWords.ElementAt(sublist.ElementAt(e));
				}
			}

			// Clears the previous question's radio choice; LoadQuestions has already reset
			// HoldClicked.
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = false;

			radio1.Text = mysublist[0];
			radio2.Text = mysublist[1];
			radio3.Text = mysublist[2];
			radio4.Text = mysublist[3];

			// 18826 shows the option pictures before the answer. 18854 shows default.png until
			// ShowImages replaces it after a check.
			if (codeID == "18826")
			{
				image1.SetImageDrawable(cllesson.SetImageName(mysublist[0]));
				image2.SetImageDrawable(cllesson.SetImageName(mysublist[1]));
				image3.SetImageDrawable(cllesson.SetImageName(mysublist[2]));
				image4.SetImageDrawable(cllesson.SetImageName(mysublist[3]));
			}

			if (codeID == "18854")
			{
				image1.SetImageBitmap(DefaultImage());
				image2.SetImageBitmap(DefaultImage());
				image3.SetImageBitmap(DefaultImage());
				image4.SetImageBitmap(DefaultImage());
			}
		}

		/// <summary>
		/// Called after each check to reveal the picture for every option text, in any mode.
		/// </summary>
		public void ShowImages()
		{
			image1.SetImageDrawable(cllesson.SetImageName(mysublist[0]));
			image2.SetImageDrawable(cllesson.SetImageName(mysublist[1]));
			image3.SetImageDrawable(cllesson.SetImageName(mysublist[2]));
			image4.SetImageDrawable(cllesson.SetImageName(mysublist[3]));
		}

		/// <summary>
		/// Opens and decodes default.png from the app assets on every call.
		/// </summary>
		public Bitmap DefaultImage()
		{
			return BitmapFactory.DecodeStream(Application.Assets.Open("default.png"));
		}

		/// <summary>
		/// Returns the 1-based slot whose text equals the correct text for the given word index, or
		/// 0 if none matches. If texts repeat, the first match wins. Like FillRadioImageButtons, it
		/// uses meanings in mode 18840 and words otherwise.
		/// </summary>
		public int RightAnswer(int index)
		{
			if (codeID == "18840")
			{
				if (mysublist[0] == cllesson.DBWordsMean.ElementAt(index))
					return 1;
				if (mysublist[1] == cllesson.DBWordsMean.ElementAt(index))
					return 2;
				if (mysublist[2] == cllesson.DBWordsMean.ElementAt(index))
					return 3;
				if (mysublist[3] == cllesson.DBWordsMean.ElementAt(index))
					return 4;
				return 0;
			}

			if (mysublist[0] == cllesson.DBWords.ElementAt(index))
				return 1;
			if (mysublist[1] == cllesson.DBWords.ElementAt(index))
				return 2;
			if (mysublist[2] == cllesson.DBWords.ElementAt(index))
				return 3;
			if (mysublist[3] == cllesson.DBWords.ElementAt(index))
				return 4;
			return 0;
		}

		/// <summary>
		/// Stores the text of the checked radio in answer; grading uses HoldClicked, not this
		/// value.
		/// </summary>
		private void RadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
		{
			radio = FindViewById<RadioButton>(e.CheckedId);
			answer = radio.Text.ToString();
		}

		/// <summary>
		/// Only with sound on: releases the old player, then creates and starts a new one for the
		/// success clip.
		/// </summary>
		public void PlaySuccess()
		{
			if (SplashScreen.Sound == "On")
			{
				player2.Release();
				player2 = Android.Media.MediaPlayer.Create(this, Resource.Raw.woohoo);
				player2.Start();
			}
		}

		/// <summary>
		/// Same as PlaySuccess, but with the error clip.
		/// </summary>
		public void PlayError()
		{
			if (SplashScreen.Sound == "On")
			{
				player2.Release();
				player2 = Android.Media.MediaPlayer.Create(this, Resource.Raw.error);
				player2.Start();
			}
		}

		/// <summary>
		/// Resets, stops and releases the player passed in.
		/// </summary>
		public void OnCompletion(Android.Media.MediaPlayer mp)
		{
			mp.Reset();
			mp.Stop();
			mp.Release();
		}

		/// <summary>
		/// The base call finishes this activity. The player is then released and the lesson list is
		/// reopened with the same extras, without saving any progress.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			if (player2 != null)
			{
				player2.Release();
			}
			Intent i = new Intent(this, typeof(CourseListLesson));
			i.PutExtra("Level", mainlevel);
			i.PutExtra("Lvl", level);
			i.PutExtra("Selection", Selection);
			this.StartActivity(i);
		}

		/// <summary>
		/// Disposes the activity's managed wrapper and forces a garbage collection once the
		/// activity is gone.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			Dispose();
			GC.Collect();
		}

		/// <summary>
		/// Image name stored for the given word index.
		/// </summary>
		public string SetImage(int index)
		{
			return cllesson.DBImage.ElementAt(index);
		}

		/// <summary>
		/// Radio 4 and picture 4 select the same slot. The handler highlights its frame, checks
		/// only radio 4, sets HoldClicked to 4 and speaks its text when speech works and sound is
		/// on.
		/// </summary>
		private void Radio4_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundpressed);
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = true;
			HoldClicked = 4;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio4.Text);
				}
			}
		}

		/// <summary>
		/// Same selection as Radio4_Click, triggered from the picture.
		/// </summary>
		private void Image4_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundpressed);

			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = true;
			HoldClicked = 4;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio4.Text);
				}
			}
		}

		/// <summary>
		/// Selects slot 3 in the same way as Radio4_Click selects slot 4.
		/// </summary>
		private void Radio3_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = true;
			radio4.Checked = false;
			HoldClicked = 3;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio3.Text);
				}
			}
		}

		/// <summary>
		/// Same selection as Radio3_Click, triggered from the picture.
		/// </summary>
		private void Image3_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = true;
			radio4.Checked = false;
			HoldClicked = 3;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio3.Text);
				}
			}
		}

		/// <summary>
		/// Selects slot 2 in the same way as Radio4_Click selects slot 4.
		/// </summary>
		private void Radio2_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);
			radio1.Checked = false;
			radio2.Checked = true;
			radio3.Checked = false;
			radio4.Checked = false;
			HoldClicked = 2;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio2.Text);
				}
			}
		}

		/// <summary>
		/// Same selection as Radio2_Click, triggered from the picture.
		/// </summary>
		private void Image2_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel2.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);

			radio1.Checked = false;
			radio2.Checked = true;
			radio3.Checked = false;
			radio4.Checked = false;
			HoldClicked = 2;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio2.Text);
				}
			}
		}

		/// <summary>
		/// Selects slot 1 in the same way as Radio4_Click selects slot 4.
		/// </summary>
		private void Radio1_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);

			radio1.Checked = true;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = false;
			HoldClicked = 1;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio1.Text);
				}
			}
		}

		/// <summary>
		/// Same selection as Radio1_Click, triggered from the picture.
		/// </summary>
		private void Image1_Click(object sender, EventArgs e)
		{
			rel1.SetBackgroundResource(Resource.Drawable.roundpressed);
			rel2.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel3.SetBackgroundResource(Resource.Drawable.roundnormal);
			rel4.SetBackgroundResource(Resource.Drawable.roundnormal);
			radio1.Checked = true;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = false;
			HoldClicked = 1;
			if (IsTTSsupport == true)
			{
				if (SplashScreen.Sound == "On")
				{
					sp.Speak(radio1.Text);
				}
			}
		}
	}
}
