/*
 * Runs a sentence-building exercise as an Android activity. Each question shows a meaning text and
 * an image, and offers shuffled word buttons that mix the words of the stored sentence with
 * distractor words. The user taps buttons to build the sentence in txtSen, then presses Check.
 * OnCreate reads the lesson code and level from the intent and builds a shuffled question order;
 * LoadQuestions, LoadButtons and FillWordsF then prepare each question. The Check button steps
 * through the states held in Action ("Null" checks, "Next" loads, "Next Step" saves progress and
 * leaves), and the shared counter selects the current entry of randomnumbersQ.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.OS;
using Android.Media;
using System.Collections.Generic;
using System.Linq;
using System;
using Android.Views;

namespace English_Course
{
	[Activity(Label = "تمرین جمله سازی", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = ScreenOrientation.Landscape)]

	public class LessonPhrasing : Activity
	{
		
		Button btnCheck;
		TextView txtGramer;
		TextView txtSen;
		ImageButton btnBack;
		Button btn1;
		Button btn2;
		Button btn3;
		Button btn4;
		Button btn5;
		Button btn6;
		Button btn7;
		Button btn8;
		Button btn9;
		Button btn10;
		Button btn11;
		Button btn12;
		Button btn13;
		Button btn14;
		Button btn15;
		Button btn16;
		ImageView img;
		LinearLayout lin1;
		LinearLayout lin2;
		LinearLayout lin3;
		LinearLayout lin4;
		TextView txtCounter;
		LinearLayout myrel;
		MediaPlayer player2;
		ClassLoadLesson cllesson;
		string[][] dbl1;
		string mainlevel;
		int ProgressSeek;
		ProgressBar pBar;
		string codeID;
		string level;
		string Action;
		string answer;
		int MaxQuestion, Selection;
		/// <summary>
		/// Upper bound on the number of parts from splitting txtSen on spaces. Each tap appends a
		/// word plus a space, so n words split into n+1 parts and a limit of n+1 allows n words.
		/// For a four-word answer in SP the limit is 5, so after "a b c d " further taps do
		/// nothing.
		/// </summary>
		int maxLimit;
		int RightAnswers;
		
		/// <summary>
		/// Position in randomnumbersQ of the current question; it is advanced when an answer is
		/// checked, not when a question is loaded.
		/// </summary>
		int counter;
		Random rr;
		/// <summary>
		/// Shuffled permutations: Q orders the questions, A maps button slots to words, F orders
		/// the distractor words.
		/// </summary>
		List<int> randomnumbersQ;
		List<int> randomnumbersA;
		List<int> randomnumbersF;
		List<string> words;
		List<string> wordsF;
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.layout_lesson_phrasing);
			btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
			txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
			txtSen = FindViewById<TextView>(Resource.Id.txtSen);
			btnBack = FindViewById<ImageButton>(Resource.Id.imgBack);
			btn1 = FindViewById<Button>(Resource.Id.btn1);
			btn2 = FindViewById<Button>(Resource.Id.btn2);
			btn3 = FindViewById<Button>(Resource.Id.btn3);
			btn4 = FindViewById<Button>(Resource.Id.btn4);
			btn5 = FindViewById<Button>(Resource.Id.btn5);
			btn6 = FindViewById<Button>(Resource.Id.btn6);
			btn7 = FindViewById<Button>(Resource.Id.btn7);
			btn8 = FindViewById<Button>(Resource.Id.btn8);
			btn9 = FindViewById<Button>(Resource.Id.btn9);
			btn10 = FindViewById<Button>(Resource.Id.btn10);
			btn11 = FindViewById<Button>(Resource.Id.btn11);
			btn12 = FindViewById<Button>(Resource.Id.btn12);
			btn13 = FindViewById<Button>(Resource.Id.btn13);
			btn14 = FindViewById<Button>(Resource.Id.btn14);
			btn15 = FindViewById<Button>(Resource.Id.btn15);
			btn16 = FindViewById<Button>(Resource.Id.btn16);
			img = FindViewById<ImageView>(Resource.Id.imgQuestion);
			lin1 = FindViewById<LinearLayout>(Resource.Id.linear1);
			lin2 = FindViewById<LinearLayout>(Resource.Id.linear2);
			lin3 = FindViewById<LinearLayout>(Resource.Id.linear3);
			lin4 = FindViewById<LinearLayout>(Resource.Id.linear4);
			myrel = FindViewById<LinearLayout>(Resource.Id.relativeLayout1);
			txtCounter = FindViewById<TextView>(Resource.Id.txtCounter);
			pBar = FindViewById<ProgressBar>(Resource.Id.pBar);

			// A large maximum keeps precision when the integer step ProgressSeek = 10000 /
			// MaxQuestion is added per question; with 7 questions the step is 1428 and seven steps
			// reach 9996.
			pBar.Max = 10000;

			codeID = Intent.Extras.Get("Code") as string;

			level = Intent.Extras.Get("Level") as string;
			mainlevel = Intent.Extras.Get("MainLevel") as string;
			Selection = (int)Intent.Extras.Get("Selection");

			player2 = new MediaPlayer();
		

			cllesson = new ClassLoadLesson(level, codeID);
			var sv = FindViewById<ScrollView>(Resource.Id.scrollView1);

			if(SplashScreen.MyTheme == "Dark")
			{
				sv.SetBackgroundResource(Resource.Drawable.shape_variant10_purple_rl);
			}else if (SplashScreen.MyTheme == "Colored")
			{
				sv.SetBackgroundResource(Resource.Drawable.shape_variant10_light_blue_rl);
			}

			if (SplashScreen.Lang != "Fa")
			{
				btnCheck.Text = "Check";
			}
			Action = "Null";

			// Must run before any LoadQuestions call, because that reads randomnumbersQ.
			FillRandomList(cllesson.SentenceCount);
			MaxQuestion = cllesson.SentenceCount;

			if (SplashScreen.Lang == "Fa")
			{
				btnCheck.Typeface = SplashScreen.font;
				txtGramer.Typeface = SplashScreen.font;
			}

			// The lesson code sets how many button rows are shown: SP keeps 8 buttons, CC 12 and
			// LS 16. Any other code loads no question and leaves ProgressSeek at 0.
			if (codeID == "SP")
			{
				lin3.Visibility = ViewStates.Gone;
				lin4.Visibility = ViewStates.Gone;
				LoadQuestions(randomnumbersQ.ElementAt(counter));
				ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
				pBar.Progress = 0;
			}
			if (codeID == "CC")
			{
				lin4.Visibility = ViewStates.Gone;
				LoadQuestions(randomnumbersQ.ElementAt(counter));
				ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
				pBar.Progress = 0;
			}
			if (codeID == "LS")
			{
				LoadQuestions(randomnumbersQ.ElementAt(counter));
				ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
				pBar.Progress = 0;
			}

			// The image is a square half as wide as SplashScreen.linWidth.
			img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 20;
			img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 20;
			txtCounter.Text = counter + 1 + " / " + MaxQuestion;


			// With an empty txtSen the press is ignored in every state, including "Next" and "Next
			// Step".
			btnCheck.Click += delegate
			{
				if (txtSen.Text != string.Empty)
				{
					answer = txtSen.Text;
					// Drops the trailing space that every word button appends, so the text can
					// match the stored sentence.
					answer = answer.Remove(answer.Length - 1);

					// The counter was already advanced during the check, so this loads the
					// following question and clears the colored feedback.
					if (Action == "Next")
					{

						if (SplashScreen.Lang == "Fa")
						{
							btnCheck.Text = "بررسی";
						}
						else {
							btnCheck.Text = "Check";
						}


						Action = "Null";
						LoadQuestions(randomnumbersQ.ElementAt(counter));
						myrel.SetBackgroundColor(Android.Graphics.Color.White);
						txtCounter.Text = counter + 1 + " / " + MaxQuestion;
					}
					else if (Action == "Null")
					{
						if (answer != "")
						{
							if (SplashScreen.Lang == "Fa")
							{
								btnCheck.Text = "بعدی";
							}
							else
							{
								btnCheck.Text = "Next";
							}
							Action = "Next";

							// Periods are removed from the stored sentence because the word
							// buttons are built without them; the match is exact and
							// case-sensitive.
							string h = StringAnswers(randomnumbersQ.ElementAt(counter)).Replace(".", "");
							if (answer == h)
							{
								myrel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#1B5E20"));
								counter++;
								pBar.Progress = pBar.Progress + ProgressSeek;
								PlaySuccess();
								RightAnswers++;
								if (counter == MaxQuestion)
								{
									if (SplashScreen.Lang == "Fa")
									{
										btnCheck.Text = "مرحله بعدی";
									}
									else {
										btnCheck.Text = "Next Step";
									}
									Action = "Next Step";
								}
							}
							else
							{
								// On a wrong answer the full correct sentence replaces the meaning
								// text.
								txtGramer.Text = StringAnswers(randomnumbersQ.ElementAt(counter));
								myrel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#FF1744"));
								counter++;
								PlayError();
								if (counter == MaxQuestion)
								{
									if (SplashScreen.Lang == "Fa")
									{
										btnCheck.Text = "مرحله بعدی";
									}
									else {
										btnCheck.Text = "Next Step";
									}
									Action = "Next Step";
								}
								// The bar also advances on wrong answers, so it counts questions
								// answered, not correct ones.
								pBar.Progress = pBar.Progress + ProgressSeek;
							}
						}
					}
					else if (Action == "Next Step")
					{
						// Saved progress is a percentage. With 7 questions and 5 right, 5 * 1428 /
						// 100 gives 71. A perfect score is written as "100" directly, because 7 *
						// 1428 / 100 would give only 99.
						if (RightAnswers == MaxQuestion)
						{
							cllesson.UpdateDBLessonProgress("100");
						}
						else
						{
							cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
						}
						// Returns to the lesson list with the same level and selection extras, and
						// Finish removes this activity from the back stack.
						var intent = new Intent(this, typeof(CourseListLesson));
						intent.PutExtra("Level", mainlevel);
						intent.PutExtra("Lvl", level);
						intent.PutExtra("Selection", Selection);

						StartActivity(intent);
						Finish();
					}
				}
			};

			// Each word button appends its text and a space while the word count is below
			// maxLimit; the sixteen handlers differ only in the button they read.
			btn5.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn5.Text + " ";
				}
			};

			btn1.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn1.Text + " ";
				}
			};

			btn2.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn2.Text + " ";
				}
			};

			btn3.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn3.Text + " ";
				}
			};

			btn4.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn4.Text + " ";
				}
			};

			btn6.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn6.Text + " ";
				}
			};

			btn7.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn7.Text + " ";
				}
			};

			btn8.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn8.Text + " ";
				}
			};

			btn9.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn9.Text + " ";
				}
			};
			btn10.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn10.Text + " ";
				}
			};

			btn11.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn11.Text + " ";
				}
			};
			btn12.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn12.Text + " ";
				}
			};

			btn13.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn13.Text + " ";
				}
			};

			btn14.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn14.Text + " ";
				}
			};
			btn15.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn15.Text + " ";
				}
			};

			btn16.Click += delegate
			{
				if (txtSen.Text.Split(' ').Length < maxLimit)
				{
					txtSen.Text += btn16.Text + " ";
				}
			};

			btnBack.Click += delegate
			{
				DoBackSpace();
			};
		}
		/// <summary>
		/// Clears the input and shows the meaning for index, but reads the answer through
		/// randomnumbersQ at counter; callers pass that same value, so both refer to one question.
		/// </summary>
		public  void LoadQuestions(int index)
		{
			txtSen.Text = "";
			answer = "";
			txtGramer.Text = StringList(index);
			var h = StringAnswers(randomnumbersQ.ElementAt(counter)).Split(' ');
			if(codeID == "SP")
			{
				LoadButtons(8);
				maxLimit = h.Count() + 1;
			}
			else if(codeID == "CC")
			{
				LoadButtons(12);
				maxLimit = 12;
			}
			else if (codeID == "LS")
			{
				LoadButtons(16);
				maxLimit = 16;
			}
		}

		/// <summary>
		/// Returns a value from 0 to max - 1 using the shared rr.
		/// </summary>
		public int RandNumber(int max)
		{
			return rr.Next(max);
		}
		// Pick a unique random number formula
		public  void FillRandomList(int max)
		{
			// Rejection sampling builds a permutation of 0..max-1, redrawing until an unused value
			// comes up; max 0 gives an empty list.
			rr = new Random();
			int a = 0;
			randomnumbersQ = new List<int>();
			for (int i = 0; i < max; i++)
			{

				do
				{
					a = RandNumber(max);
				} while (randomnumbersQ.Contains(a));
				randomnumbersQ.Add(a);
			}
		}

		/// <summary>
		/// Same scheme as FillRandomList, used to shuffle the button slots.
		/// </summary>
		public void FillRandomListA(int max)
		{
			rr = new Random();
			int a = 0;
			randomnumbersA = new List<int>();
			for (int i = 0; i < max; i++)
			{

				do
				{
					a = RandNumber(max);
				} while (randomnumbersA.Contains(a));
				randomnumbersA.Add(a);
			}
		}

		/// <summary>
		/// Same scheme, used to shuffle the distractor words gathered in wordsF.
		/// </summary>
		public void FillRandomListF(int max)
		{
			rr = new Random();
			int a = 0;
			randomnumbersF = new List<int>();
			for (int i = 0; i < max; i++)
			{

				do
				{
					a = RandNumber(max);
				} while (randomnumbersF.Contains(a));
				randomnumbersF.Add(a);
			}
		}



		// Picking a unique string values
		public  void LoadButtons(int code)
		{
			
			words = new List<string>();
			wordsF = new List<string>();
			img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));
			FillRandomListA(code);

			var a = StringAnswers(randomnumbersQ.ElementAt(counter)).Replace(".", "").Split(' ');
			for (int b = 0; b < a.Count(); b++)
			{
				words.Add(a[b]);
			}
			FillWordsF(words);

			// Distractors are taken in the shuffled order from randomnumbersF, starting at its
			// first entry.
			for (int c = a.Count(); c < code; c++)
			{
				words.Add(wordsF.ElementAt(randomnumbersF.ElementAt(c - a.Count())));
			}

			btn1.Text = words.ElementAt(randomnumbersA.ElementAt(0));
			btn2.Text = words.ElementAt(randomnumbersA.ElementAt(1));
			btn3.Text = words.ElementAt(randomnumbersA.ElementAt(2));
			btn4.Text = words.ElementAt(randomnumbersA.ElementAt(3));
			btn5.Text = words.ElementAt(randomnumbersA.ElementAt(4));
			btn6.Text = words.ElementAt(randomnumbersA.ElementAt(5));
			btn7.Text = words.ElementAt(randomnumbersA.ElementAt(6));
			btn8.Text = words.ElementAt(randomnumbersA.ElementAt(7));


			// Buttons 9 to 16 are set only for the larger codes; in SP their rows are hidden.
			if (code == 12)
			{
				btn9.Text = words.ElementAt(randomnumbersA.ElementAt(8));
				btn10.Text = words.ElementAt(randomnumbersA.ElementAt(9));
				btn11.Text = words.ElementAt(randomnumbersA.ElementAt(10));
				btn12.Text = words.ElementAt(randomnumbersA.ElementAt(11));
			}
			else if (code == 16)
			{
				btn9.Text = words.ElementAt(randomnumbersA.ElementAt(8));
				btn10.Text = words.ElementAt(randomnumbersA.ElementAt(9));
				btn11.Text = words.ElementAt(randomnumbersA.ElementAt(10));
				btn12.Text = words.ElementAt(randomnumbersA.ElementAt(11));
				btn13.Text = words.ElementAt(randomnumbersA.ElementAt(12));
				btn14.Text = words.ElementAt(randomnumbersA.ElementAt(13));
				btn15.Text = words.ElementAt(randomnumbersA.ElementAt(14));
				btn16.Text = words.ElementAt(randomnumbersA.ElementAt(15));
			}
			
		}

		/// <summary>
		/// DBImage, DBSentenceMean and DBSentence are read at the same index, so they are parallel
		/// lists per question.
		/// </summary>
		public string SetImage(int index)
		{
			return cllesson.DBImage.ElementAt(index);
		}

		public string StringList(int index)
		{
			return cllesson.DBSentenceMean.ElementAt(index);
		}

		public string StringAnswers(int index)
		{
			return cllesson.DBSentence.ElementAt(index);
		}

		/// <summary>
		/// Removes the last word. "a b c " splits into four parts with a trailing empty one, count
		/// becomes 2, and "a b " is kept. Empty text gives count -1, and the result is "".
		/// </summary>
		public void DoBackSpace()
		{
			var h = txtSen.Text;
			int count = h.Split(' ').Length;
			string[] words = new string[count];
			words = h.Split(' ');
			string result = "";
			count--;
			count--;
			for (int i = 0; i < count; i++)
			{
				result = result + words[i] + " ";
			}
			txtSen.Text = result;

		}
		
		/// <summary>
		/// Takes the first DBLessonList entry as a '/'-separated word pool and keeps the words that
		/// match no answer word, ignoring case. Duplicates in the pool are kept. It relies on
		/// LoadButtons having reset wordsF, then shuffles the kept words.
		/// </summary>
		public void FillWordsF(List<string> words)
		{
			var h = cllesson.DBLessonList.ElementAt(0).Split('/');
			int count = 0;
			bool add = true;
			for (int i = 0; i < h.Count(); i++)  {
				add = true;
				for (int a = 0; a < words.Count(); a++)   {
					if (h[i].ToLower() == words.ElementAt(a).ToLower())  {
						add = false;
						break;
					}
				}
							
				if (add)
				{
					wordsF.Add(h[i]);
					count++;
				}
				
			}
			FillRandomListF(count);
		}

		/// <summary>
		/// Plays only when SplashScreen.Sound is "True"; each sound resets the current player and
		/// replaces it with a new one.
		/// </summary>
		public void PlaySuccess()
		{
			if (SplashScreen.Sound == "True")
			{
				player2.Reset();
				player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
				player2.Start();
			}
		}

		public void PlayError()
		{
			if (SplashScreen.Sound == "True")
			{
				player2.Reset();
				player2 = MediaPlayer.Create(this, Resource.Raw.error);
				player2.Start();
			}
		}

		public void OnCompletion(MediaPlayer mp)
		{
			mp.Reset();
			mp.Stop();
			mp.Release();
		}
		/// <summary>
		/// Opens the lesson list with the same extras and releases the player before the default
		/// back handling.
		/// </summary>
		public override void OnBackPressed()
		{
			var intent = new Intent(this, typeof(CourseListLesson));
			intent.PutExtra("Lvl", level);
			intent.PutExtra("Level", mainlevel);
			intent.PutExtra("Selection", Selection);
			StartActivity(intent);
			if(player2 != null)
				   player2.Release();
			base.OnBackPressed();
		}


		protected override void OnDestroy()
		{
			base.OnDestroy();
			base.Dispose();
			System.GC.Collect();
		}
	}
}
