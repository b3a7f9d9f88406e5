/*
 * Handles taps on buttons 18 to 20 of a matching puzzle, plus the work around the game: saving
 * fetched games, showing errors, the timer label and scrolling. Each click handler uses the same
 * two-tap sequence on shared fields. The first tap stores the button's text in HoldA and
 * highlights it. The second tap stores its text in HoldB and checks the pair with StringAnswers. A
 * correct pair advances Counter, the progress bar and the counter label and hides both buttons; a
 * wrong pair marks both buttons and counts a mistake. Taps are ignored while isGameTime is false.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Media;
using Android.Animation;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Tap handler for button 18; the handlers for buttons 19 and 20 repeat it with their own
        /// button and number.
        /// </summary>
        private void btn18_Click(object sender, EventArgs e)
        {
            if (!isGameTime)
                return;

            // An empty HoldA means no tap is pending, so this tap becomes the first of a pair.
            if (HoldA == string.Empty)
            {
                HoldA = btn18.Text;
                HoldABtnNumber = 18;
                btn18.SetBackgroundResource(Resource.Drawable.btnBack1Blue);
                return;
            }

            // While HoldB is still filled, further taps fall through and change nothing.
            if (HoldB == string.Empty)
            {
                HoldB = btn18.Text;
                HoldBBtnNumber = 18;

                // Texts are compared, not button numbers, so tapping the same button twice lands
                // here; its blue highlight is undone and the selection is reset.
                if (HoldA == HoldB)
                {
                    btn18.SetBackgroundResource(Resource.Drawable.btnBack1);
                    Reset();
                    return;
                }

                IsCorrect = StringAnswers(HoldA, HoldB);

                if (IsCorrect == true)
                {
                    Counter += 1;
                    // Example: with ExamCount 10, the tenth correct pair makes Counter 10 and
                    // calls FinishGame. The lines after it still run, so the last pair is hidden
                    // and the bar and label are updated.
                    if (Counter == ExamCount)
                        FinishGame();
                    InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                    pBar.Progress += ProgressSeek;
                    PlaySuccess();
                    // The label shows the match count, a fixed word, then ExamCount, for example 3
                    // and 10.
                    txtCounter.Text = Counter.ToString() + " از " + ExamCount.ToString();
                }
                else
                {
                    MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                    PlayError();
                    WrongAnswers += 1;
                }
            }
        }

        /// <summary>
        /// Same flow as btn18_Click, recording 19 as the button number.
        /// </summary>
        private void btn19_Click(object sender, EventArgs e)
        {
            if (!isGameTime)
                return;

            if (HoldA == string.Empty)
            {
                HoldA = btn19.Text;
                HoldABtnNumber = 19;
                btn19.SetBackgroundResource(Resource.Drawable.btnBack1Blue);
                return;
            }

            if (HoldB == string.Empty)
            {
                HoldB = btn19.Text;
                HoldBBtnNumber = 19;

                if (HoldA == HoldB)
                {
                    btn19.SetBackgroundResource(Resource.Drawable.btnBack1);
                    Reset();
                    return;
                }

                IsCorrect = StringAnswers(HoldA, HoldB);

                if (IsCorrect == true)
                {
                    Counter += 1;
                    if (Counter == ExamCount)
                        FinishGame();
                    InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                    pBar.Progress += ProgressSeek;
                    PlaySuccess();
                    txtCounter.Text = Counter.ToString() + " از " + ExamCount.ToString();
                }
                else
                {
                    MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                    PlayError();
                    WrongAnswers += 1;
                }
            }
        }

        /// <summary>
        /// Same flow as btn18_Click, recording 20 as the button number.
        /// </summary>
        private void btn20_Click(object sender, EventArgs e)
        {
            if (!isGameTime)
                return;

            if (HoldA == string.Empty)
            {
                HoldA = btn20.Text;
                HoldABtnNumber = 20;
                btn20.SetBackgroundResource(Resource.Drawable.btnBack1Blue);
                return;
            }

            if (HoldB == string.Empty)
            {
                HoldB = btn20.Text;
                HoldBBtnNumber = 20;

                if (HoldA == HoldB)
                {
                    btn20.SetBackgroundResource(Resource.Drawable.btnBack1);
                    Reset();
                    return;
                }

                IsCorrect = StringAnswers(HoldA, HoldB);

                if (IsCorrect == true)
                {
                    Counter += 1;
                    if (Counter == ExamCount)
                        FinishGame();
                    InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                    pBar.Progress += ProgressSeek;
                    PlaySuccess();
                    txtCounter.Text = Counter.ToString() + " از " + ExamCount.ToString();
                }
                else
                {
                    MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                    PlayError();
                    WrongAnswers += 1;
                }
            }
        }

        /// <summary>
        /// Stores the fetched list in the static SplashScreen.Games so the next screen can read it,
        /// then switches screens inside RunOnUiThread so this works from whatever thread calls it.
        /// </summary>
        private void GetGames(List<Game> Res)
        {
            SplashScreen.Games = Res;

            Action mydelegate = () =>
            {
                this.isGameDone = true;

                Intent intent = new Intent(this, typeof(GamesList));

                // The mode extra is passed as the string "true", not as a boolean, so the
                // receiving screen must read it as a string.
                intent.PutExtra("mode", "true");

                intent.PutExtra("gID", gameID);

                StartActivity(intent);

                // Finishing after StartActivity closes this puzzle screen once the games list has
                // been launched.
                this.Finish();
            };


            base.RunOnUiThread(mydelegate);
        }

        /// <summary>
        /// Shows the same resource string as ShowConnectionError and closes the loading popup so
        /// the screen can be used again.
        /// </summary>
        private void ShowServerError()
        {
            Toast.MakeText(this, base.Resources.GetString(2131296515), ToastLength.Short).Show();
            this.popupLoading.Dismiss();
        }

        private void ShowConnectionError()
        {
            Toast.MakeText(this, base.Resources.GetString(2131296515), ToastLength.Short).Show();
            this.popupLoading.Dismiss();
        }

        private void UpdateTimerText()
        {
            // decimalValue is a count of minutes; for example, 1.5 gives 00:01:30.
            this.ts = TimeSpan.FromMinutes(Decimal.ToDouble(this.decimalValue));

            // The hh specifier shows only the hours part, so whole days do not appear.
            this.txtTimer.Text = this.ts.ToString("hh\\:mm\\:ss");
        }

        private void ScrollToEnd(object sender, EventArgs e)
        {
            // The height of the full content is used as the scroll target, so the view scrolls
            // toward its bottom.
            this.anim = this.lnAll.Height;

            // Given a single value, the animator runs from the current scrollY to that target over
            // 2.5 seconds.
            this.animator = ObjectAnimator.OfInt(this.sv, "scrollY", new int[] { this.anim });

            this.animator.SetDuration(2500L);

            this.animator.Start();
        }
    }
}
