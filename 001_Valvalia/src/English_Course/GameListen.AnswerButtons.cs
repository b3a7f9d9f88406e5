/*
 * Scores one round of a listening quiz on the enclosing GameListen page. Each of the four click
 * handlers passes its button and a zero-based index to CheckAnswer. CheckAnswer locks all four
 * buttons, shows OK and compares the index with page.Answer. It then plays a success or error
 * sound, colours the buttons, shows a toast and reports the outcome through ChangeTime. The page
 * and all five buttons must be assigned before any click arrives.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Speech.Tts;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Lang;
using Java.Util;
using Newtonsoft.Json.Linq;
using static Android.App.Notification;
using static Android.App.ProgressDialog;
using Android.Media;
using Android.Webkit;
using Android.Speech;
using Newtonsoft.Json;
using static Android.Provider.Settings;
using Uri = Android.Net.Uri;
using Environment = Android.OS.Environment;
using StringBuilder = System.Text.StringBuilder;
using static Android.Graphics.Paint;

namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {
        private sealed partial class AnswerButtons
        {
            private const int RightAnswerBackground = Resource.Drawable.TextBack2Green2;
            private const int WrongAnswerBackground = Resource.Drawable.TextBack2Red2;
            private const string RightAnswerMessage = "RIGHT_ANSWER_MESSAGE";
            private const string WrongAnswerMessage = "WRONG_ANSWER_MESSAGE";
            /// <summary>
            /// CheckAnswer dereferences page and every button, so each must be set before a handler
            /// can fire.
            /// </summary>
            internal GameListen page;
            internal Button btn1, btn2, btn3, btn4, btnOK;

            internal void Btn1_Click(object sender, EventArgs e)
            {
                // The indices 0 to 3 used by the handlers must match the mapping in ButtonAt.
                CheckAnswer(btn1, 0);
            }

            internal void Btn2_Click(object sender, EventArgs e)
            {
                CheckAnswer(btn2, 1);
            }

            internal void Btn3_Click(object sender, EventArgs e)
            {
                CheckAnswer(btn3, 2);
            }

            internal void Btn4_Click(object sender, EventArgs e)
            {
                CheckAnswer(btn4, 3);
            }

            private void CheckAnswer(Button chosen, int index)
            {
                // Disabling all four stops a second click from being scored for the same question,
                // and this class never re-enables them.
                btn1.Enabled = false;
                btn2.Enabled = false;
                btn3.Enabled = false;
                btn4.Enabled = false;
                btnOK.Visibility = ViewStates.Visible;

                // A correct pick returns early, so the correct-button highlight below runs only on
                // a miss.
                if (page.Answer == index)
                {
                    page.PlaySuccess();
                    chosen.SetBackgroundResource(RightAnswerBackground);
                    Toast.MakeText(page, RightAnswerMessage, ToastLength.Short).Show();
                    page.ChangeTime(true);
                    return;
                }

                page.PlayError();
                chosen.SetBackgroundResource(WrongAnswerBackground);
                Toast.MakeText(page, WrongAnswerMessage, ToastLength.Short).Show();

                // If Answer is 2 and index 0 was picked, btn1 turns red and btn3 green. An Answer
                // outside 0 to 3 gives null, and no button is highlighted.
                Button right = ButtonAt(page.Answer);
                if (right != null)
                {
                    right.SetBackgroundResource(RightAnswerBackground);
                }

                page.ChangeTime(false);
            }

            /// <summary>
            /// Maps a zero-based answer index back to its button, mirroring the click handlers.
            /// </summary>
            private Button ButtonAt(int index)
            {
                switch (index)
                {
                    case 0:
                        return btn1;
                    case 1:
                        return btn2;
                    case 2:
                        return btn3;
                    case 3:
                        return btn4;
                    default:
                        return null;
                }
            }
        }
    }
}
