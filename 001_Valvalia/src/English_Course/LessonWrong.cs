/*
 * Runs a four-option grammar exercise: each lesson sentence is shown with one part, or two,
 * replaced by text from the lesson data, and the learner must pick the replaced text. OnCreate
 * reads the lesson keys from the intent, builds a ClassLoadLesson, shuffles the sentence order
 * into randomnumbersQ and loads the first question. The check button then cycles through the
 * grade, next and finish states held in Action. The counter field indexes the shuffled order and
 * is shared by the button handler, the question loaders and the option fillers, so it must be
 * advanced only after a question has been graded. Finishing writes a score through
 * UpdateDBLessonProgress and reopens the lesson list.
 */
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace English_Course
{
    [Activity(Label = "تمرین گرامر", Theme = "@android:style/Theme.Holo.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LessonWrong : Activity, MediaPlayer.IOnCompletionListener
    {
        MediaPlayer player2;
        Button btnCheck;
        RadioGroup radioGroup1;
        TextView txtGramer;
        ImageView img;
        ProgressBar pBar;
        RadioButton radio1, radio2, radio3, radio4;
        TextView txtCounter;
        ClassLoadLesson cllesson;
        LinearLayout rel1, rel2, rel3, rel4 , lin1 , lin2;
        /// <summary>
        /// Text of the option the learner picked. Empty means nothing is picked, and the grade step
        /// ignores button presses then. LoadQuestions clears it for each new question.
        /// </summary>
        string answer = "";
        string[][] dbl1;
        /// <summary>
        /// Share of the 10000-step progress bar that one question is worth.
        /// </summary>
        int ProgressSeek;
        int ProgressRight;
        /// <summary>
        /// State of the check button, compared with three StringTable entries: 3908 grades the
        /// answer, 3836 loads the next question and 3862 saves the score and leaves.
        /// </summary>
        string Action;
        string codeID;
        string level;
        string mainlevel;
        /// <summary>
        /// Number of questions actually asked, which can be fewer than the sentence count.
        /// Selection is passed back unchanged when returning to the list.
        /// </summary>
        int MaxQuestion, Selection;
        /// <summary>
        /// Counts graded questions for the counter label and the finish test. counter is the
        /// position in randomnumbersQ and also steps over skipped sentences, so the two can differ.
        /// </summary>
        int topcounter;
        Speaker sp;
        bool IsTTSsupport;
        OnCheckedChangeListener kk;
        int RightAnswers;
        int counter;
        Random rr;
        /// <summary>
        /// Shuffled order of sentence indices. randomnumbersA is a scratch permutation that is
        /// rebuilt on every option fill.
        /// </summary>
        List<int> randomnumbersQ;
        List<int> randomnumbersA;
        /// <summary>
        /// Final character cut off by RemoveLastChar; ActionQuestion1 appends it back after
        /// swapping words.
        /// </summary>
        string lastchar;
        /// <summary>
        /// Words of the displayed sentence for two-part questions; GetAllCombinations reads it.
        /// </summary>
        string[] wordsList2;
        List<string> Combinations;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.lesson_wrong);

            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            radioGroup1 = FindViewById<RadioGroup>(Resource.Id.radioGroup1);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
            img = FindViewById<ImageView>(Resource.Id.imageView1);

            txtCounter = FindViewById<TextView>(Resource.Id.txtCounter);
            rel1 = FindViewById<LinearLayout>(Resource.Id.rel1);
            rel2 = FindViewById<LinearLayout>(Resource.Id.rel2);
            rel3 = FindViewById<LinearLayout>(Resource.Id.rel3);
            rel4 = FindViewById<LinearLayout>(Resource.Id.rel4);
            lin1 = FindViewById<LinearLayout>(Resource.Id.linLoadQuestion1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.linLoadQuestion2);

            radio1 = FindViewById<RadioButton>(Resource.Id.radio1);
            radio2 = FindViewById<RadioButton>(Resource.Id.radio2);
            radio3 = FindViewById<RadioButton>(Resource.Id.radio3);
            radio4 = FindViewById<RadioButton>(Resource.Id.radio4);

            // The same keys are written back when CourseListLesson is reopened, so the list
            // returns to the same level and selection.
            codeID = (string)Intent.Extras.Get(StringTable.Get(12906));
            level = (string)Intent.Extras.Get(StringTable.Get(2660));
            mainlevel = (string)Intent.Extras.Get(StringTable.Get(12918));
            Selection = (int)Intent.Extras.Get(StringTable.Get(2552));
            cllesson = new ClassLoadLesson(level, codeID);
            MaxQuestion = cllesson.SentenceCount;
            // ActionQuestion1 skips sentences whose answer entry equals StringTable entry 10782,
            // so they are taken off the count that the progress bar and the finish test use.
            if (codeID == StringTable.Get(18998))
            {
                for (int q = 0; q < cllesson.SentenceCount; q++)
                {
                    if (StringAnswers(q) == StringTable.Get(10782))
                        MaxQuestion--;
                }
            }

            ScrollView s1 = FindViewById<ScrollView>(Resource.Id.scrView1);
            if (SplashScreen.MyTheme == StringTable.Get(576))
                s1.SetBackgroundResource(Resource.Drawable.background_stack_wood);
            else if (SplashScreen.MyTheme == StringTable.Get(3878))
                s1.SetBackgroundResource(Resource.Drawable.background_wood);
            if (SplashScreen.Lang != StringTable.Get(762))
            {
                btnCheck.Text = StringTable.Get(3908);
            }
            else
            {
                btnCheck.Typeface = SplashScreen.font;
            }
            Action = StringTable.Get(3908);

            // Progress runs in 10000 steps. With integer division, 7 questions give 10000/7 = 1428
            // per question, so a full run reaches 9996. MaxQuestion must be at least 1 here.
            pBar.Max = 10000;
            pBar.Progress = 0;
            ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
            // The shuffle must exist before LoadQuestions, because the loaders index
            // randomnumbersQ by counter.
            FillRandomList(cllesson.SentenceCount);
            LoadQuestions();
            txtCounter.Text = (topcounter + 1).ToString() + StringTable.Get(8010) + MaxQuestion.ToString();

            // If the Speaker constructor throws, IsTTSsupport stays false and the speak button
            // shows a toast instead of speaking.
            try
            {
                sp = new Speaker();
                IsTTSsupport = true;
            }
            catch
            {
                IsTTSsupport = false;
            }

            ImageButton speak = FindViewById<ImageButton>(Resource.Id.imageButton1);
            speak.Click += delegate
            {
                if (IsTTSsupport)
                {
                    if (!string.IsNullOrEmpty(txtGramer.Text))
                        sp.Speak(txtGramer.Text);
                }
                else
                {
                    if (SplashScreen.Lang == StringTable.Get(762))
                        Toast.MakeText(this, StringTable.Get(19468), ToastLength.Long).Show();
                    else
                        Toast.MakeText(this, StringTable.Get(19554), ToastLength.Long).Show();
                }
            };

            // The image is two thirds of linWidth, and each option box is linWidth/7*3 with the
            // division done first. For linWidth 1080 that is 720 and 154*3 = 462.
            img.LayoutParameters.Width = SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;
            rel1.LayoutParameters.Width = SplashScreen.linWidth / 7 * 3;
            rel2.LayoutParameters.Width = SplashScreen.linWidth / 7 * 3;
            rel3.LayoutParameters.Width = SplashScreen.linWidth / 7 * 3;
            rel4.LayoutParameters.Width = SplashScreen.linWidth / 7 * 3;

            // Each handler sets the checked state of all four radios itself and stores the chosen
            // text in answer.
            radio1.Click += Radio1_Click;
            radio2.Click += Radio2_Click;
            radio3.Click += Radio3_Click;
            radio4.Click += Radio4_Click;

            btnCheck.Click += delegate
            {
                // Next state: the backgrounds are reset and the next question is loaded. counter
                // was already advanced during grading, so LoadQuestions picks the following
                // sentence.
                if (Action == StringTable.Get(3836))
                {
                    // The label is set for one language, then overwritten with another entry
                    // unless SplashScreen.Lang matches 762.
                    btnCheck.Text = StringTable.Get(12940);
                    if (SplashScreen.Lang != StringTable.Get(762))
                    {
                        btnCheck.Text = StringTable.Get(3908);
                    }
                    Action = StringTable.Get(3908);
                    rel1.SetBackgroundResource(Resource.Drawable.options_back);
                    rel2.SetBackgroundResource(Resource.Drawable.options_back);
                    rel3.SetBackgroundResource(Resource.Drawable.options_back);
                    rel4.SetBackgroundResource(Resource.Drawable.options_back);

                    LoadQuestions();
                    txtCounter.Text = (topcounter + 1).ToString() + StringTable.Get(8010) + MaxQuestion.ToString();
                }
                else if (Action == StringTable.Get(3908))
                {
                    if (answer != string.Empty)
                    {
                        // The bar advances on every graded answer, right or wrong, so it shows
                        // position in the lesson, not the score.
                        ProgressRight += ProgressSeek;
                        pBar.Progress += ProgressSeek;

                        // The answer is right when the picked text equals the replacement string
                        // for the current sentence. The sentence is then shown in its unchanged
                        // form.
                        if (answer == StringReplace(randomnumbersQ.ElementAt(counter)))
                        {
                            txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                            counter++;
                            topcounter++;
                            RightAnswers++;
                            btnCheck.Text = StringTable.Get(3922);
                            if (SplashScreen.Lang != StringTable.Get(762))
                            {
                                btnCheck.Text = StringTable.Get(3836);
                            }
                            Action = StringTable.Get(3836);
                            PlaySuccess();

                            // Options are matched by text, so every option whose text equals the
                            // picked one gets the correct-answer background.
                            if (radio1.Text == answer)
                                rel1.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio2.Text == answer)
                                rel2.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio3.Text == answer)
                                rel3.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio4.Text == answer)
                                rel4.SetBackgroundResource(Resource.Drawable.options_back3);
                        }
                        else
                        {
                            // counter still points at the current sentence here, which is why it
                            // is advanced only after the wrong and right options are highlighted.
                            txtGramer.Text = StringFull(randomnumbersQ.ElementAt(counter));
                            PlayError();

                            if (radio1.Text == answer)
                                rel1.SetBackgroundResource(Resource.Drawable.options_back4);
                            if (radio2.Text == answer)
                                rel2.SetBackgroundResource(Resource.Drawable.options_back4);
                            if (radio3.Text == answer)
                                rel3.SetBackgroundResource(Resource.Drawable.options_back4);
                            if (radio4.Text == answer)
                                rel4.SetBackgroundResource(Resource.Drawable.options_back4);

                            if (radio1.Text == StringReplace(randomnumbersQ.ElementAt(counter)))
                                rel1.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio2.Text == StringReplace(randomnumbersQ.ElementAt(counter)))
                                rel2.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio3.Text == StringReplace(randomnumbersQ.ElementAt(counter)))
                                rel3.SetBackgroundResource(Resource.Drawable.options_back3);
                            if (radio4.Text == StringReplace(randomnumbersQ.ElementAt(counter)))
                                rel4.SetBackgroundResource(Resource.Drawable.options_back3);

                            counter++;
                            topcounter++;
                            btnCheck.Text = StringTable.Get(3922);
                            if (SplashScreen.Lang != StringTable.Get(762))
                            {
                                btnCheck.Text = StringTable.Get(3836);
                            }
                            Action = StringTable.Get(3836);
                        }

                        // After the last graded question, the button switches to the finish state
                        // instead of next.
                        if (topcounter == MaxQuestion)
                        {
                            btnCheck.Text = StringTable.Get(4428);
                            if (SplashScreen.Lang != StringTable.Get(762))
                            {
                                btnCheck.Text = StringTable.Get(3862);
                            }
                            Action = StringTable.Get(3862);
                        }
                    }
                }
                else if (Action == StringTable.Get(3862))
                {
                    // A full score stores StringTable entry 12966. Otherwise it stores
                    // RightAnswers*ProgressSeek/100: 5 right out of 7 gives 5*1428/100 = 71.
                    if (RightAnswers == MaxQuestion)
                    {
                        cllesson.UpdateDBLessonProgress(StringTable.Get(12966));
                    }
                    else
                    {
                        int tmpnum = RightAnswers * ProgressSeek / 100;
                        cllesson.UpdateDBLessonProgress(tmpnum.ToString());
                    }
                    // The lesson list is reopened with the same extras and this activity is
                    // finished, so back does not return to the exercise.
                    Intent i2 = new Intent(this, typeof(CourseListLesson));
                    i2.PutExtra(StringTable.Get(2660), mainlevel);
                    i2.PutExtra(StringTable.Get(2536), level);
                    i2.PutExtra(StringTable.Get(2552), Selection);
                    StartActivity(i2);
                    Finish();
                }
            };

            // Created up front so that PlaySuccess and PlayError can release the previous player
            // before the first sound.
            player2 = new MediaPlayer();
        }

        /// <summary>
        /// Each of the four handlers gives its own box the selected background (options_back2),
        /// resets the other three boxes, checks only its own radio and copies its text into answer.
        /// </summary>
        void Radio1_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.options_back2);
            rel2.SetBackgroundResource(Resource.Drawable.options_back);
            rel3.SetBackgroundResource(Resource.Drawable.options_back);
            rel4.SetBackgroundResource(Resource.Drawable.options_back);
            radio1.Checked = true;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
            answer = radio1.Text;
        }

        void Radio2_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.options_back);
            rel2.SetBackgroundResource(Resource.Drawable.options_back2);
            rel3.SetBackgroundResource(Resource.Drawable.options_back);
            rel4.SetBackgroundResource(Resource.Drawable.options_back);
            radio1.Checked = false;
            radio2.Checked = true;
            radio3.Checked = false;
            radio4.Checked = false;
            answer = radio2.Text;
        }

        void Radio3_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.options_back);
            rel2.SetBackgroundResource(Resource.Drawable.options_back);
            rel3.SetBackgroundResource(Resource.Drawable.options_back2);
            rel4.SetBackgroundResource(Resource.Drawable.options_back);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = true;
            radio4.Checked = false;
            answer = radio3.Text;
        }

        void Radio4_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.options_back);
            rel2.SetBackgroundResource(Resource.Drawable.options_back);
            rel3.SetBackgroundResource(Resource.Drawable.options_back);
            rel4.SetBackgroundResource(Resource.Drawable.options_back2);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = true;
            answer = radio4.Text;
        }

        /// <summary>
        /// Clearing answer stops a pick from the previous question being graded against the new
        /// one. Only two codeID values load anything; any other codeID leaves the screen unchanged.
        /// </summary>
        public void LoadQuestions()
        {
            answer = "";

            if (codeID == StringTable.Get(18998))
            {
                ActionQuestion1();
            }
            if (codeID == StringTable.Get(19014))
            {
                ActionQuestion2();
            }
        }

        public int RandNumber(int max)
        {
            // rr is created by FillRandomList or FillRandomListA, so one of them must run first.
            return rr.Next(max);
        }

        /// <summary>
        /// Draws random values and keeps only unseen ones until every index from 0 to max-1 appears
        /// once, giving a permutation; for max 3 it might give 2,0,1. A max of 0 gives an empty
        /// list.
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new Random();
            randomnumbersQ = new List<int>();
            int r = 0;
            for (int i = 0; i < max; )
            {
                r = RandNumber(max);
                if (!randomnumbersQ.Contains(r))
                {
                    randomnumbersQ.Add(r);
                    i++;
                }
            }
        }

        /// <summary>
        /// Same draw as FillRandomList, but into randomnumbersA. Each call replaces the list, so
        /// callers must read it before the next call.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            randomnumbersA = new List<int>();
            int r = 0;
            for (int i = 0; i < max; )
            {
                r = RandNumber(max);
                if (!randomnumbersA.Contains(r))
                {
                    randomnumbersA.Add(r);
                    i++;
                }
            }
        }

        public void ActionQuestion1()
        {
            // Skipped sentences are stepped over by advancing counter and loading again. These are
            // the same sentences that OnCreate took off MaxQuestion.
            if (StringAnswers(randomnumbersQ.ElementAt(counter)) == StringTable.Get(10782))
            {
                counter++;
                ActionQuestion1();
                return;
            }

            string sflag = StringFull(randomnumbersQ.ElementAt(counter));
            string sreplace;
            string sanswer;
            string repFull;

            // The final character is cut off into lastchar and a delimiter is appended. A last
            // word then has delimiters on both sides, and the replace below swaps only whole
            // delimited words, every place they occur.
            sflag = RemoveLastChar(sflag, 1);
            sflag += StringTable.Get(1970);
            sanswer = StringAnswers(randomnumbersQ.ElementAt(counter));
            sreplace = StringReplace(randomnumbersQ.ElementAt(counter));
            repFull = sflag.Replace(StringTable.Get(1970) + sanswer + StringTable.Get(1970), StringTable.Get(1970) + sreplace + StringTable.Get(1970));
            // Puts the cut-off final character back after the swap.
            repFull += lastchar;

            txtGramer.Text = repFull;

            // The image name comes from DBImage at the same sentence index.
            img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));

            FillRadioButtons();
        }

        public void ActionQuestion2()
        {
            string[] strAnswers = new string[2];
            string[] strReplace = new string[2];
            string strFull = StringFull(randomnumbersQ.ElementAt(counter));

            string sanswer = StringAnswers(randomnumbersQ.ElementAt(counter));
            string sreplace = StringReplace(randomnumbersQ.ElementAt(counter));

            // Both entries hold two parts separated by '-', and Split needs at least two parts in
            // each. The arrays created above are replaced by the Split results.
            strAnswers = sanswer.Split('-');
            strReplace = sreplace.Split('-');

            // Unlike ActionQuestion1, no trailing delimiter is added, so a part is swapped only
            // where a delimiter follows it in the sentence.
            string repFull = strFull.Replace(StringTable.Get(1970) + strAnswers[0] + StringTable.Get(1970), StringTable.Get(1970) + strReplace[0] + StringTable.Get(1970));
            repFull = repFull.Replace(StringTable.Get(1970) + strAnswers[1] + StringTable.Get(1970), StringTable.Get(1970) + strReplace[1] + StringTable.Get(1970));

            txtGramer.Text = repFull;

            img.SetImageDrawable(cllesson.SetImageName(SetImage(randomnumbersQ.ElementAt(counter))));

            FillRadioButtons2(randomnumbersQ.ElementAt(counter));

        }

        /// <summary>
        /// lastchar always takes the single final character, whatever num is. An empty or null
        /// input returns empty and leaves lastchar unchanged.
        /// </summary>
        public string RemoveLastChar(string s, int num)
        {
            if (String.IsNullOrEmpty(s))
                return String.Empty;
            int n = s.Length - num;

            lastchar = s[s.Length - 1].ToString();
            return s.Remove(n);
        }

        public string StringFull(int index)
        {
            // The leading delimiter lets the first word of the sentence match a delimited search.
            return StringTable.Get(1970) + cllesson.DBSentence.ElementAt(index);
        }

        public string StringAnswers(int index)
        {
            // Entry 0 of DBLessonList is a '/'-separated list, aligned by sentence index. It is
            // split again on every call.
            return cllesson.DBLessonList.ElementAt(0).Split('/')[index];
        }

        public string StringReplace(int index)
        {
            // Entry 1 is the matching '/'-separated list of replacement texts.
            return cllesson.DBLessonList.ElementAt(1).Split('/')[index];
        }

        /// <summary>
        /// Builds four options from the words of the displayed sentence, which by now contains the
        /// replacement word.
        /// </summary>
        public void FillRadioButtons()
        {
            string strAnswer = StringReplace(randomnumbersQ.ElementAt(counter));

            string[] separators = { StringTable.Get(8044), StringTable.Get(8092), StringTable.Get(1970), StringTable.Get(10816), StringTable.Get(1964) };
            string[] splt = txtGramer.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            string[] splttmp = new string[splt.Count()];
            string[] spl = new string[4];
            // With exactly four words, all of them are used. With fewer than four, the first three
            // words and a fixed filler (entry 19454) are used, so at least three words are
            // required.
            if (splt.Count() == 4)
            {
                spl[0] = splt[0];
                spl[1] = splt[1];
                spl[2] = splt[2];
                spl[3] = splt[3];
            }
            else if (splt.Count() < 4)
            {
                spl[0] = splt[0];
                spl[1] = splt[1];
                spl[2] = splt[2];
                spl[3] = StringTable.Get(19454);
            }
            else
            {
                // With more words, the answer takes slot 0 and the first three other shuffled
                // words fill the rest. For words A,B,X,C,D with answer X, a shuffle of C,X,A,D,B
                // gives X,C,A,D. A repeated non-answer word can fill two slots.
                int j = 0;
                FillRandomListA(splt.Count());
                for (int m = 0; m < splt.Count(); m++)
                {
                    splttmp[m] = splt[randomnumbersA.ElementAt(m)];
                }

                spl[0] = strAnswer;
                for (int m = 0; m < splttmp.Count(); m++)
                {
                    if (splttmp[m] != strAnswer)
                    {
                        j++;
                        spl[j] = splttmp[m];
                        if (j == 3)
                            break;
                    }
                }
            }

            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;

            // Shuffles the four slots onto the radios, so the answer is not always first.
            FillRandomListA(4);
            radio1.Text = spl[randomnumbersA.ElementAt(0)];
            radio2.Text = spl[randomnumbersA.ElementAt(1)];
            radio3.Text = spl[randomnumbersA.ElementAt(2)];
            radio4.Text = spl[randomnumbersA.ElementAt(3)];
        }

        public void FillRadioButtons2(int index)
        {
            // Options are pairs of sentence words drawn from Combinations, with the replacement
            // text as the correct one.
            string strAnswer = StringReplace(randomnumbersQ.ElementAt(counter));

            string[] separators = { StringTable.Get(8044), StringTable.Get(8092), StringTable.Get(1970), StringTable.Get(10816), StringTable.Get(1964) };
            wordsList2 = txtGramer.Text.Split(separators, StringSplitOptions.RemoveEmptyEntries);

            string[] strs = new string[4];

            GetAllCombinations();

            int k = 0;
            // With n words, n distinct words give n(n-1) pairs, and 4n-4 indices fit inside that
            // whenever n is 4 or more: 4 words give 12 and 12, 5 words give 20 and 16. With fewer
            // words the slots stay null.
            if (wordsList2.Count() >= 4)
            {
                FillRandomListA(wordsList2.Count() * 4 - 4);

                strs[0] = strAnswer;
                // Only the first n shuffled pairs are tried, skipping any equal to the answer,
                // until three distractors are found.
                for (int i = 0; i < wordsList2.Count(); i++)
                {
                    if (Combinations.ElementAt(randomnumbersA.ElementAt(i)) != strAnswer)
                    {
                        k++;
                        strs[k] = Combinations.ElementAt(randomnumbersA.ElementAt(i));
                        if (k == 3)
                        {
                            break;
                        }
                    }
                }
            }

            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;

            FillRandomListA(4);
            radio1.Text = strs[randomnumbersA.ElementAt(0)];
            radio2.Text = strs[randomnumbersA.ElementAt(1)];
            radio3.Text = strs[randomnumbersA.ElementAt(2)];
            radio4.Text = strs[randomnumbersA.ElementAt(3)];
        }

        /// <summary>
        /// Builds every ordered pair of words whose texts differ, joined by entry 10782. Four
        /// distinct words give 4*3 = 12 pairs; equal words make no pair.
        /// </summary>
        public void GetAllCombinations()
        {
            Combinations = new List<string>();
            for (int i = 0; i < wordsList2.Count(); i++)
            {
                for (int j = 0; j < wordsList2.Count(); j++)
                {
                    if (wordsList2[i] == wordsList2[j])
                        continue;

                    Combinations.Add(wordsList2[i] + StringTable.Get(10782) + wordsList2[j]);
                }
            }
        }

        public void PlaySuccess()
        {
            // Sound plays only when SplashScreen.Sound matches entry 3786. The old player is
            // released before a new one is created, so only one is held at a time.
            if (SplashScreen.Sound == StringTable.Get(3786))
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
        }

        public void PlayError()
        {
            if (SplashScreen.Sound == StringTable.Get(3786))
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
        }

        /// <summary>
        /// Resets, stops and releases the player passed in once playback ends.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            mp.Reset();
            mp.Stop();
            mp.Release();
        }

        /// <summary>
        /// Returns the image name stored for the sentence; cllesson.SetImageName turns it into the
        /// drawable.
        /// </summary>
        public string SetImage(int index)
        {
            return cllesson.DBImage.ElementAt(index);
        }

        public override void OnBackPressed()
        {
            // The base call finishes the activity. The player is released and the lesson list is
            // opened with the same extras as the finish path.
            base.OnBackPressed();
            if (player2 != null)
                player2.Release();
            Intent intent = new Intent(this, typeof(CourseListLesson));
            intent.PutExtra(StringTable.Get(2660), mainlevel);
            intent.PutExtra(StringTable.Get(2536), level);
            intent.PutExtra(StringTable.Get(2552), Selection);
            StartActivity(intent);
        }

        protected override void OnDestroy()
        {
            // After teardown, the managed peer is disposed and a garbage collection is forced.
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
    }
}
