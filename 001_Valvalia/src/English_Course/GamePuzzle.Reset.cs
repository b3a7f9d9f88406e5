/*
 * Manages a board of twenty numbered buttons and a pending two-button selection stored in HoldA,
 * HoldB, HoldABtnNumber and HoldBBtnNumber. One path paints the two given buttons with the green
 * drawable and disables them. Another path paints the held buttons back to the buttonview
 * drawable. Both paths end by emptying the held selection. Reset2 has to pass the held button
 * numbers to ResetBtns before it zeroes them. FillRandomListA fills randomnumbersA with a random
 * ordering of 0 to max-1, drawing each value through RandNumber from the rr generator that
 * FillRandomListA itself creates first.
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
using Android.Database.Sqlite;
using Android.Media;
using Android.Content.PM;
using Android.Graphics;
using Android.Content.Res;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Gives the buttons numbered b1 and b2 the green drawable and disables them, then clears
        /// the held selection through Reset. Each of the twenty checks is independent. If b1 equals
        /// b2, only one button changes. A number outside 1 to 20, such as 0, changes no button.
        /// </summary>
        public void InvisibleButtons(int b1, int b2)
        {
            if (b1 == 1 || b2 == 1)
            {
                btn1.SetBackgroundResource(Resource.Drawable.green);
                btn1.Enabled = false;
            }

            if (b1 == 2 || b2 == 2)
            {
                btn2.SetBackgroundResource(Resource.Drawable.green);
                btn2.Enabled = false;
            }

            if (b1 == 3 || b2 == 3)
            {
                btn3.SetBackgroundResource(Resource.Drawable.green);
                btn3.Enabled = false;
            }

            if (b1 == 4 || b2 == 4)
            {
                btn4.SetBackgroundResource(Resource.Drawable.green);
                btn4.Enabled = false;
            }

            if (b1 == 5 || b2 == 5)
            {
                btn5.SetBackgroundResource(Resource.Drawable.green);
                btn5.Enabled = false;
            }

            if (b1 == 6 || b2 == 6)
            {
                btn6.SetBackgroundResource(Resource.Drawable.green);
                btn6.Enabled = false;
            }

            if (b1 == 7 || b2 == 7)
            {
                btn7.SetBackgroundResource(Resource.Drawable.green);
                btn7.Enabled = false;
            }

            if (b1 == 8 || b2 == 8)
            {
                btn8.SetBackgroundResource(Resource.Drawable.green);
                btn8.Enabled = false;
            }

            if (b1 == 9 || b2 == 9)
            {
                btn9.SetBackgroundResource(Resource.Drawable.green);
                btn9.Enabled = false;
            }

            if (b1 == 10 || b2 == 10)
            {
                btn10.SetBackgroundResource(Resource.Drawable.green);
                btn10.Enabled = false;
            }

            if (b1 == 11 || b2 == 11)
            {
                btn11.SetBackgroundResource(Resource.Drawable.green);
                btn11.Enabled = false;
            }

            if (b1 == 12 || b2 == 12)
            {
                btn12.SetBackgroundResource(Resource.Drawable.green);
                btn12.Enabled = false;
            }

            if (b1 == 13 || b2 == 13)
            {
                btn13.SetBackgroundResource(Resource.Drawable.green);
                btn13.Enabled = false;
            }

            if (b1 == 14 || b2 == 14)
            {
                btn14.SetBackgroundResource(Resource.Drawable.green);
                btn14.Enabled = false;
            }

            if (b1 == 15 || b2 == 15)
            {
                btn15.SetBackgroundResource(Resource.Drawable.green);
                btn15.Enabled = false;
            }

            if (b1 == 16 || b2 == 16)
            {
                btn16.SetBackgroundResource(Resource.Drawable.green);
                btn16.Enabled = false;
            }

            if (b1 == 17 || b2 == 17)
            {
                btn17.SetBackgroundResource(Resource.Drawable.green);
                btn17.Enabled = false;
            }

            if (b1 == 18 || b2 == 18)
            {
                btn18.SetBackgroundResource(Resource.Drawable.green);
                btn18.Enabled = false;
            }

            if (b1 == 19 || b2 == 19)
            {
                btn19.SetBackgroundResource(Resource.Drawable.green);
                btn19.Enabled = false;
            }

            if (b1 == 20 || b2 == 20)
            {
                btn20.SetBackgroundResource(Resource.Drawable.green);
                btn20.Enabled = false;
            }

            // b1 and b2 are copies, so clearing the held fields here cannot undo the buttons just
            // changed. After this call HoldA and HoldB are empty and both held numbers are 0.
            Reset();
        }


        /// <summary>
        /// Drops the current selection: it restores the look of the two held buttons, then empties
        /// the held strings and numbers. Unlike InvisibleButtons, it does not change any button's
        /// Enabled state.
        /// </summary>
        public void Reset2()
        {
            HoldA = "";
            HoldB = "";
            // This has to run before the two assignments below. If the numbers were zeroed first,
            // ResetBtns would get 0 and 0, which match no button, and the held buttons would keep
            // whatever background they had.
            ResetBtns(HoldABtnNumber, HoldBBtnNumber);
            HoldABtnNumber = 0;
            HoldBBtnNumber = 0;
        }
        /// <summary>
        /// Clears the held strings and button numbers without touching any button. This leaves 0 as
        /// a held number, and neither ResetBtns nor InvisibleButtons acts on 0.
        /// </summary>
        public void Reset()
        {
            HoldA = "";
            HoldB = "";
            HoldBBtnNumber = 0;
            HoldABtnNumber = 0;
        }

        /// <summary>
        /// Gives the buttons numbered a and b the buttonview drawable again. For each button, b is
        /// tested only when a did not match, but the result is the same as testing both, because a
        /// equal to b names a single button. Enabled is not changed, so a button disabled by
        /// InvisibleButtons stays disabled after this.
        /// </summary>
        public void ResetBtns(int a, int b)
        {

            if (a == 1)
            {
                btn1.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 1)
                {
                    btn1.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 2)
            {
                btn2.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 2)
                {
                    btn2.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 3)
            {
                btn3.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 3)
                {
                    btn3.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 4)
            {
                btn4.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 4)
                {
                    btn4.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 5)
            {
                btn5.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 5)
                {
                    btn5.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 6)
            {
                btn6.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 6)
                {
                    btn6.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 7)
            {
                btn7.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 7)
                {
                    btn7.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 8)
            {
                btn8.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 8)
                {
                    btn8.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 9)
            {
                btn9.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 9)
                {
                    btn9.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 10)
            {
                btn10.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 10)
                {
                    btn10.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 11)
            {
                btn11.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 11)
                {
                    btn11.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 12)
            {
                btn12.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 12)
                {
                    btn12.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }




            if (a == 13)
            {
                btn13.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 13)
                {
                    btn13.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 14)
            {
                btn14.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 14)
                {
                    btn14.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 15)
            {
                btn15.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 15)
                {
                    btn15.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 16)
            {
                btn16.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 16)
                {
                    btn16.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

            if (a == 17)
            {
                btn17.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 17)
                {
                    btn17.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 18)
            {
                btn18.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 18)
                {
                    btn18.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 19)
            {
                btn19.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 19)
                {
                    btn19.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }


            if (a == 20)
            {
                btn20.SetBackgroundResource(Resource.Drawable.buttonview);
            }
            else
            {
                if (b == 20)
                {
                    btn20.SetBackgroundResource(Resource.Drawable.buttonview);
                }
            }

        }

        /// <summary>
        /// Returns a value from 0 to max-1 drawn from rr, so rr must already be assigned;
        /// FillRandomListA assigns it before its loop. Under System.Random, a max of 0 returns 0
        /// and a negative max throws ArgumentOutOfRangeException.
        /// </summary>
        public int RandNumber(int max)
        {
            int nxt = rr.Next(max);
            return nxt;
        }

        /// <summary>
        /// Replaces randomnumbersA with every integer from 0 to max-1 exactly once, in random
        /// order. It keeps drawing values and keeps only those not yet in the list. For max 3, the
        /// draws 2, 2, 0, 1 give the list 2, 0, 1 after four draws: the second 2 is skipped and k
        /// does not move.
        /// </summary>
        public void FillRandomListA(int max)
        {
            int randomnumber = 0, k = 0;
            // Each call creates a new generator and a new list, so any earlier order in
            // randomnumbersA is discarded.
            rr = new Random();
            randomnumbersA = new List<int>();


            // k counts distinct values kept, not draws, so the loop ends only once all max values
            // have appeared. RandNumber can return only those max values, so the loop always
            // finishes. As the list fills, later draws repeat more often, and Contains scans the
            // list on every draw. For max 0 or less the body never runs and the list stays empty.
            for (k = 0; k < max; )
            {
                randomnumber = RandNumber(max);
                if (!randomnumbersA.Contains(randomnumber))
                {
                    randomnumbersA.Add(randomnumber);
                    k++;
                }
            }
        }




    }
}
