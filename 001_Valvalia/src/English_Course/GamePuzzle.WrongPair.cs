/*
 * Flags a wrong pair of picks in a 20-button grid. MarkWrongPair gives the buttons at the two
 * given positions a red bordered background. It then awaits ResetButtonsLater, which pauses half a
 * second and sets every still-enabled button back to the blue background. Reset runs only after
 * that restore finishes. Both methods read and write the shared btn1 to btn20 fields of the
 * activity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Net.Wifi;
using Android.Text;
using Android.Text.Format;
using System.Net.Sockets;
using Java.Net;
using static Android.Views.View;
using Android.Content;
using Android.Media;
using Android.Graphics;
using Android.Content.PM;
using static Android.Widget.TextView;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;


namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {

        /// <summary>
        /// Positions are 1-based and match the field suffix, so first 3 and second 17 turn btn3 and
        /// btn17 red. A value outside 1 to 20 marks nothing, and equal values mark a single button.
        /// Because the method is async void, its caller cannot await it and gets control back at
        /// the first await, while the red marking is still showing.
        /// </summary>
        private async void MarkWrongPair(int first, int second)
        {
            // Each test stands alone rather than in an else chain, so both matching buttons change
            // in the same call, in whichever order the two positions are given.
            if (first == 1 || second == 1) { btn1.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 2 || second == 2) { btn2.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 3 || second == 3) { btn3.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 4 || second == 4) { btn4.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 5 || second == 5) { btn5.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 6 || second == 6) { btn6.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 7 || second == 7) { btn7.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 8 || second == 8) { btn8.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 9 || second == 9) { btn9.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 10 || second == 10) { btn10.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 11 || second == 11) { btn11.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 12 || second == 12) { btn12.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 13 || second == 13) { btn13.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 14 || second == 14) { btn14.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 15 || second == 15) { btn15.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 16 || second == 16) { btn16.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 17 || second == 17) { btn17.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 18 || second == 18) { btn18.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 19 || second == 19) { btn19.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }
            if (first == 20 || second == 20) { btn20.SetBackgroundResource(Resource.Drawable.btnbordereffectred); }

            // Keeps the red marking on screen for the length of the pause in ResetButtonsLater.
            // Reset is called only once that await has completed and the blue backgrounds are
            // restored.
            await ResetButtonsLater();
            Reset();
        }



        /// <summary>
        /// Restores the blue background across the whole grid rather than only on the two marked
        /// buttons. So any earlier red marking on an enabled button is cleared too, while disabled
        /// buttons are skipped.
        /// </summary>
        private async Task ResetButtonsLater()
        {
            // Sets how long the red marking is visible: 500 milliseconds, that is half a second,
            // before any background changes back.
            await Task.Delay(500);

            // The Enabled check leaves disabled buttons with whatever background they already
            // have. Only buttons that can still be pressed return to blue.
            if (btn1.Enabled) { btn1.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn2.Enabled) { btn2.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn3.Enabled) { btn3.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn4.Enabled) { btn4.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn5.Enabled) { btn5.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn6.Enabled) { btn6.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn7.Enabled) { btn7.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn8.Enabled) { btn8.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn9.Enabled) { btn9.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn10.Enabled) { btn10.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn11.Enabled) { btn11.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn12.Enabled) { btn12.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn13.Enabled) { btn13.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn14.Enabled) { btn14.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn15.Enabled) { btn15.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn16.Enabled) { btn16.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn17.Enabled) { btn17.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn18.Enabled) { btn18.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn19.Enabled) { btn19.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
            if (btn20.Enabled) { btn20.SetBackgroundResource(Resource.Drawable.btnbordereffectblue); }
        }


    }
}
