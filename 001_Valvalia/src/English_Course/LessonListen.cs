/*
 * Runs a listening quiz over one lesson. It loads the lesson's sentences and image names through
 * ClassLoadLesson and shuffles the question order into randomnumbersQ. For each question it plays
 * that sentence's mp3, and the learner picks one of four choices. Code 18506 shows text choices
 * beside a picture; codes 18488 and 18524 show picture-plus-sentence slots. The check button is a
 * small state machine held in Action. Check scores the pick and paints the right and wrong slots,
 * next loads the following question, and finish stores lesson progress and returns to
 * CourseListLesson. LoadQuestions must only run while counter is below MaxQuestion, because every
 * step indexes randomnumbersQ at counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Media;
using English_Course;
using Android.Graphics;
using Android.Net;
using Java.IO;
using Android.Content.Res;
namespace English_Course
{
	/// <summary>
	/// The screen is fixed to portrait and uses a Holo theme without an action bar.
	/// </summary>
	[global::Android.App.ActivityAttribute (Label = "تمرین گوش دادن", Theme="@android:style/Theme.Holo.NoActionBar", ScreenOrientation=global::Android.Content.PM.ScreenOrientation.Portrait)]
	public class LessonListen : Activity ,MediaPlayer.IOnCompletionListener
	{
        /// <summary>
        /// player1 plays the question audio and is rebuilt on every PlayTrack. player2 plays the
        /// success or error feedback and is rebuilt in PlaySuccess and PlayError.
        /// </summary>
        MediaPlayer player1,player2;
        TextView txtGramer;
        ProgressBar pBar;
        Button btnCheck;
        /// <summary>
        /// radio1 to radio4 are the sentence labels of the four picture slots. radioM1 to radioM4
        /// are the text choices of the 18506 layout. radio holds whichever text choice was last
        /// read from radioGroup1.
        /// </summary>
        RadioButton radio1, radio2, radio3, radio4, radioM1, radioM2,radioM3,radioM4, radio;
        ImageButton image1, image2, image3, image4;
        /// <summary>
        /// rel1 to rel4 are the backgrounds of the four picture slots, swapped between normal,
        /// pressed, true and false drawables.
        /// </summary>
        RelativeLayout rel1, rel2, rel3, rel4;
        LinearLayout linEasy;
        LinearLayout linMedium;
        LinearLayout lin1;
        LinearLayout lin2;
        ImageView img;
        RadioGroup radioGroup1;
        TextView txtCounter;
        /// <summary>
        /// Holds the text of the chosen choice in the 18506 layout. It is reset to an empty string
        /// in LoadQuestions, and the empty string means nothing has been picked yet.
        /// </summary>
        string answer;
        /// <summary>
        /// Holds the 1-based slot picked in the picture layouts, or 0 for none. It is compared with
        /// the value returned by RightAnswer.
        /// </summary>
        int HoldClicked;
        ClassLoadLesson cllesson;
        string[][] dbl1;
        /// <summary>
        /// Holds the share of the 10000-step progress bar that one question is worth, for example
        /// 10000 / 8 = 1250.
        /// </summary>
        int ProgressSeek;
        int ProgressRight;
        /// <summary>
        /// Holds the check button's state. Only the ClassGlobal Fa constants (CheckFa, NextFa,
        /// FinishFa) are stored and compared here, whatever the display language. The En constants
        /// only ever go into the button text.
        /// </summary>
        string Action;
        string codeID;
        string level;
        string mainlevel;
        /// <summary>
        /// MaxQuestion is the number of sentences in the lesson. Selection is received from the
        /// caller and passed back unchanged to CourseListLesson.
        /// </summary>
        int MaxQuestion, Selection;
        OnCheckedChangeListener kk;
        /// <summary>
        /// Indexes randomnumbersQ to choose the audio track. It is advanced on next, while counter
        /// is advanced on check. Between a check and the following next, counter already points
        /// past the shown question but speechcounter does not, so the replay button still plays the
        /// question on screen.
        /// </summary>
        int speechcounter = 0;
        Speaker sp;
        bool IsTTSsupport = true;
        /// <summary>
        /// Counts correctly answered questions. It is used at finish to decide between full
        /// progress and a partial value.
        /// </summary>
        int RightAnswers = 0;
        /// <summary>
        /// Indexes the current question in randomnumbersQ. It also counts the questions already
        /// checked, so it reaching MaxQuestion switches the button to finish.
        /// </summary>
        int counter = 0;
        Random rr;
        /// <summary>
        /// randomnumbersQ is a shuffled order of all sentence indexes for the questions.
        /// randomnumbersA is a fresh shuffle made for each question to pick wrong choices from.
        /// </summary>
        List<int> randomnumbersQ;
        List<int> randomnumbersA;
        /// <summary>
        /// mysublistsen holds the four sentences shown in the picture slots, and mysublistword
        /// holds their image names at the same positions. mysublistsen2 holds the four text choices
        /// of the 18506 layout.
        /// </summary>
        string[] mysublistsen;
        string[] mysublistword;
        string[] mysublistsen2;
        /// <summary>
        /// Binds the views, reads the lesson identifiers from the intent extras, and loads and
        /// shuffles the sentences. It then sets the theme, language and progress-bar scale, shows
        /// the layout chosen by codeID, loads the first question, and wires the click handlers.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LessonListen);
            radioGroup1 = FindViewById<RadioGroup>(Resource.Id.radioGroup1);
            ImageButton btnSpeaker = FindViewById<ImageButton>(Resource.Id.speaker);
            ImageButton btnListen = FindViewById<ImageButton>(Resource.Id.btnListen);
            btnCheck = FindViewById<Button>(Resource.Id.btnCheck);
            pBar = FindViewById<ProgressBar>(Resource.Id.progressBar1);
            txtGramer = FindViewById<TextView>(Resource.Id.txtGramer);
            radio1 = FindViewById<RadioButton>(Resource.Id.rbtn1);
            radio2 = FindViewById<RadioButton>(Resource.Id.rbtn2);
            radio3 = FindViewById<RadioButton>(Resource.Id.rbtn3);
            radio4 = FindViewById<RadioButton>(Resource.Id.rbtn4);
            radioM1 = FindViewById<RadioButton>(Resource.Id.rbtnm1);
            radioM2 = FindViewById<RadioButton>(Resource.Id.rbtnm2);
            radioM3 = FindViewById<RadioButton>(Resource.Id.rbtnm3);
            radioM4 = FindViewById<RadioButton>(Resource.Id.rbtnm4);
            lin1 = FindViewById<LinearLayout>(Resource.Id.lin1);
            lin2 = FindViewById<LinearLayout>(Resource.Id.lin2);
            image1 = FindViewById<ImageButton>(Resource.Id.imageButtonSpeak);
            image2 = FindViewById<ImageButton>(Resource.Id.imageButtonWord1);
            image3 = FindViewById<ImageButton>(Resource.Id.imageButtonWord2);
            image4 = FindViewById<ImageButton>(Resource.Id.imageButtonWord3);
            img = FindViewById<ImageView>(Resource.Id.imageView1);
            rel1 = FindViewById<RelativeLayout>(Resource.Id.rBackground1);
            rel2 = FindViewById<RelativeLayout>(Resource.Id.rBackground2);
            rel3 = FindViewById<RelativeLayout>(Resource.Id.rBackground3);
            rel4 = FindViewById<RelativeLayout>(Resource.Id.rBackground4);
            linEasy = FindViewById<LinearLayout>(Resource.Id.linEasy);
            linMedium = FindViewById<LinearLayout>(Resource.Id.linMedium);
            #region"Import Levels"

            // Intent.Extras must carry CodeID, LevelName, MainLevel and an int under "Selection".
            // The casts throw if a value is of another type.
            codeID = (string)Intent.Extras.Get(ClassGlobal.CodeID);
            level = (string)Intent.Extras.Get(ClassGlobal.LevelName);
            mainlevel = (string)Intent.Extras.Get(ClassGlobal.MainLevel);
            Selection = (int)Intent.Extras.Get("Selection");
            #endregion

            txtCounter = (TextView)FindViewById(Resource.Id.txtQuestionNo);
            // ClassLoadLesson receives the level and code and supplies SentenceCount, DBSentence
            // and DBImage, which every question step reads.
            cllesson = new ClassLoadLesson(level, codeID);
            MaxQuestion = cllesson.SentenceCount;
            // The question order is shuffled once here, before the first LoadQuestions call,
            // because LoadQuestions indexes randomnumbersQ.
            FillRandomList(cllesson.SentenceCount);
            ScrollView scr = FindViewById<ScrollView>(Resource.Id.scrollView1);
            // The scroll view's background drawable follows the theme chosen on the splash screen.
            // Any other theme value leaves the layout's own background.
            if (SplashScreen.MyTheme == ClassGlobal.FONT2)
            {
                scr.SetBackgroundResource(Resource.Drawable.Grad_Border2);
            }
            else if (SplashScreen.MyTheme == ClassGlobal.FONT1)
            {
                scr.SetBackgroundResource(Resource.Drawable.Grad_Border);
            }
            // For a non-English interface the button gets the Farsi check label. Action is set to
            // CheckFa in either case, since state is always kept in the Fa constants.
            if (SplashScreen.Lang != ClassGlobal.LangEn)
            {
                btnCheck.Text = ClassGlobal.CheckFa;
            }
            Action = ClassGlobal.CheckFa;
            if (SplashScreen.Lang == ClassGlobal.LangEn)
            {
                btnCheck.Typeface = SplashScreen.font;
            }
            // Shows the 1-based question number over the total, for example "1", then
            // ClassGlobal.Separator, then "8" on the first of eight questions.
            txtCounter.Text = (counter + 1).ToString() + ClassGlobal.Separator + MaxQuestion.ToString();
            // If the text-to-speech helper throws while being created, the exception is swallowed
            // and IsTTSsupport is set to false.
            try
            {
                sp = new Speaker();
            }
            catch { IsTTSsupport = false; }
            // The bar runs from 0 to 10000 so that integer per-question steps lose little. With 7
            // questions, ProgressSeek is 1428, and seven checks reach 9996.
            pBar.Max = 10000;
            pBar.Progress = 0;
            ProgressSeek = Convert.ToInt16(10000 / MaxQuestion);
            player1 = new MediaPlayer();
            player2 = new MediaPlayer();
            // Each code shows one of the two layouts. 18488 and 18524 hide the medium layout and
            // the big picture and use the four picture slots. 18506 hides the easy layout and uses
            // the text radio group with the picture.
            if (codeID == "18488")
            {
                linMedium.Visibility = ViewStates.Gone;
                img.Visibility = ViewStates.Gone;
                LoadQuestions();
            }
            if (codeID == "18506")
            {
                linEasy.Visibility = ViewStates.Gone;
                LoadQuestions();
            }
            if (codeID == "18524")
            {
                linMedium.Visibility = ViewStates.Gone;
                img.Visibility = ViewStates.Gone;
                LoadQuestions();
            }
            // The big picture is made square at two thirds of the splash-screen width, for example
            // 480 when linWidth is 720.
            img.LayoutParameters.Width=SplashScreen.linWidth * 10 / 15;
            img.LayoutParameters.Height = SplashScreen.linWidth * 10 / 15;
            // Every picture slot has two handlers, one for its sentence label and one for its
            // image. Both do the same work, so tapping either selects the slot.
            btnCheck.Click += BtnCheck_Click;
            radio1.Click += Radio1_Click;
            radio2.Click += Radio2_Click;
            radio3.Click += Radio3_Click;
            radio4.Click += Radio4_Click;
            image1.Click += Image1_Click;
            image2.Click += Image2_Click;
            image3.Click += Image3_Click;
            image4.Click += Image4_Click;
            radioM1.Click += RadioM1_Click;
            radioM2.Click += RadioM2_Click;
            radioM3.Click += RadioM3_Click;
            radioM4.Click += RadioM4_Click;
            btnSpeaker.Click += Speaker_Click;
            btnListen.Click += Listen_Click;
            radioGroup1.SetOnCheckedChangeListener((RadioGroup.IOnCheckedChangeListener)kk);
            lin1.LayoutParameters.Width = SplashScreen.linWidth;
            lin2.LayoutParameters.Width = SplashScreen.linWidth;
            // Each slot image is square at half the width minus 40, for example 320 when linWidth
            // is 720.
            image1.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
            image1.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
            image2.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
            image2.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
            image3.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
            image3.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
            image4.LayoutParameters.Width = SplashScreen.linWidth / 2 - 40;
            image4.LayoutParameters.Height = SplashScreen.linWidth / 2 - 40;
        }
        /// <summary>
        /// Advances the state machine in Action for the current layout. On next it loads the
        /// following question. On check with a pick it adds a progress step, scores the pick,
        /// paints the slots and moves counter on. On finish it stores progress and returns to the
        /// lesson list. A check with nothing picked does nothing.
        /// </summary>
        private void BtnCheck_Click(object sender, EventArgs e)
        {
            TextView roots1 = FindViewById<TextView>(Resource.Id.txtGramer);
            if (codeID == "18488" || codeID == "18524")
            {
                // On next, the slot backgrounds are reset and speechcounter is advanced to catch
                // up with counter. The next question is loaded before the counter text is updated.
                if (Action == ClassGlobal.NextFa)
                {
                    rel1.SetBackgroundResource(Resource.Drawable.rbtn);
                    rel2.SetBackgroundResource(Resource.Drawable.rbtn);
                    rel3.SetBackgroundResource(Resource.Drawable.rbtn);
                    rel4.SetBackgroundResource(Resource.Drawable.rbtn);
                    speechcounter++;
                    LoadQuestions();
                    txtCounter.Text = (counter + 1).ToString() + ClassGlobal.Separator + MaxQuestion.ToString();
                    btnCheck.Text = ClassGlobal.CheckEn;
                    if (SplashScreen.Lang != ClassGlobal.LangEn)
                    {
                        btnCheck.Text = ClassGlobal.CheckFa;
                    }
                    Action = ClassGlobal.CheckFa;
                }
                else
                {
                    // HoldClicked is 0 until a slot is tapped, so a check with no pick falls
                    // through. It does not reach the finish branch either, because Action is still
                    // CheckFa.
                    if (Action == ClassGlobal.CheckFa && HoldClicked != 0)
                    {
                        // A progress step is added for every checked question, right or wrong. The
                        // bar therefore shows questions done, not score.
                        ProgressRight = ProgressRight + ProgressSeek;
                        pBar.Progress = pBar.Progress + ProgressSeek;
                        // The correct slot is looked up at randomnumbersQ[counter] before counter
                        // is advanced. Advancing first would score the pick against the next
                        // question.
                        if (HoldClicked == RightAnswer((int)randomnumbersQ.ElementAt(counter)))
                        {
                            roots1.Visibility = ViewStates.Visible;
                            counter++;
                            RightAnswers++;
                            btnCheck.Text = ClassGlobal.NextEn;
                            if (SplashScreen.Lang != ClassGlobal.LangEn)
                            {
                                btnCheck.Text = ClassGlobal.NextFa;
                            }
                            Action = ClassGlobal.NextFa;
                            PlaySuccess();
                            if (HoldClicked == 1)
                            {
                                rel1.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (HoldClicked == 2)
                            {
                                rel2.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (HoldClicked == 3)
                            {
                                rel3.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (HoldClicked == 4)
                            {
                                rel4.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            // In the 18524 layout the sentence labels are hidden while the learner
                            // chooses, so the text is revealed only after the check.
                            radio1.Visibility = ViewStates.Visible;
                            radio2.Visibility = ViewStates.Visible;
                            radio3.Visibility = ViewStates.Visible;
                            radio4.Visibility = ViewStates.Visible;
                            // After the last question is checked, the button turns into finish
                            // instead of next. This means LoadQuestions is never called with
                            // counter equal to MaxQuestion.
                            if (counter == MaxQuestion)
                            {
                                btnCheck.Text = ClassGlobal.FinishEn;
                                if (SplashScreen.Lang != ClassGlobal.LangEn)
                                {
                                    btnCheck.Text = ClassGlobal.FinishFa;
                                }
                                Action = ClassGlobal.FinishFa;
                            }
                        }
                        else
                        {
                            // On a wrong pick, the chosen slot is painted false and the slot that
                            // RightAnswer reports is painted true. This lookup must also happen
                            // before counter++.
                            roots1.Visibility = ViewStates.Visible;
                            PlayError();
                            if (HoldClicked == 1)
                            {
                                rel1.SetBackgroundResource(Resource.Drawable.rbtn_false);
                            }
                            if (HoldClicked == 2)
                            {
                                rel2.SetBackgroundResource(Resource.Drawable.rbtn_false);
                            }
                            if (HoldClicked == 3)
                            {
                                rel3.SetBackgroundResource(Resource.Drawable.rbtn_false);
                            }
                            if (HoldClicked == 4)
                            {
                                rel4.SetBackgroundResource(Resource.Drawable.rbtn_false);
                            }
                            radio1.Visibility = ViewStates.Visible;
                            radio2.Visibility = ViewStates.Visible;
                            radio3.Visibility = ViewStates.Visible;
                            radio4.Visibility = ViewStates.Visible;
                            if (1 == RightAnswer((int)randomnumbersQ.ElementAt(counter)))
                            {
                                rel1.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (2 == RightAnswer((int)randomnumbersQ.ElementAt(counter)))
                            {
                                rel2.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (3 == RightAnswer((int)randomnumbersQ.ElementAt(counter)))
                            {
                                rel3.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            if (4 == RightAnswer((int)randomnumbersQ.ElementAt(counter)))
                            {
                                rel4.SetBackgroundResource(Resource.Drawable.rbtn_true);
                            }
                            counter++;
                            btnCheck.Text = ClassGlobal.NextEn;
                            if (SplashScreen.Lang != ClassGlobal.LangEn)
                            {
                                btnCheck.Text = ClassGlobal.NextFa;
                            }
                            Action = ClassGlobal.NextFa;
                            if (counter == MaxQuestion)
                            {
                                btnCheck.Text = ClassGlobal.FinishEn;
                                if (SplashScreen.Lang != ClassGlobal.LangEn)
                                {
                                    btnCheck.Text = ClassGlobal.FinishFa;
                                }
                                Action = ClassGlobal.FinishFa;
                            }
                        }
                    }
                    else
                    {
                        // The finish state is reached only after the last check, which leaves
                        // Action set to FinishFa.
                        if (Action == ClassGlobal.FinishFa)
                        {
                            // A perfect run stores ClassGlobal.FullProgress. Otherwise the stored
                            // value is RightAnswers * ProgressSeek / 100 in integer arithmetic:
                            // with 8 questions and 5 right, that is 5 * 1250 / 100 = 62.
                            if (RightAnswers == MaxQuestion)
                            {
                                cllesson.UpdateDBLessonProgress(ClassGlobal.FullProgress);
                            }
                            else
                            {
                                cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                            }
                            // The incoming LevelName value (level) is sent back under
                            // ClassGlobal.level, and mainlevel goes under LevelName. Finish then
                            // closes this screen.
                            Intent go = new Intent(this, typeof(CourseListLesson));
                            go.PutExtra(ClassGlobal.LevelName, mainlevel);
                            go.PutExtra(ClassGlobal.level, level);
                            go.PutExtra("Selection", Selection);
                            StartActivity(go);
                            Finish();
                        }
                    }
                }
            }
            // For the text-choice layout, the answer is read from the checked radio button first,
            // if any is checked. This also sets the radio field, which the right and wrong
            // backgrounds below are painted on.
            if (codeID == "18506")
            {
                if (radioGroup1.CheckedRadioButtonId > 0)
                {
                    GetAnswer();
                }
                // On next, the group selection and the choice backgrounds are cleared before
                // LoadQuestions fills the choices for the new question.
                if (Action == ClassGlobal.NextFa)
                {
                    btnCheck.Text = ClassGlobal.CheckEn;
                    if (SplashScreen.Lang != ClassGlobal.LangEn)
                    {
                        btnCheck.Text = ClassGlobal.CheckFa;
                    }
                    Action = ClassGlobal.CheckFa;
                    radioGroup1.ClearCheck();
                    radioM1.SetBackgroundResource(Resource.Drawable.rbtnm);
                    radioM2.SetBackgroundResource(Resource.Drawable.rbtnm);
                    radioM3.SetBackgroundResource(Resource.Drawable.rbtnm);
                    radioM4.SetBackgroundResource(Resource.Drawable.rbtnm);
                    speechcounter++;
                    LoadQuestions();
                }
                else
                {
                    // An empty answer means nothing was picked since LoadQuestions, so the check
                    // is ignored.
                    if (Action == ClassGlobal.CheckFa && answer != "")
                    {
                        ProgressRight = ProgressRight + ProgressSeek;
                        pBar.Progress = pBar.Progress + ProgressSeek;
                        // Scoring compares text: the picked choice's label against the sentence at
                        // randomnumbersQ[counter].
                        if (answer == StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                        {
                            roots1.Visibility = ViewStates.Visible;
                            counter++;
                            radio.SetBackgroundResource(Resource.Drawable.rbtnm_true);
                            RightAnswers++;
                            btnCheck.Text = ClassGlobal.NextEn;
                            if (SplashScreen.Lang != ClassGlobal.LangEn)
                            {
                                btnCheck.Text = ClassGlobal.NextFa;
                            }
                            Action = ClassGlobal.NextFa;
                            PlaySuccess();
                            if (counter == MaxQuestion)
                            {
                                btnCheck.Text = ClassGlobal.FinishEn;
                                if (SplashScreen.Lang != ClassGlobal.LangEn)
                                {
                                    btnCheck.Text = ClassGlobal.FinishFa;
                                }
                                Action = ClassGlobal.FinishFa;
                            }
                        }
                        else
                        {
                            roots1.Visibility = ViewStates.Visible;
                            PlayError();
                            radio.SetBackgroundResource(Resource.Drawable.rbtnm_false);
                            // Every choice whose label equals the correct sentence is painted
                            // true. If two choices carry the same text, both are marked.
                            if (radioM1.Text == StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                            {
                                radioM1.SetBackgroundResource(Resource.Drawable.rbtnm_true);
                            }
                            if (radioM2.Text == StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                            {
                                radioM2.SetBackgroundResource(Resource.Drawable.rbtnm_true);
                            }
                            if (radioM3.Text == StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                            {
                                radioM3.SetBackgroundResource(Resource.Drawable.rbtnm_true);
                            }
                            if (radioM4.Text == StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                            {
                                radioM4.SetBackgroundResource(Resource.Drawable.rbtnm_true);
                            }
                            counter++;
                            btnCheck.Text = ClassGlobal.NextEn;
                            if (SplashScreen.Lang != ClassGlobal.LangEn)
                            {
                                btnCheck.Text = ClassGlobal.NextFa;
                            }
                            Action = ClassGlobal.NextFa;
                            if (counter == MaxQuestion)
                            {
                                btnCheck.Text = ClassGlobal.FinishEn;
                                if (SplashScreen.Lang != ClassGlobal.LangEn)
                                {
                                    btnCheck.Text = ClassGlobal.FinishFa;
                                }
                                Action = ClassGlobal.FinishFa;
                            }
                        }
                    }
                    else
                    {
                        if (Action == ClassGlobal.FinishFa)
                        {
                            if (RightAnswers == MaxQuestion)
                            {
                                cllesson.UpdateDBLessonProgress(ClassGlobal.FullProgress);
                            }
                            else
                            {
                                cllesson.UpdateDBLessonProgress((RightAnswers * ProgressSeek / 100).ToString());
                            }
                            Intent go = new Intent(this, typeof(CourseListLesson));
                            go.PutExtra(ClassGlobal.LevelName, mainlevel);
                            go.PutExtra(ClassGlobal.level, level);
                            go.PutExtra("Selection", Selection);
                            StartActivity(go);
                            Finish();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Prepares the question at randomnumbersQ[counter]. It hides and sets the transcript text,
        /// clears the previous pick, fills the four choices for the active layout, and plays the
        /// audio at randomnumbersQ[speechcounter]. Callers keep the two counters equal at this
        /// point.
        /// </summary>
        public void LoadQuestions()
        {
            // The sentence text is kept invisible until the answer is checked, so the learner must
            // rely on the audio.
            txtGramer.Visibility = ViewStates.Invisible;
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            answer = "";
            HoldClicked = 0;
            txtGramer.Text = StringList((int)randomnumbersQ.ElementAt(counter));
            // The 18506 layout also shows the question's own picture, using the image name stored
            // at the same index as the sentence.
            if (codeID == "18506")
            {
                img.SetImageDrawable(cllesson.SetImageName(SetImage((int)randomnumbersQ.ElementAt(counter))));
                FillRadioButtonsMedium((int)randomnumbersQ.ElementAt(counter));
            }
            if (codeID == "18488")
            {
                FillRadioButtons((int)randomnumbersQ.ElementAt(counter));
            }
            if (codeID == "18524")
            {
                FillRadioButtons((int)randomnumbersQ.ElementAt(counter));
                // In the 18524 layout the labels stay hidden until BtnCheck_Click makes them
                // visible after scoring.
                radio1.Visibility = ViewStates.Invisible;
                radio2.Visibility = ViewStates.Invisible;
                radio3.Visibility = ViewStates.Invisible;
                radio4.Visibility = ViewStates.Invisible;
            }
            PlayTrack((int)randomnumbersQ.ElementAt(speechcounter));
        }
        /// <summary>
        /// Returns a value from 0 to max - 1 using rr. FillRandomList or FillRandomListA must have
        /// created rr first.
        /// </summary>
        public int RandNumber(int max)
        {
            return rr.Next(max);
        }
        /// <summary>
        /// Builds randomnumbersQ as a random order of 0 to max - 1. It draws numbers and keeps only
        /// unseen ones, and leaves the loop once max distinct values are stored. For example, with
        /// max 3 the draws 2, 2, 0, 1 give [2, 0, 1].
        /// </summary>
        public void FillRandomList(int max)
        {
            rr = new Random();
            int t = 0;
            int number;
            int b = 0;
            randomnumbersQ = new List<int>();
            while (t < max)
            {
                // t is never changed, so only the break on b == max ends this loop. Repeated draws
                // are skipped without being counted.
                number = RandNumber(max);
                if (!randomnumbersQ.Contains(number))
                {
                    randomnumbersQ.Add(number);
                    b++;
                    if (b == max)
                    {
                        break;
                    }
                    continue;
                }
            }
        }
        /// <summary>
        /// Builds randomnumbersA with the same draw-and-reject method as FillRandomList. It is
        /// called on each question, so the wrong choices change every time. It also replaces rr
        /// with a new Random.
        /// </summary>
        public void FillRandomListA(int max)
        {
            rr = new Random();
            int t = 0;
            int number;
            int b = 0;
            randomnumbersA = new List<int>();
            while (t < max)
            {
                number = RandNumber(max);
                if (!randomnumbersA.Contains(number))
                {
                    randomnumbersA.Add(number);
                    b++;
                    if (b == max)
                    {
                        break;
                    }
                    continue;
                }
            }
        }
        /// <summary>
        /// Returns the sentence at a lesson index. StringAnswers below returns the same value, so
        /// the transcript and the expected answer are the same text.
        /// </summary>
        public string StringList(int index)
        {
            return cllesson.DBSentence.ElementAt(index);
        }
        public string StringAnswers(int index)
        {
            return cllesson.DBSentence.ElementAt(index);
        }
        /// <summary>
        /// Fills the four picture slots. A random slot a gets the correct sentence and image. Each
        /// other slot b gets the entry at randomnumbersA[b], unless its sentence equals the correct
        /// one; then it gets randomnumbersA[4], which needs at least five sentences. For example, a
        /// = 2, randomnumbersA = [5, 0, 7, 1, 3] and correct index 0 give slot 0 sentence 5, slot 1
        /// sentence 3, slot 2 sentence 0 and slot 3 sentence 1.
        /// </summary>
        public void FillRadioButtons(int index)
        {
            FillRandomListA(cllesson.SentenceCount);
            mysublistsen = new string[4];
            mysublistword = new string[4];
            int a, b = 0;
            a = RandNumber(4);
            for (; b <= 3; b++)
            {
                if(b!=a)
                {
                    if (cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(b)) != StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                    {
                        // Sentence and image come from the same index, so the picture in a slot
                        // always belongs to its label.
                        mysublistsen[b] = cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(b));
                        mysublistword[b] = cllesson.DBImage.ElementAt((int)randomnumbersA.ElementAt(b));
                    }
                    else
                    {
                        mysublistsen[b] = cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(4));
                        mysublistword[b] = cllesson.DBImage.ElementAt((int)randomnumbersA.ElementAt(4));
                    }
                }
                else
                {
                    mysublistsen[b] = cllesson.DBSentence.ElementAt((int)randomnumbersQ.ElementAt(counter));
                    mysublistword[b] = cllesson.DBImage.ElementAt((int)randomnumbersQ.ElementAt(counter));
                }
            }
            // The checks are cleared by hand, because a new question starts with no slot chosen.
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
            radio1.Text = mysublistsen[0];
            radio2.Text = mysublistsen[1];
            radio3.Text = mysublistsen[2];
            radio4.Text = mysublistsen[3];
            if (codeID == "18488" || codeID == "18524")
            {
                image1.SetImageDrawable(cllesson.SetImageName(mysublistword[0]));
                image2.SetImageDrawable(cllesson.SetImageName(mysublistword[1]));
                image3.SetImageDrawable(cllesson.SetImageName(mysublistword[2]));
                image4.SetImageDrawable(cllesson.SetImageName(mysublistword[3]));
            }
        }
        /// <summary>
        /// Fills the four text choices for the 18506 layout. It uses the same slot rule as
        /// FillRadioButtons, including the randomnumbersA[4] fallback when a wrong choice would
        /// repeat the correct sentence, but it sets no images.
        /// </summary>
        public void FillRadioButtonsMedium(int index)
        {
            FillRandomListA(cllesson.SentenceCount);
            int b = 0;
            mysublistsen2 = new string[4];
            int a = RandNumber(4);
            for (; b <= 3; b++)
            {
                if (b != a)
                {
                    if (cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(b)) != StringAnswers((int)randomnumbersQ.ElementAt(counter)))
                    {
                        mysublistsen2[b] = cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(b));
                    }
                    else
                    {
                        mysublistsen2[b] = cllesson.DBSentence.ElementAt((int)randomnumbersA.ElementAt(4));
                    }
                }
                else
                {
                    mysublistsen2[b] = cllesson.DBSentence.ElementAt((int)randomnumbersQ.ElementAt(counter));
                }
            }
            radioM1.Text = mysublistsen2[0];
            radioM2.Text = mysublistsen2[1];
            radioM3.Text = mysublistsen2[2];
            radioM4.Text = mysublistsen2[3];
        }
        /// <summary>
        /// Returns the 1-based slot whose sentence in mysublistsen equals the sentence at index, or
        /// 0 if none does. It depends on FillRadioButtons having filled mysublistsen for the same
        /// question.
        /// </summary>
        public int RightAnswer(int index)
        {
            if(mysublistsen[0] == cllesson.DBSentence.ElementAt(index))
            {
            return 1;
            }
            else
            {
                if(mysublistsen[1] == cllesson.DBSentence.ElementAt(index))
                {
                    return 2;
                }
                else
                {
                    if(mysublistsen[2] == cllesson.DBSentence.ElementAt(index))
                    {
                        return 3;
                    }
                    else
                    {
                        if(mysublistsen[3] == cllesson.DBSentence.ElementAt(index))
                        {
                            return 4;
                        }
                        return 0;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the checked button's id from the event, stores that button in radio and its text
        /// in answer. It does the same work as GetAnswer.
        /// </summary>
        private void RadioGroup1_CheckedChange (object sender,RadioGroup.CheckedChangeEventArgs e)
		{
            radio = FindViewById<RadioButton>(e.CheckedId);
			answer = ((TextView)radio).Text.ToString();
		}
		/// <summary>
		/// Plays the success sound only when sound is on. The previous player2 is released before a
		/// new one is created for the clip.
		/// </summary>
		public void PlaySuccess ()
		{
            if (SplashScreen.Sound == ClassGlobal.SoundOn)
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.woohoo);
                player2.Start();
            }
		}
		/// <summary>
		/// Plays the error sound under the same conditions and with the same release-then-create
		/// order as PlaySuccess.
		/// </summary>
		public void PlayError ()
		{
            if (SplashScreen.Sound == ClassGlobal.SoundOn)
            {
                player2.Release();
                player2 = MediaPlayer.Create(this, Resource.Raw.error);
                player2.Start();
            }
		}
		/// <summary>
		/// Runs when the question audio registered in PlayTrack finishes. It stops, resets and
		/// releases that player.
		/// </summary>
		public void OnCompletion (MediaPlayer mp)
		{
            mp.Stop();
            mp.Reset();
            mp.Release();
		}
		/// <summary>
		/// The base call finishes this activity. Both players are then released, and the lesson
		/// list is opened with the same extras as on finish.
		/// </summary>
		public override void OnBackPressed ()
		{
            base.OnBackPressed ();
            if (player1 != null)
            {
                player1.Release();
            }
            if (player2 != null)
            {
                player2.Release();
            }
            Intent go = new Intent(this, typeof(CourseListLesson));
            go.PutExtra(ClassGlobal.LevelName, mainlevel);
            go.PutExtra(ClassGlobal.level, level);
            go.PutExtra("Selection", Selection);
            StartActivity(go);
		}
        protected override void OnDestroy()
        {
            base.OnDestroy();

            while (true)
            {
                base.Dispose();
                GC.Collect();
                break;
            }
        }
        /// <summary>
        /// Returns the image name stored at a lesson index. LoadQuestions passes it to
        /// cllesson.SetImageName to get the drawable for the big picture.
        /// </summary>
        public string SetImage(int index)
        {
            return cllesson.DBImage.ElementAt(index);
        }
        /// <summary>
        /// Selects slot 4: only its background becomes pressed, the other three radio buttons are
        /// unchecked, and HoldClicked becomes 4. The other slot handlers follow the same pattern
        /// for their own slot.
        /// </summary>
        private void Radio4_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn_press);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = true;
            HoldClicked = 4;
        }
        /// <summary>
        /// Tapping the picture selects the slot exactly as tapping its sentence label does.
        /// </summary>
        private void Image4_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn_press);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = true;
            HoldClicked = 4;
        }
        private void Radio3_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = true;
            radio4.Checked = false;
            HoldClicked = 3;
        }
        private void Image3_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = false;
            radio2.Checked = false;
            radio3.Checked = true;
            radio4.Checked = false;
            HoldClicked = 3;
        }
        private void Radio2_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = false;
            radio2.Checked = true;
            radio3.Checked = false;
            radio4.Checked = false;
            HoldClicked = 2;
        }
        private void Image2_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = false;
            radio2.Checked = true;
            radio3.Checked = false;
            radio4.Checked = false;
            HoldClicked = 2;
        }
        private void Radio1_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = true;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
            HoldClicked = 1;
        }
        private void Image1_Click(object sender, EventArgs e)
        {
            rel1.SetBackgroundResource(Resource.Drawable.rbtn_press);
            rel2.SetBackgroundResource(Resource.Drawable.rbtn);
            rel3.SetBackgroundResource(Resource.Drawable.rbtn);
            rel4.SetBackgroundResource(Resource.Drawable.rbtn);
            radio1.Checked = true;
            radio2.Checked = false;
            radio3.Checked = false;
            radio4.Checked = false;
            HoldClicked = 1;
        }
        /// <summary>
        /// Selects the fourth text choice. answer takes its label, and only this choice shows the
        /// pressed background. The other RadioM handlers do the same for their choice.
        /// </summary>
        private void RadioM4_Click(object sender, EventArgs e)
        {
            radioM1.Checked = false;
            radioM2.Checked = false;
            radioM3.Checked = false;
            radioM4.Checked = true;
            answer = radioM4.Text;
            radioM1.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM2.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM3.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM4.SetBackgroundResource(Resource.Drawable.rbtnm_press);
        }
        private void RadioM3_Click(object sender, EventArgs e)
        {
            radioM1.Checked = false;
            radioM2.Checked = false;
            radioM3.Checked = true;
            radioM4.Checked = false;
            answer = radioM3.Text;
            radioM1.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM2.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM3.SetBackgroundResource(Resource.Drawable.rbtnm_press);
            radioM4.SetBackgroundResource(Resource.Drawable.rbtnm);
        }
        private void RadioM2_Click(object sender, EventArgs e)
        {
            radioM1.Checked = false;
            radioM2.Checked = true;
            radioM3.Checked = false;
            radioM4.Checked = false;
            answer = radioM2.Text;
            radioM1.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM2.SetBackgroundResource(Resource.Drawable.rbtnm_press);
            radioM3.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM4.SetBackgroundResource(Resource.Drawable.rbtnm);
        }
        private void RadioM1_Click(object sender, EventArgs e)
        {
            radioM1.Checked = true;
            radioM2.Checked = false;
            radioM3.Checked = false;
            radioM4.Checked = false;
            answer = radioM1.Text;
            radioM1.SetBackgroundResource(Resource.Drawable.rbtnm_press);
            radioM2.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM3.SetBackgroundResource(Resource.Drawable.rbtnm);
            radioM4.SetBackgroundResource(Resource.Drawable.rbtnm);
        }
        /// <summary>
        /// Reads the checked button of radioGroup1 into radio and its text into answer.
        /// BtnCheck_Click calls it only when the group has a checked id above 0.
        /// </summary>
        public void GetAnswer()
        {
            radio = FindViewById<RadioButton>(radioGroup1.CheckedRadioButtonId);
            answer = ((TextView)radio).Text.ToString();
        }
        /// <summary>
        /// Plays track from the level's folder under the application data directory. The file name
        /// is the sentence index plus ClassGlobal.FileTypeMp3, for example 3 followed by that
        /// extension. The old player is released and a new one is prepared synchronously and
        /// started, with this activity as its completion listener.
        /// </summary>
        public void PlayTrack(int track)
        {
            string base_path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)
                              + ClassGlobal.Solash + level + ClassGlobal.Solash;
            string filename = track + ClassGlobal.FileTypeMp3;
            global::Android.Net.Uri uri = global::Android.Net.Uri.Parse(System.IO.Path.Combine(base_path, filename));
            if (player1 != null)
            {
                player1.Release();
            }
            player1 = new MediaPlayer();
            if (player1 != null)
            {
                player1.Reset();
                player1.SetDataSource(this, uri);
                player1.SetOnCompletionListener(this);
                player1.Prepare();
                player1.Start();
            }
        }
        /// <summary>
        /// Replays the audio at speechcounter. After a check this is still the question on screen,
        /// even though counter has moved on.
        /// </summary>
        private void Speaker_Click(object sender, EventArgs e)
        {
            PlayTrack((int)randomnumbersQ.ElementAt(speechcounter));
        }
        /// <summary>
        /// Reads the transcript text aloud through the speech helper created in OnCreate.
        /// </summary>
        private void Listen_Click(object sender, EventArgs e)
        {
            sp.Speak(txtGramer.Text);
        }

    }
}
