/*
 * The partial GameListen activity gets its word-level behaviour here. Spans and a touch listener
 * pass taps and drags on the text back to the activity. A setup method wires one word's
 * translation box and its know/don't-know buttons. A SignalR connection links the activity to the
 * game hub. The button handlers move a lowercased word between the shared lists myBoxNewWords,
 * myBoxKnow, myBoxDontKnow and myBoxDontKnowFull. Work done on background threads returns to the
 * UI thread through RunOnUiThread before it touches views. Connect invokes GameUserDB only after
 * the hub has started, and a failure at either step shows a dialog whose OK button finishes the
 * activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Speech.Tts;

using Org.Apache.Http.Client.Entity;
using Org.Apache.Http.Client.Methods;
using Android.Text;
using Android.Text.Style;
using Microsoft.AspNet.SignalR.Client;


namespace English_Course
{
    public partial class GameListen : Activity, TextToSpeech.IOnInitListener, MediaPlayer.IOnCompletionListener
    {




        #region Class: utteranceProgressListener
        public partial class utteranceProgressListener : Android.Speech.Tts.UtteranceProgressListener
        {
        }
        #endregion
        #region Class: MyClickableSpan
        /// <summary>
        /// Marks one word of a spannable text: a tap hands the word back to the activity's DoIt,
        /// and drawing applies the colours given to the constructor.
        /// </summary>
        public class MyClickableSpan : ClickableSpan
        {

            public Action<View> Click;
            /// <summary>
            /// The activity that owns the text; OnClick needs it both to run DoIt and to reach the
            /// UI thread.
            /// </summary>
            GameListen _parent;
            string _word;
            string _bgColor;
            string _forColor;
            public string text;

            /// <summary>
            /// With this constructor the text colour is left empty, so UpdateDrawState changes only
            /// the background.
            /// </summary>
            public MyClickableSpan(GameListen parent, string word, string bgColor)
            {
                _parent = parent;
                _word = word;
                _bgColor = bgColor;
                _forColor = "";
            }

            public MyClickableSpan(GameListen parent, string word, string bgColor, string forColor)
            {
                _parent = parent;
                _word = word;
                _bgColor = bgColor;
                _forColor = forColor;
            }

            public override void OnClick(View widget)
            {
                // The thread does no work of its own and only posts DoIt back to the UI thread, so
                // DoIt runs after this click callback has returned.
                new Thread(new ThreadStart(() =>
                {
                    _parent.RunOnUiThread(() =>
                    {
                        _parent.DoIt(_word);
                    });
                })).Start();
            }

            /// <summary>
            /// Runs on every redraw of the span. The underline is always removed, and each colour
            /// is applied only when its string is non-empty; Color.ParseColor throws on a string it
            /// can't parse, such as one without the leading '#'.
            /// </summary>
            public override void UpdateDrawState(TextPaint ds)
            {
                ds.UnderlineText = false;
                if (_bgColor != string.Empty)
                {
                    ds.BgColor = (int)Color.ParseColor(_bgColor);

                }
                if (_forColor != string.Empty)
                {
                    ds.Color = Color.ParseColor(_forColor);
                }
            }

        }
        #endregion
        #region Class: MyTouchListener
        public class MyTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            private GameListen _parent;

            public MyTouchListener(GameListen parent)
            {
                _parent = parent;
            }

            /// <summary>
            /// Cancel calls doLight(true) and Move calls doLight(false), and both are consumed.
            /// Every other action returns false, which leaves it to the view's own handling.
            /// </summary>
            public bool OnTouch(View v, MotionEvent e)
            {
                if (e.Action == MotionEventActions.Cancel)
                {
                    _parent.doLight(true);

                    return true;
                }
                else if (e.Action == MotionEventActions.Move)
                {
                    _parent.doLight(false);

                    return true;
                }

                return false;
            }

        }
        #endregion

        #region Class: ListenWordCheckTheme
        /// <summary>
        /// Sets up word w: its looked-up meaning in txtTranslate, clickable spans for its two
        /// spellings in ss, and handlers on the two buttons.
        /// </summary>
        private void ListenWordCheckTheme(string w, TextView txtTranslate, Button btnKnow, Button btnKnowBlue)
        {

            // The lookup runs off the UI thread, and only the assignment to the TextView is posted
            // back to it.
            new Thread(new ThreadStart(() =>
           {
               var ttext = TrClass.StemMeaning(w);
               this.RunOnUiThread(() =>
              {
                  try
                  {
                      txtTranslate.Text = ttext;
                      ttext = "";
                  }
                  catch (Exception e)
                  {
                  }
              });
           })).Start();

            // A tap on the translation speaks the word again through Say.
            txtTranslate.Click += (object sender, EventArgs e) =>
           {
               this.Say(w);
           };

            // WORD : CLICKABLE
            ClickableOneWord(ss, w.ToLower(), "#919191");
            // The word is made clickable twice, once as w.ToLower() and once as UppercaseFirst(w),
            // so both spellings in ss get a span.
            ClickableOneWord(ss, UppercaseFirst(w), "#919191");

            // BTN OF WORD DONT KNOW
            btnKnow.Click += (object sender, EventArgs e) =>
            {
                // A toggle on list membership. For w = "Moon": if "moon" is still in
                // myBoxNewWords, it moves to myBoxKnow and its "moon [meaning]" entry leaves
                // myBoxDontKnowFull; otherwise it is removed from new and known and added to both
                // don't-know lists.
                if(myBoxNewWords.Contains(w.ToLower()))
                {
                    
                    ClickableOneWord(ss, w.ToLower(), "#919191");
                    ClickableOneWord(ss, UppercaseFirst(w), "#919191");
                    SpanableLightOneWord(w.ToLower(), "#919191");
                    SpanableLightOneWord(UppercaseFirst(w), "#919191");

                    myBoxNewWords.Remove(w.ToLower());
                    myBoxKnow.Add(w.ToLower());
                    myBoxDontKnow.Remove(w.ToLower());
                    // The full entry is rebuilt as word + " [" + meaning + "]", exactly as in the
                    // else branch, so that Remove can match the string that Add stored.
                    myBoxDontKnowFull.Remove(w.ToLower() + " [" + TrClass.StemMeaning(w) + "]");
 
                }
                else
                {
                    ClickableOneWord(ss, w.ToLower(), "#919191", "");
                    ClickableOneWord(ss, UppercaseFirst(w), "#919191", "");
                    SpanableLightOneWord(w.ToLower(), "#919191");
                    SpanableLightOneWord(UppercaseFirst(w), "#919191");

                    myBoxNewWords.Remove(w.ToLower());
                    myBoxKnow.Remove(w.ToLower());
                    myBoxDontKnow.Add(w.ToLower()); 
                    myBoxDontKnowFull.Add(w.ToLower() + " [" + TrClass.StemMeaning(w) + "]");
 
                    
                }



            };

            // BTN OF MARK WORD AS KNOW
            btnKnowBlue.Click += delegate
            {
                // knowblue stays true until the UI-thread continuation below resets it, after the
                // lists are updated and the text reloaded.
                knowblue = true;  

                // The dialog title and message follow SplashScreen.Lang, with one wording for
                // "Türkçe" and English otherwise.
                if (SplashScreen.Lang != "Türkçe")
                {
                    progress = ProgressDialog.Show(this, "Marking Words", "Blue Words are Marking..", false);
                }
                else
                {
                    progress = ProgressDialog.Show(this, "Kelimeleri Mavi Yap", "Kelimeler Mavi Olarak İşaretleniyor..", false);  
                }

                // The loop reads myBoxNewWords off the UI thread, copying each non-null entry in
                // lowercase into myBoxKnow and removing it from myBoxDontKnow; myBoxNewWords
                // itself is replaced only afterwards, on the UI thread.
                new Thread(new ThreadStart(() =>
                 {  
 
                     for (int i = 0; i < myBoxNewWords.Count; i++)
                     {
                         if (myBoxNewWords[i] != null)
                         {
                             myBoxKnow.Add(myBoxNewWords[i].ToLower()); 
                             myBoxDontKnow.Remove(myBoxNewWords[i].ToLower()); 
                         }
                     }
                     
                     RunOnUiThread(() =>
                     {
                        
                         myBoxNewWords = new List<string>();
                         // LoadText runs after the new-words list has been emptied, so the
                         // reloaded text is built from the updated lists.
                         LoadText();
                        
                         btnKnowBlue.Enabled = false;
                         knowblue = false;
                         // The dialog is dismissed last, once the button is disabled and the flag
                         // is reset.
                         progress.Dismiss();
                         
                     });

                 })
                ).Start();

            };

        }
        #endregion

        #region Class: ListenWord
        /// <summary>
        /// After a one-second delay, restyles txtTimer and makes w clickable in ssExam with an
        /// empty background argument and "#460E4E" as the fourth argument.
        /// </summary>
        private async Task ListenWord(string w)
        {

            await Task.Delay(1000);

            txtTimer.SetBackgroundResource(Resource.Drawable.GameListBack);
            txtTimer.SetPadding(40, 40, 40, 40);


            ClickableOneWord(ssExam, w, "", "#460E4E");


        }
        #endregion

        /// <summary>
        /// async void: callers can't await it or see its exceptions, so both failure paths are
        /// handled here by showing a dialog.
        /// </summary>
        private async void Connect()
        {

            try
            {
                // The connection and proxy are kept in static SplashScreen fields, so every
                // activity that reads them shares them.
                SplashScreen.gameHub = new Microsoft.AspNet.SignalR.Client.HubConnection("http://" + SplashScreen.GAddress + "/");

                SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");

                // The "getResult" handler is registered before Start, so any result the hub pushes
                // once the connection is up reaches GamesLoaded.
                SplashScreen.gameProxy.On<List<Game>>("getResult", GamesLoaded);

                //Start the connection.
                await SplashScreen.gameHub.Start();

            }
            catch
            {

                // If the connection can't be made, a dialog opens whose OK finishes the activity,
                // and the return below skips the invoke.
                RunOnUiThread(() =>
                {
                    Alert = new Android.App.AlertDialog.Builder(this);




                    Alert.SetMessage("Hii ! ");


                    Alert.SetNeutralButton("OK", (senderAlert, args) =>
                    {

                        this.Finish();
                    });

                    Alert.Show();
                });

                return;
            }




            try
            {
                // Calls the hub method "GameUserDB" with SplashScreen.tick, gameID, gameData and
                // ForS; a failure here shows SplashScreen.ErrMsg instead.
                await SplashScreen.gameProxy.Invoke("GameUserDB", SplashScreen.tick, gameID, gameData, ForS);
            }

            catch
            {


                RunOnUiThread(() =>
                {
                    Alert = new Android.App.AlertDialog.Builder(this);
                    Alert.SetMessage(SplashScreen.ErrMsg);

                    Alert.SetNeutralButton("OK", (senderAlert, args) =>
                    {

                        this.Finish();
                    });

                    Alert.Show();
                });

            }



        }

    }
}
