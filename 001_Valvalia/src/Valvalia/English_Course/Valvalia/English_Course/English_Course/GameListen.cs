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
        private sealed partial class cx
        {
            private const int RightAnswerBackground = 2130837615;
            private const int WrongAnswerBackground = 2130837618;
            private const string RightAnswerMessage = "RIGHT_ANSWER_MESSAGE";
            private const string WrongAnswerMessage = "WRONG_ANSWER_MESSAGE";
            internal GameListen sg;
            internal Button btn1, btn2, btn3, btn4, btnOK;

            internal void sh(object sender, EventArgs e)
            {
                CheckAnswer(btn1, 0);
            }

            internal void si(object sender, EventArgs e)
            {
                CheckAnswer(btn2, 1);
            }

            internal void sj(object sender, EventArgs e)
            {
                CheckAnswer(btn3, 2);
            }

            internal void sk(object sender, EventArgs e)
            {
                CheckAnswer(btn4, 3);
            }

            private void CheckAnswer(Button chosen, int index)
            {
                btn1.Enabled = false;
                btn2.Enabled = false;
                btn3.Enabled = false;
                btn4.Enabled = false;
                btnOK.Visibility = ViewStates.Visible;

                if (sg.Answer == index)
                {
                    sg.PlaySuccess();
                    chosen.SetBackgroundResource(RightAnswerBackground);
                    Toast.MakeText(sg, RightAnswerMessage, ToastLength.Short).Show();
                    sg.ChangeTime(true);
                    return;
                }

                sg.PlayError();
                chosen.SetBackgroundResource(WrongAnswerBackground);
                Toast.MakeText(sg, WrongAnswerMessage, ToastLength.Short).Show();

                Button right = ButtonAt(sg.Answer);
                if (right != null)
                {
                    right.SetBackgroundResource(RightAnswerBackground);
                }

                sg.ChangeTime(false);
            }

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
