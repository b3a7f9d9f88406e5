/*
 * Click handlers for seven puzzle buttons numbered 11 to 17, each running the same two-tap pairing
 * flow over state shared across the partial class. While isGameTime is true, a first tap stores
 * the button's text and number as HoldA and HoldABtnNumber, and a second tap stores them as HoldB
 * and HoldBBtnNumber. Equal texts lead to Reset, and different texts are judged by StringAnswers.
 * A correct pair adds to Counter, hides both buttons, advances pBar and updates txtCounter; a
 * wrong pair goes to MarkWrongPair, PlayError and WrongAnswers. None of these handlers set HoldA
 * or HoldB back to string.Empty, so a new pair can start only after other code in the class clears
 * them.
 */
#region

using System;
using Android.App;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Xamarin.InAppBilling;
using Object = Java.Lang.Object;

#endregion

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        #region events

        /// <summary>
        /// Handles a tap on button 11; its result is changes to shared fields and widgets, never a
        /// return value, and the other six handlers differ only in the button and number they use.
        /// </summary>
        private void btn11_Click(object sender, EventArgs e)
        {
            // Taps outside game time are ignored completely, with no state or background change.
            if (isGameTime)
            {
                // An empty HoldA means no button is picked yet, so this tap becomes the first half
                // of a pair.
                if (HoldA == string.Empty)
                {
                    // The button's visible text is what gets compared, so two buttons showing the
                    // same text are treated as equal even when they are different buttons.
                    HoldA = ((Button) btn11).Text;
                    // The number lets later calls such as InvisibleButtons and MarkWrongPair find
                    // this button again without holding a reference to it.
                    HoldABtnNumber = 11;

                    ((Button) btn11).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    // The second slot is filled only when HoldA is set and HoldB is still empty;
                    // if both are already filled, the tap falls through every branch and does
                    // nothing.
                    HoldB = ((Button) btn11).Text;
                    HoldBBtnNumber = 11;

                    // Matching texts, including a second tap on the same button, are not scored:
                    // neither Counter nor WrongAnswers changes.
                    if (HoldA == HoldB)
                    {
                        ((Button) btn11).SetBackgroundResource(Resource.Drawable.CButtonL);
                        // Reset runs only on this branch; the correct and wrong branches below
                        // leave HoldA and HoldB filled.
                        Reset();
                    }
                    else
                    {
                        // The result is kept in the shared IsCorrect field rather than a local, so
                        // it stays readable after this handler returns.
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            // Counter counts correct pairs; with ExamCount 8, the eighth correct
                            // pair makes the check below true.
                            Counter += 1;

                            // FinishGame is called before the remaining updates, and when it
                            // returns the buttons are still hidden, the bar advanced, the sound
                            // played and the text updated for this last pair.
                            if (Counter == ExamCount)
                                FinishGame();

                            // Both buttons of the pair are hidden using the two stored numbers,
                            // not only the button just tapped.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // The bar grows by a fixed step per correct pair; with Progress at 20
                            // and ProgressSeek 10 it becomes 30.
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            // The label shows correct pairs against the total, for example "3 از
                            // 8" after three correct pairs out of eight.
                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            // A wrong pair is marked by its two button numbers, so the first
                            // button's highlight from the first tap is handled there rather than
                            // here.
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            // WrongAnswers only grows here; equal texts and correct pairs leave it
                            // unchanged.
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pairing flow as button 11; only the button reference and the stored number 12
        /// differ, so a change to the flow has to be made in all seven handlers.
        /// </summary>
        private void btn12_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn12).Text;
                    // Stored numbers must match the button's own number, or the later hide and
                    // wrong-pair calls would act on a different button.
                    HoldABtnNumber = 12;

                    ((Button) btn12).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn12).Text;
                    HoldBBtnNumber = 12;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn12).SetBackgroundResource(Resource.Drawable.CButtonL);
                        // As with the other handlers, a same-text pair is cleared without sound or
                        // score.
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            // The check uses equality, so FinishGame runs once, on the pair that
                            // brings Counter exactly to ExamCount.
                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Button 13 shares the same shared fields, so a pair may mix it with any other numbered
        /// button in the class.
        /// </summary>
        private void btn13_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn13).Text;
                    HoldABtnNumber = 13;

                    ((Button) btn13).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn13).Text;
                    HoldBBtnNumber = 13;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn13).SetBackgroundResource(Resource.Drawable.CButtonL);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            // With ExamCount 5, Counter going from 4 to 5 here ends the game.
                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for button 14; it is chosen only by the stored number 14 and the btn14
        /// reference.
        /// </summary>
        private void btn14_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn14).Text;
                    HoldABtnNumber = 14;

                    ((Button) btn14).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn14).Text;
                    HoldBBtnNumber = 14;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn14).SetBackgroundResource(Resource.Drawable.CButtonL);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // Progress is added relative to its current value, so the bar's
                            // starting value sets where the series of steps ends.
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for button 15, following the same first-tap, second-tap order.
        /// </summary>
        private void btn15_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn15).Text;
                    HoldABtnNumber = 15;

                    ((Button) btn15).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn15).Text;
                    HoldBBtnNumber = 15;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn15).SetBackgroundResource(Resource.Drawable.CButtonL);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            // HoldABtnNumber may belong to any of the numbered buttons, so this
                            // call can reach a button outside 11 to 17.
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for button 16; the highlight on a first tap uses the same CButtonB background as
        /// the others.
        /// </summary>
        private void btn16_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn16).Text;
                    HoldABtnNumber = 16;

                    ((Button) btn16).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn16).Text;
                    HoldBBtnNumber = 16;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn16).SetBackgroundResource(Resource.Drawable.CButtonL);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            // The counter text is rebuilt from Counter and ExamCount on every
                            // correct pair rather than incremented in place.
                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for button 17, the last of this group, with the same branching as button 11.
        /// </summary>
        private void btn17_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = ((Button) btn17).Text;
                    HoldABtnNumber = 17;

                    ((Button) btn17).SetBackgroundResource(Resource.Drawable.CButtonB);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = ((Button) btn17).Text;
                    HoldBBtnNumber = 17;

                    if (HoldA == HoldB)
                    {
                        ((Button) btn17).SetBackgroundResource(Resource.Drawable.CButtonL);
                        // The tapped button takes the CButtonL background before Reset runs.
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);

                        if (IsCorrect)
                        {
                            Counter += 1;

                            if (Counter == ExamCount)
                                FinishGame();

                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress = pBar.Progress + ProgressSeek;

                            PlaySuccess();

                            txtCounter.Text = Counter + " از " + ExamCount;
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            // The error sound plays after the pair is marked, and neither Counter
                            // nor pBar changes on this branch.
                            PlayError();
                            WrongAnswers++;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
