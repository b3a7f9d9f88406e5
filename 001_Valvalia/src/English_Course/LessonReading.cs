/*
 * Runs a reading quiz over one lesson's sentences, which it loads through ClassLoadLesson, in one
 * of two layouts picked by the "Code" extra. Codes "0" and "1" show a sentence with four image
 * buttons. Code "2" shows an image with four sentence radio buttons. OnCreate shuffles the
 * question order into randomnumbersQ, and each question reshuffles randomnumbersA to draw three
 * distractors around the correct answer, which sits in a random slot. BtnCheck_Click moves through
 * the check, next and finish states kept in Action: it grades, advances counter, fills the
 * progress bar and counts right answers. At the end it stores the score percentage and reopens the
 * lesson list with the level and selection it received.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using System;
using Android.Views;
using Android.Widget;
using System.IO;
using Android.Media;
using System.Linq;
using Android.Net;
using Android.Content;
using Android.Util;
using System.Collections.Generic;
namespace English_Course
{
	/// <summary>
	/// Implements MediaPlayer.IOnCompletionListener so PlayTrack can register the activity itself
	/// and free each question player when its audio ends.
	/// </summary>
	[Activity(Label = "تمرین خواندن" ,Theme ="@android:style/Theme.Holo.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]
	public class LessonReading : Activity, MediaPlayer.IOnCompletionListener
	{
		/// <summary>
		/// Plays the question's mp3; PlayTrack releases it and creates a new one every time.
		/// </summary>
		private MediaPlayer player1;
		/// <summary>
		/// Plays the success and error feedback sounds; PlaySuccess and PlayError release it and
		/// recreate it from a raw resource on each call.
		/// </summary>
		private MediaPlayer player2;
		private Button btnCheck;

		private TextView txtGramer;
		private ProgressBar pBar;
		private ImageButton imgButton1, imgButton2, imgButton3, imgButton4;
		private LinearLayout linGrammer,lin1,lin2, linFa;

		private TextView txtGramerFa;

		private ImageView img;
		private RadioGroup radioGroup1;
		private RadioButton radio, radio1, radio2, radio3, radio4;

		private string mainlevel;
		private ClassLoadLesson cllesson; 
		/// <summary>
		/// Sentence chosen in mode "2"; it is empty until a radio button is picked, and the check
		/// step is skipped while it is empty.
		/// </summary>
		private string answer = string.Empty;
		private string[][] dbl1;

		/// <summary>
		/// counter is the position in randomnumbersQ of the current question and advances right
		/// after grading; speechcounter advances only on Next, so it still points at the answered
		/// question; HoldClicked is the picked image button 1 to 4, with 0 meaning none;
		/// RightAnswers feeds the final percentage.
		/// </summary>
		private int ProgressSeek, HoldClicked, speechcounter, RightAnswers, counter;

		//OnCheckedChangeListener event
		OnCheckedChangeListener kk;

		/// <summary>
		/// Action holds the check, next or finish state; its values are the Persian captions the
		/// button shows for those states.
		/// </summary>
		string codeID,level, Action;
		/// <summary>
		/// Selection is only carried through and handed back to CourseListLesson when leaving.
		/// </summary>
		int MaxQuestion, Selection;

		TextView txtCounter;
		Speaker sp;
		/// <summary>
		/// Becomes false when the Speaker constructor throws; BtnSpeech_Click then shows a toast
		/// instead of speaking.
		/// </summary>
		bool IsTTSsupport;
		private Random rr;
		/// <summary>
		/// Shuffled question order, a permutation of 0..SentenceCount-1; entry counter is the
		/// lesson index of the current question.
		/// </summary>
		private List<int> randomnumbersQ;
		/// <summary>
		/// Fresh shuffle for each question; its first four entries, plus the fifth as a fallback,
		/// pick the distractor answers.
		/// </summary>
		private List<int> randomnumbersA;
		/// <summary>
		/// Reads the intent extras, loads the lesson, applies the theme and language, sets up the
		/// chosen mode, and attaches all click handlers.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.ReadingLesson);

			//============== FindViewById ====================
			linGrammer = FindViewById<LinearLayout>(Resource.Id.linGrammer);
			linFa = FindViewById<LinearLayout>(Resource.Id.linFa);
					
			ImageButton btnsound = FindViewById<ImageButton>(Resource.Id.BtnSound);
			ImageButton btnSpeech = FindViewById<ImageButton>(Resource.Id.BtnSpeech);
			

			btnCheck = FindViewById<Button>(Resource.Id.BtnCheck);
			
			txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
			txtGramerFa = FindViewById<TextView>(Resource.Id.txtGramerF);
			pBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
			imgButton1 = FindViewById<ImageButton>(Resource.Id.ImgBtn1);
			imgButton2 = FindViewById<ImageButton>(Resource.Id.ImgBtn2);
			imgButton3 = FindViewById<ImageButton>(Resource.Id.ImgBtn3);
			imgButton4 = FindViewById<ImageButton>(Resource.Id.ImgBtn4);
			img = FindViewById<ImageView>(Resource.Id.img);

			radioGroup1 = FindViewById<RadioGroup>(Resource.Id.RadioGroup1);
			radio1 = FindViewById<RadioButton>(Resource.Id.RadioButton1);
			radio2 = FindViewById<RadioButton>(Resource.Id.RadioButton2);
			radio3 = FindViewById<RadioButton>(Resource.Id.RadioButton3);
			radio4 = FindViewById<RadioButton>(Resource.Id.RadioButton4);
			lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
			lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);

			txtCounter = (TextView)FindViewById(Resource.Id.tvw);


			//============= Get Bundle Data ==================
			codeID =(string)Intent.Extras.Get("Code");
			level = (string)Intent.Extras.Get("Level");
			mainlevel = (string)Intent.Extras.Get("MainLevel");
			// The extras must carry Code, Level, MainLevel and an int Selection; the cast throws
			// if Selection is missing or not an int.
			Selection = (int)Intent.Extras.Get("Selection");

			


			//============== Load Database ===================
			cllesson = new ClassLoadLesson(level, codeID);

			//Load Records
			MaxQuestion = cllesson.SentenceCount;

			// Both players exist before any Release call, because PlayTrack and the feedback
			// methods release before recreating.
			player1 = new MediaPlayer();
			player2 = new MediaPlayer();
			
			//Theme background ==================================================
			if (SplashScreen.MyTheme == "1")
			{
				// Theme "1" gives the purple background and "2" the red one; any other value keeps
				// the layout's own background.
				var linReading = FindViewById<ScrollView>(Resource.Id.ReadingScroll);
				linReading.SetBackgroundResource(Resource.Drawable.bgpurpleland);

			}
			else if (SplashScreen.MyTheme == "2")
			{
				var linReading = FindViewById<ScrollView>(Resource.Id.ReadingScroll);
				linReading.SetBackgroundResource(Resource.Drawable.bgredland);
			}

			// Any Lang other than "1" switches the captions to Persian; Lang "1" keeps the English
			// captions and applies the shared font.
			if (SplashScreen.Lang != "1")
			{
				btnCheck.Text = "بررسی";
			}
			if (SplashScreen.Lang == "1")
			{
				txtGramerFa.Typeface = SplashScreen.font;
				btnCheck.Typeface = SplashScreen.font;
			}

			// Each question starts in the check state, which waits for an answer to be picked.
			Action = "بررسی";

			//pBar count
			pBar.Max = 10000;

			//======================= events & methods ============================
			if (codeID == "0" || codeID == "1")
			{
				// Image mode hides the single picture and the radio group; code "1" also hides the
				// meaning text until the answer is checked.
				img.Visibility = ViewStates.Gone;
				if (codeID == "1")
				{
					txtGramerFa.Visibility = ViewStates.Invisible;
				}
				radioGroup1.Visibility = ViewStates.Gone;

				// The shuffle must come before LoadQuestions1, which reads randomnumbersQ at
				// counter.
				FillRandomList(cllesson.SentenceCount);
				LoadQuestions1();
				// Each graded answer adds an equal share of the 10000-step bar; for example, 8
				// questions give 1250 each and fill it exactly, while 7 give 1428 and stop at
				// 9996.
				ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
				pBar.Progress = 0;

				//Auto Height
				lin1.LayoutParameters.Width = SplashScreen.linWidth;
				lin2.LayoutParameters.Width = SplashScreen.linWidth;
				// Makes the image buttons square at half the row width minus 40; for example, a
				// linWidth of 1080 gives 500 by 500.
				imgButton1.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
				imgButton1.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
				imgButton2.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
				imgButton2.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
				imgButton3.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
				imgButton3.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
				imgButton4.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
				imgButton4.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
			}
			else if (codeID == "2")
			{
				// Sentence mode hides the grammar rows and image buttons and shows the radio
				// group; the meaning stays hidden until the answer is checked.
				txtGramerFa.Visibility = ViewStates.Invisible;
				linGrammer.Visibility = ViewStates.Gone;
				lin1.Visibility = ViewStates.Gone;
				lin2.Visibility = ViewStates.Gone;
				imgButton2.Visibility = ViewStates.Gone;
				radioGroup1.Visibility = ViewStates.Visible;

				FillRandomList(cllesson.SentenceCount);
				LoadQuestions2();
				ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
				pBar.Progress = 0;

				//Auto Height
				img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
				// The picture is a square two thirds of linWidth wide; for example, 1080 gives
				// 720.
				img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;
			}

			// Shows a one-based position; for example, the first of 12 questions reads "1/12".
			txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();

			//TTS
			try
			{
				// Any exception from the Speaker constructor is taken to mean text-to-speech is
				// unavailable.
				sp = new Speaker();
				IsTTSsupport = true;
			}
			catch
			{
				IsTTSsupport = false;
			}

			//btnsound events
			btnsound.Click += BtnSound_Click;

			//Text to Speech
			btnSpeech.Click += BtnSpeech_Click;

			//================ BtnCheck ===================
			btnCheck.Click += BtnCheck_Click;

			//================ Radio Group ================
			radioGroup1.SetOnCheckedChangeListener(kk);

			//================ image events ==============
			imgButton1.Click += ImgButton1_Click;
			imgButton2.Click += ImgButton2_Click;
			imgButton3.Click += ImgButton3_Click;
			imgButton4.Click += ImgButton4_Click;

			//================ Radio Buttons ================
			radio1.Click += Radio1_Click;
			radio2.Click += Radio2_Click;
			radio3.Click += Radio3_Click;
			radio4.Click += Radio4_Click;
		}


		//================ BtnCheck ===================
		private void BtnCheck_Click(object sender, EventArgs e)
		{
			//************ CODE 0 , 1 ************
			if (codeID == "0" || codeID == "1")
			{
				// Next step: it returns to the check state and loads the question counter already
				// points to.
				if (Action == "بعدی")
				{
					Action = "بررسی";
					btnCheck.Text = "Check";
					if (SplashScreen.Lang != "1")
					{
						btnCheck.Text = "بررسی";
					}

					// speechcounter catches up with counter here, so LoadQuestions1 plays the new
					// question's audio.
					speechcounter++;
					LoadQuestions1();
					txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
				}
				else if (Action == "بررسی" && HoldClicked != 0)
				{
					// Grading needs a picked image; while HoldClicked is 0 the click does nothing.
					txtGramerFa.Visibility = ViewStates.Visible;
					pBar.Progress += ProgressSeek; //updatebar

					//if the answer is right
					if (HoldClicked == RightAnswer(randomnumbersQ.ElementAt(counter)))
					{
						// counter advances only after RightAnswer has compared against the current
						// question; the highlight below uses HoldClicked alone.
						counter++;

						if (HoldClicked == 1)
						{
							imgButton1.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (HoldClicked == 2)
						{
							imgButton2.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (HoldClicked == 3)
						{
							imgButton3.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (HoldClicked == 4)
						{
							imgButton4.SetBackgroundResource(Resource.Drawable.right_icon);
						}

						// Only answers judged right on the first check count towards the stored
						// percentage.
						RightAnswers++; //for finish out put
						Action = "بعدی";
						btnCheck.Text = "Next";
						if (SplashScreen.Lang != "1")
						{
							btnCheck.Text = "بعدی";
						}

						PlaySuccess();

						// Once counter reaches MaxQuestion there is no next question, so the
						// button turns into Finish.
						if (counter == MaxQuestion)
						{
							btnCheck.Text = "Finish!";
							if (SplashScreen.Lang != "1")
							{
								btnCheck.Text = "پایان!";
							}
							Action = "پایان!";
						}
					}
					else
					{
						// Wrong answer: the picked button is marked wrong, then the correct one is
						// marked right.
						PlayError();

						//wrong choice
						if (HoldClicked == 1)
						{
							imgButton1.SetBackgroundResource(Resource.Drawable.wrong_icon);
						}
						if (HoldClicked == 2)
						{
							imgButton2.SetBackgroundResource(Resource.Drawable.wrong_icon);
						}
						if (HoldClicked == 3)
						{
							imgButton3.SetBackgroundResource(Resource.Drawable.wrong_icon);
						}
						if (HoldClicked == 4)
						{
							imgButton4.SetBackgroundResource(Resource.Drawable.wrong_icon);
						}

						//right choice
						if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 1)
						{
							imgButton1.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 2)
						{
							imgButton2.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 3)
						{
							imgButton3.SetBackgroundResource(Resource.Drawable.right_icon);
						}
						if (RightAnswer(randomnumbersQ.ElementAt(counter)) == 4)
						{
							imgButton4.SetBackgroundResource(Resource.Drawable.right_icon);
						}

						// counter must advance only after the four RightAnswer lookups above,
						// because they index randomnumbersQ with counter.
						counter++;
						btnCheck.Text = "Next";
						if (SplashScreen.Lang != "1")
						{
							btnCheck.Text = "بعدی";
						}
						Action = "بعدی";

						if (counter == MaxQuestion)
						{
							btnCheck.Text = "Finish!";
							Action = "پایان!";
							if (SplashScreen.Lang != "1")
							{
								btnCheck.Text = "پایان!";
							}
						}
					}
				}
				else if (Action == "پایان!")
				{
					// The percentage uses integer division; for example, 7 right out of 9 stores
					// "77".
					if (RightAnswers == MaxQuestion)
					{
						cllesson.UpdateDBLessonProgress("100");
					}
					else
					{
						cllesson.UpdateDBLessonProgress((RightAnswers * 100 / MaxQuestion).ToString());
					}

					// Returns to the lesson list with the levels and selection from the incoming
					// intent, then closes this screen.
					Intent m = new Intent(this, typeof(CourseListLesson));
					m.PutExtra("Level", mainlevel);
					m.PutExtra("Lvl", level);
					m.PutExtra("Selection", Selection);
					StartActivity(m);
					Finish();
				}
			}

			//************ CODE 2 ************
			if (codeID == "2")
			{
				// Reads the checked radio button into radio and answer before any state is tested;
				// CheckedRadioButtonId is -1 when nothing is checked.
				if (radioGroup1.CheckedRadioButtonId > 0)
				{
					GetAnswer();
				}

				if (Action == "بعدی")
				{
					btnCheck.Text = "Check";
					Action = "بررسی";
					if (SplashScreen.Lang != "1")
					{
						btnCheck.Text = "بررسی";
					}

					//Reset Radio
					radioGroup1.ClearCheck();
					// Clears the right, wrong and checked backgrounds left from the graded
					// question.
					radio1.SetBackgroundResource(Resource.Drawable.MyRadioButton);
					radio2.SetBackgroundResource(Resource.Drawable.MyRadioButton);
					radio3.SetBackgroundResource(Resource.Drawable.MyRadioButton);
					radio4.SetBackgroundResource(Resource.Drawable.MyRadioButton);

					speechcounter++;
					LoadQuestions2();
					txtCounter.Text = (counter + 1).ToString() + "/" + MaxQuestion.ToString();
					// The return stops the click from going on to the check branch in the same
					// press.
					return;
				}
				else if (Action == "بررسی" && answer != string.Empty)
				{
					// Grading needs a chosen sentence; while answer is empty the click does
					// nothing.
					txtGramerFa.Visibility = ViewStates.Visible;
					pBar.Progress += ProgressSeek; //updatebar

					//if the answer is right
					if (answer == StringFull(randomnumbersQ.ElementAt(counter)))
					{
						counter++;
						// radio is the button GetAnswer found above, so the right mark lands on
						// the chosen sentence.
						radio.SetBackgroundResource(Resource.Drawable.MyRadioButtonRight);
						RightAnswers++; //for finish out put
						btnCheck.Text = "Next";
						Action = "بعدی";
						if (SplashScreen.Lang != "1")
						{
							btnCheck.Text = "بعدی";
						}
					}
					else
					{
						// The correct option is found by comparing each radio's text with the
						// question sentence; any radio with an equal text is marked.
						radio.SetBackgroundResource(Resource.Drawable.MyRadioButtonWrong);

						//show the right one
						if (radio1.Text == StringFull(randomnumbersQ.ElementAt(counter)))
						{
							radio1.SetBackgroundResource(Resource.Drawable.MyRadioButtonRight);
						}
						if (radio2.Text == StringFull(randomnumbersQ.ElementAt(counter)))
						{
							radio2.SetBackgroundResource(Resource.Drawable.MyRadioButtonRight);
						}
						if (radio3.Text == StringFull(randomnumbersQ.ElementAt(counter)))
						{
							radio3.SetBackgroundResource(Resource.Drawable.MyRadioButtonRight);
						}
						if (radio4.Text == StringFull(randomnumbersQ.ElementAt(counter)))
						{
							radio4.SetBackgroundResource(Resource.Drawable.MyRadioButtonRight);
						}

						counter++;
						btnCheck.Text = "Next";
						Action = "بعدی";
						if (SplashScreen.Lang != "1")
						{
							btnCheck.Text = "بعدی";
						}
					}

					// The finish test covers both branches because counter has already advanced in
					// each.
					if (counter == MaxQuestion)
					{
						btnCheck.Text = "Finish!";
						Action = "پایان!";
						if (SplashScreen.Lang != "1")
						{
							btnCheck.Text = "پایان!";
						}
					}

					// speechcounter has not moved yet, so this replays the audio of the question
					// that was just answered.
					PlayTrack(randomnumbersQ.ElementAt(speechcounter));
					return;
				}
				else if (Action == "پایان!")
				{
					// Same scoring and exit as the image-mode finish.
					if (RightAnswers == MaxQuestion)
					{
						cllesson.UpdateDBLessonProgress("100");
					}
					else
					{
						cllesson.UpdateDBLessonProgress((RightAnswers * 100 / MaxQuestion).ToString());
					}

					Intent m = new Intent(this, typeof(CourseListLesson));
					m.PutExtra("Level", mainlevel);
					m.PutExtra("Lvl", level);
					m.PutExtra("Selection", Selection);
					StartActivity(m);
					Finish();
				}
			}
		}


		//================= Back and Forth Page ===============================
		public void LoadQuestions1()
		{
			// Clears the previous pick so a check cannot grade a new question against an old
			// button.
			HoldClicked = 0;
			if(codeID == "1")
			{
				txtGramerFa.Visibility = ViewStates.Invisible;
			}

			//word txt
			txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
			// The Persian meaning comes from the same lesson index as the sentence.
			txtGramerFa.Text = StringFullMean(randomnumbersQ.ElementAt(counter));

			//image
			FillImageButtons();

			// speechcounter equals counter at this point, both at start and after Next.
			PlayTrack(randomnumbersQ.ElementAt(speechcounter));

		}

		//============= CODE 2 ================
		public void LoadQuestions2()
		{
			// Clears the previous choice; the radio backgrounds themselves are reset in the Next
			// branch.
			HoldClicked = 0;
			answer = string.Empty;
			
			FillRadioButtons();

			txtGramerFa.Visibility = ViewStates.Invisible;
			txtGramerFa.Text = StringFullMean(randomnumbersQ.ElementAt(counter));

			img.Clickable = false;
		}



		//Random number
		public int RandNumber(int max)
		{
			
			// Returns 0 to max-1 and needs rr to have been created first by FillRandomList or
			// FillRandomListA.
			return rr.Next(max);
		}

		/// <summary>
		/// Builds a permutation by drawing again until a value not yet in the list comes up; for
		/// example, max 3 can give [2, 0, 1].
		/// </summary>
		public void FillRandomList(int max)
		{
			rr = new Random();
			randomnumbersQ = new List<int>();
			int val;

			for (int i = 0; i< max; i++)
			{
				val = RandNumber(max);

				while (randomnumbersQ.Contains(val))
				{
					val = RandNumber(max);
				}

				randomnumbersQ.Add(val);
			}
		}

		/// <summary>
		/// Same rejection shuffle as FillRandomList, stored in randomnumbersA.
		/// </summary>
		public void FillRandomListA(int max)
		{
			rr = new Random();
			randomnumbersA = new List<int>();
			int val;

			for (int i = 0; i < max; i++)
			{
				val = RandNumber(max);

				while (randomnumbersA.Contains(val))
				{
					val = RandNumber(max);
				}

				randomnumbersA.Add(val);
			}
		}

		//================= Db Extract =======================
		public string StringFull(int index)
		{
			// Sentence text at a lesson index; DBSentence, DBSentenceMean and DBImage are read in
			// parallel by the same index.
			return cllesson.DBSentence.ElementAt(index);
		}

		public string StringFullMean(int index)
		{

			return cllesson.DBSentenceMean.ElementAt(index);
		}

		/// <summary>
		/// Returns the image name at a lesson index, not a sentence.
		/// </summary>
		public string StringAnswers(int index)
		{
			return cllesson.DBImage.ElementAt(index);
		}


		//================= Image Buttons =======================
		public void FillImageButtons()
		{
			// Lays out the four image choices for the current question: the correct image goes in
			// a random slot and the other slots take images from the fresh answer shuffle.
			FillRandomListA(cllesson.SentenceCount);

			string sentence;
			int randomNumberOne;

			// Recreated per question; RightAnswer later searches this same array to find which
			// button holds the correct image.
			mysublist = new string[4];

			// Slot 0 to 3 that receives the correct image.
			randomNumberOne = RandNumber(4);
			sentence = StringAnswers(randomnumbersQ.ElementAt(counter));

			for (int i = 0; i <= 3; i++)
			{
				if (i == randomNumberOne)
				{
					mysublist[i] = sentence;
				}
				else if (cllesson.DBImage.ElementAt(randomnumbersA.ElementAt(i)) != StringAnswers(randomnumbersQ.ElementAt(counter)))
				{
					mysublist[i] = cllesson.DBImage.ElementAt(randomnumbersA.ElementAt(i));
				}
				else
				{
					// When a distractor equals the correct image, the fifth shuffled entry is used
					// instead, so this needs at least five sentences; for example, with slot 2
					// correct, randomnumbersA [5,3,7,1,0] and question index 3, the slots hold
					// images 5, 0, 3 and 1.
					mysublist[i] = cllesson.DBImage.ElementAt(randomnumbersA.ElementAt(4));
				}
			}

			// Puts every button back on the neutral background, clearing the marks from the last
			// question.
			imgButton1.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton2.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton3.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton4.SetBackgroundResource(Resource.Drawable.cat_icon);

			imgButton1.SetImageDrawable(cllesson.SetImageName(mysublist[0]));
			imgButton2.SetImageDrawable(cllesson.SetImageName(mysublist[1]));
			imgButton3.SetImageDrawable(cllesson.SetImageName(mysublist[2]));
			imgButton4.SetImageDrawable(cllesson.SetImageName(mysublist[3]));

		}



		/// <summary>
		/// Sentence-mode version of FillImageButtons: the correct sentence goes in a random radio
		/// slot, with the same fifth-entry fallback, and the question's image is shown above.
		/// </summary>
		public void FillRadioButtons()
		{
			FillRandomListA(cllesson.SentenceCount);

			int randomNumbersens;

			//چیزی که ما دنبال اونیم
			mysublistsen = new string[4];

			// Slot 0 to 3 that receives the correct sentence.
			randomNumbersens = RandNumber(4);

			for (int i = 0; i <= 3; i++)
			{
				//0 تا 3
				if (i == randomNumbersens)
				{
					mysublistsen[i] = cllesson.DBSentence.ElementAt(randomnumbersQ.ElementAt(counter));
				}
				else if (cllesson.DBSentence.ElementAt(randomnumbersA.ElementAt(i)) != StringFull(randomnumbersQ.ElementAt(counter)))
				{
					mysublistsen[i] = cllesson.DBSentence.ElementAt(randomnumbersA.ElementAt(i));
				}
				else
				{
					// Used when a distractor sentence equals the correct one; like the image mode,
					// it reads the fifth shuffled entry.
					mysublistsen[i] = cllesson.DBSentence.ElementAt(randomnumbersA.ElementAt(4));
				}


			}

			radio1.Text = mysublistsen[0];
			radio2.Text = mysublistsen[1];
			radio3.Text = mysublistsen[2];
			radio4.Text = mysublistsen[3];

			// The shown picture is the question's image name, turned into a drawable by
			// SetImageName.
			img.SetImageDrawable(cllesson.SetImageName(cllesson.DBImage.ElementAt(randomnumbersQ.ElementAt(counter))));
		}


		/// <summary>
		/// Maps the lesson's correct image name to the one-based button that holds it in mysublist,
		/// so it only works after FillImageButtons has run for the same question.
		/// </summary>
		public int RightAnswer(int index)
		{
			//return the right key to chek
			if (mysublist[0] == cllesson.DBImage.ElementAt(index))
			{
				return 1;
			}
			else if (mysublist[1] == cllesson.DBImage.ElementAt(index))
			{
				return 2;
			}
			else if (mysublist[2] == cllesson.DBImage.ElementAt(index))
			{
				return 3;
			}
			else if (mysublist[3] == cllesson.DBImage.ElementAt(index))
			{
				return 4;
			}
			else
			{
				// 0 means no slot matched, and no picked button number can equal it.
				return 0;
			}

		}



		public string SetImage(int index)
		{
			return cllesson.DBWords.ElementAt(index);
		}
		//========================== ImageButtons ===================

		private void ImgButton4_Click(object sender, EventArgs e)
		{
			// Each image handler stores its button number and gives only that button the selected
			// background.
			HoldClicked = 4;

			imgButton1.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton2.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton3.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton4.SetBackgroundResource(Resource.Drawable.green_iconB);
		}

		private void ImgButton3_Click(object sender, EventArgs e)
		{
			HoldClicked = 3;

			imgButton1.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton2.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton3.SetBackgroundResource(Resource.Drawable.green_iconB);
			imgButton4.SetBackgroundResource(Resource.Drawable.cat_icon);
		}

		private void ImgButton2_Click(object sender, EventArgs e)
		{
			HoldClicked = 2;

			imgButton1.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton2.SetBackgroundResource(Resource.Drawable.green_iconB);
			imgButton3.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton4.SetBackgroundResource(Resource.Drawable.cat_icon);
		}

		private void ImgButton1_Click(object sender, EventArgs e)
		{
			HoldClicked = 1;

			imgButton1.SetBackgroundResource(Resource.Drawable.green_iconB);
			imgButton2.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton3.SetBackgroundResource(Resource.Drawable.cat_icon);
			imgButton4.SetBackgroundResource(Resource.Drawable.cat_icon);
		}


		//============= Get Answer =================
		public void GetAnswer()
		{
			// Needs a checked button; it is called only when CheckedRadioButtonId is positive.
			radio = FindViewById<RadioButton>(radioGroup1.CheckedRadioButtonId);
			answer = radio.Text.ToString();
		}


		/// <summary>
		/// Frees both players and opens the lesson list with the same extras as the finish path,
		/// without writing any progress.
		/// </summary>
		public override void OnBackPressed()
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
			
			Intent m = new Intent(this, typeof(CourseListLesson));
			m.PutExtra("Level", mainlevel);
			m.PutExtra("Lvl", level);
			m.PutExtra("Selection", Selection);
			StartActivity(m);
		}
		//call on close

		protected override void OnDestroy()
		{
			// Disposes the managed peer of the activity and forces a garbage collection after the
			// activity is torn down.
			base.OnDestroy();
			base.Dispose();
			GC.Collect();
		}



		//======================== Play Audio ===========================
		public void PlayTrack(int track)
		{

			// Audio lives at ApplicationData/level/index.mp3, named by the lesson index of the
			// question.
			string myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/" + level + "/";
			string myFile = track.ToString() + ".mp3";
			Android.Net.Uri ur = Android.Net.Uri.Parse(System.IO.Path.Combine(myPath, myFile));

			if (player1 != null)
			{
				player1.Release();
			}
			// A new player is created for each track because the previous one was released just
			// above.
			player1 = new MediaPlayer();
			if (player1 != null)
			{
				player1.Reset();

				player1.SetDataSource(this, ur);

				player1.SetOnCompletionListener(this);

				// Prepare blocks until the file is loaded, so Start can follow at once.
				player1.Prepare();

				player1.Start();
			}

		}


		public void PlaySuccess()
		{
			// Feedback sounds play only when the Sound setting is "1".
			if(SplashScreen.Sound == "1")
			{
				player2.Release();
				player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
				player2.Start();
			}
			
		}

		public void PlayError()
		{
			if(SplashScreen.Sound == "1")
			{
				player2.Release();
				player2 = MediaPlayer.Create(this, Resource.Raw.error);
				player2.Start();
			}

		}

		/// <summary>
		/// Frees the finished player, which PlayTrack registered with this activity.
		/// </summary>
		public void OnCompletion(MediaPlayer mp)
		{
			mp.Stop();
			mp.Reset();
			mp.Release();
		}


		//================= Radio Buttons ==============================
		private void Radio4_Click(object sender, EventArgs e)
		{
			// Each radio handler checks only its own button by hand, records its text as the
			// answer and gives it the checked background.
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = true;

			answer = radio4.Text;

			radio1.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio2.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio3.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio4.SetBackgroundResource(Resource.Drawable.MyRadioButtonChecked);
		}

		private void Radio3_Click(object sender, EventArgs e)
		{
			radio1.Checked = false;
			radio2.Checked = false;
			radio3.Checked = true;
			radio4.Checked = false;

			answer = radio3.Text;

			radio1.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio2.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio3.SetBackgroundResource(Resource.Drawable.MyRadioButtonChecked);
			radio4.SetBackgroundResource(Resource.Drawable.MyRadioButton);
		}

		private void Radio2_Click(object sender, EventArgs e)
		{
			radio1.Checked = false;
			radio2.Checked = true;
			radio3.Checked = false;
			radio4.Checked = false;

			answer = radio2.Text;

			radio1.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio2.SetBackgroundResource(Resource.Drawable.MyRadioButtonChecked);
			radio3.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio4.SetBackgroundResource(Resource.Drawable.MyRadioButton);
		}

		private void Radio1_Click(object sender, EventArgs e)
		{
			radio1.Checked = true;
			radio2.Checked = false;
			radio3.Checked = false;
			radio4.Checked = false;

			answer = radio1.Text;

			radio1.SetBackgroundResource(Resource.Drawable.MyRadioButtonChecked);
			radio2.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio3.SetBackgroundResource(Resource.Drawable.MyRadioButton);
			radio4.SetBackgroundResource(Resource.Drawable.MyRadioButton);
		}


		//clicked play sound
		private void BtnSound_Click(object sender, EventArgs e)
		{
			// Replays the audio of the question that speechcounter points to.
			PlayTrack(randomnumbersQ.ElementAt(speechcounter));
		}

		private void BtnSpeech_Click(object sender, EventArgs e)
		{
			//Text to Speech
			if (IsTTSsupport)
			{
				// Speaks the current sentence only when it is not empty; in mode "2" txtGramer is
				// not filled by this code.
				if (!string.IsNullOrEmpty(txtGramer.Text))
				{
					//Speak
					sp.Speak(txtGramer.Text);
				}
			}
			else
			{
				// Lang "1" gets the English message, any other value the Persian one.
				if (SplashScreen.Lang == "1")
				{
					Toast.MakeText(this, "Sorry your phone is not support speech to text", ToastLength.Long).Show();
				}
				else
				{
					Toast.MakeText(this, "متاسفانه این ویژگی بر روی گوشی شما فعال نیست", ToastLength.Long).Show();
				}
			}
		}



		/// <summary>
		/// Image names on image buttons 1 to 4, in button order.
		/// </summary>
		string[] mysublist;
		/// <summary>
		/// Sentences on radio buttons 1 to 4, in button order.
		/// </summary>
		string[] mysublistsen;
	}
}
