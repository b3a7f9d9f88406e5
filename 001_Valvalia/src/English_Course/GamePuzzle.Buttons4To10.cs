/*
 * Handles taps on puzzle buttons 4 through 10, each with the same two-step pairing logic that
 * differs only in which button and number it reads. During game time the first tap stores the
 * button's text and number in HoldA and HoldABtnNumber and turns it yellow, and the second fills
 * HoldB and HoldBBtnNumber and judges the pair. A pair with identical texts is turned orange and
 * handed to Reset, while a distinct pair is scored by StringAnswers. A correct pair advances
 * Counter, the progress bar and the counter label, and may end the game through FinishGame; a
 * wrong pair is marked, plays an error sound and adds to WrongAnswers.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Android.Media;
using Android.Locations;
using Android.Telephony;
using Android.Telephony.Gsm;
using Android.Gms.Common;
using Android.Gms;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using System.Timers;
using Android.Provider;
using System.Security.Cryptography;
using Android.Net;
using Java.Net;
using Java.IO;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using Android.Graphics.Drawables;
using Android.Preferences;
using Android.Runtime;
using Java.Text;
using Android.Text;
using Android.Text.Style;
using Android.Support.V4.App;
using Android.Support.V4.View;
using System.Runtime.Remoting;
using Android.Bluetooth;
using Android.Views.InputMethods;
using Android.Support.V4.Content;
using Android.App.Admin;


using Android.Content.Res;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Tap handler for button 5; it reads and writes selection state (HoldA, HoldB and their
        /// button numbers) shared with the other button handlers, so taps on any two buttons form
        /// one pair.
        /// </summary>
        void Btn5_Click(object sender, EventArgs e)
        {
            // Taps outside game time are ignored, leaving selection state, score and UI unchanged.
            if (isGameTime)
            {
                // An empty HoldA means no first choice is pending; because emptiness is the
                // marker, a button whose Text is empty could never occupy this slot, and the next
                // tap would land here again.
                if (HoldA == string.Empty)
                {
                    HoldA = btn5.Text;
                    HoldABtnNumber = 5;
                    btn5.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    // Reaching this branch requires HoldA to be filled and HoldB empty; if both
                    // are already filled the tap falls through and nothing happens, since this
                    // file never empties either slot.
                    HoldB = btn5.Text;
                    HoldBBtnNumber = 5;

                    // The check compares texts, not button numbers, so tapping button 5 twice
                    // makes HoldA equal HoldB, as does choosing two different buttons that show
                    // the same text.
                    if (HoldA == HoldB)
                    {
                        btn5.SetBackgroundResource(Resource.Drawable.orangebox);


                        // Reset is called instead of StringAnswers, so an equal-text pair changes
                        // neither Counter nor WrongAnswers.
                        Reset();
                    }
                    else
                    {
                        // StringAnswers receives the texts in tap order, first choice then second,
                        // and its result is kept in the IsCorrect field rather than a local.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            // FinishGame runs before the rest of this branch, so the last pair is
                            // still hidden, the bar advanced and the label updated afterwards;
                            // e.g. with ExamCount 10 and Counter 9, this tap makes Counter 10,
                            // calls FinishGame, then shows "10 از 10".
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            // Progress grows by ProgressSeek for each correct pair; if
                            // ProgressSeek were 10 and ExamCount 10, ten correct pairs would add
                            // 100 in total.
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            // The label joins the count, a space, the fixed word, a space and the
                            // total, e.g. "3 از 10" after the third correct pair.
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            // Both stored button numbers go to MarkWrongPair, so the first-tapped
                            // button, which may come from another handler, is marked along with
                            // this one.
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as button 5 with btn4 and the number 4; the handlers share no helper, so a
        /// change to the pairing rules made here alone would make button 4 behave differently from
        /// the rest.
        /// </summary>
        void Btn4_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn4.Text;
                    // The stored number 4 is what InvisibleButtons and MarkWrongPair later receive
                    // to identify this button.
                    HoldABtnNumber = 4;
                    btn4.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn4.Text;
                    HoldBBtnNumber = 4;

                    // If button 4 is tapped twice in a row, both slots hold btn4.Text, so this
                    // branch turns it orange and calls Reset.
                    if (HoldA == HoldB)
                    {
                        btn4.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            // Uses equality, so Counter must reach exactly ExamCount; FinishGame
                            // is not called for counts past it.
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            // WrongAnswers grows once per mismatched pair on its second tap;
                            // equal-text pairs never reach here.
                            WrongAnswers += 1;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Button 6 handler with the same two-slot logic, recording 6 as the button number.
        /// </summary>
        void Btn6_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn6.Text;
                    HoldABtnNumber = 6;
                    btn6.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn6.Text;
                    HoldBBtnNumber = 6;
                    // Checked before StringAnswers so a pair of equal texts is never scored as
                    // either correct or wrong.
                    if (HoldA == HoldB)
                    {
                        btn6.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            // Hides the two buttons of the matched pair by number: HoldABtnNumber
                            // from whichever button was tapped first, and 6.
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {

                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Button 7 handler following the same sequence; only btn7 and the number 7 differ.
        /// </summary>
        void Btn7_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn7.Text;
                    HoldABtnNumber = 7;
                    btn7.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn7.Text;
                    HoldBBtnNumber = 7;
                    if (HoldA == HoldB)
                    {
                        btn7.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            // Counter is incremented before the ExamCount check, so the check sees
                            // the count including this pair.
                            Counter += 1;
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Button 8 handler with the same pairing flow, recording 8 as the number.
        /// </summary>
        void Btn8_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn8.Text;
                    HoldABtnNumber = 8;
                    btn8.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn8.Text;
                    HoldBBtnNumber = 8;
                    // E.g. HoldA from button 3 and HoldB from button 8 with the same text both
                    // land here, and only button 8 is turned orange by the next line.
                    if (HoldA == HoldB)
                    {
                        btn8.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Button 9 handler using the same pairing flow with the number 9.
        /// </summary>
        void Btn9_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn9.Text;
                    HoldABtnNumber = 9;
                    btn9.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn9.Text;
                    HoldBBtnNumber = 9;
                    if (HoldA == HoldB)
                    {
                        btn9.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        // The previous IsCorrect value is overwritten on every scored pair.
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Button 10 handler, the last of this set, with the same pairing flow and the number 10.
        /// </summary>
        void Btn10_Click(object sender, EventArgs e)
        {
            if (isGameTime)
            {
                if (HoldA == string.Empty)
                {
                    HoldA = btn10.Text;
                    HoldABtnNumber = 10;
                    btn10.SetBackgroundResource(Resource.Drawable.yellowbox);
                }
                else if (HoldB == string.Empty)
                {
                    HoldB = btn10.Text;
                    HoldBBtnNumber = 10;
                    if (HoldA == HoldB)
                    {
                        btn10.SetBackgroundResource(Resource.Drawable.orangebox);
                        Reset();
                    }
                    else
                    {
                        IsCorrect = StringAnswers(HoldA, HoldB);
                        if (IsCorrect)
                        {
                            Counter += 1;
                            if (Counter == ExamCount)
                            {
                                FinishGame();
                            }
                            InvisibleButtons(HoldABtnNumber, HoldBBtnNumber);
                            pBar.Progress += ProgressSeek;
                            PlaySuccess();
                            txtCounter.Text = Counter.ToString() + " " + "از" + " " + ExamCount.ToString();
                        }
                        else
                        {
                            // A wrong pair is marked before the error sound plays, and leaves the
                            // progress bar and Counter unchanged.
                            MarkWrongPair(HoldABtnNumber, HoldBBtnNumber);
                            PlayError();
                            WrongAnswers += 1;
                        }
                    }
                }
            }
        }
    }
}
