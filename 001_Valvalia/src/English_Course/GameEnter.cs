/*
 * Runs the entry screen of the games section: it checks for a network, opens a SignalR connection
 * to the "GameHub" hub, and follows the server's callbacks until the game list arrives, then hands
 * off to GamePage. FQ starts the network check on a background thread, and SyncFQ returns to the
 * UI thread to show the retry button or call ConnectGame. ConnectGame chooses which hub method to
 * invoke from the isConnectOK and isNewUser flags. The server answers through OnConnected,
 * OnUserConnected and ActionAllGames, which set those flags or start another ConnectGame. The
 * connection, proxy and results live in static fields on SplashScreen, so later pages can reach
 * them.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;
using Org.Json;
using Microsoft.AspNet.SignalR.Client;

namespace English_Course
{
    [Activity(Label = "Games", Theme = "@android:style/Theme.Light.NoTitleBar.Fullscreen", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class GameEnter : Activity
    {
        /// <summary>
        /// Progress panel shown while a connection attempt runs; every path that needs user input
        /// or a retry hides it.
        /// </summary>
        LinearLayout lin;
        Button btn;
        /// <summary>
        /// Retry button, shown only after a failed network check or a failed hub call.
        /// </summary>
        Button btn2;
        EditText edit;
        TextView txt;
        TextView txt2;
        /// <summary>
        /// Set when the user submits a name, so that ConnectGame sends that name with "Connect";
        /// nothing here clears it.
        /// </summary>
        bool isNewUser;
        /// <summary>
        /// Set once the server has sent the user's details; ConnectGame checks it before isNewUser.
        /// </summary>
        bool isConnectOK;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.Games);
            lin = FindViewById<LinearLayout>(Resource.Id.linear);
            btn = FindViewById<Button>(Resource.Id.button1);
            btn2 = FindViewById<Button>(Resource.Id.button2);
            edit = FindViewById<EditText>(Resource.Id.editText1);
            txt = FindViewById<TextView>(Resource.Id.textView1);
            txt2 = FindViewById<TextView>(Resource.Id.textView3);
            ((View)btn).Visibility = ViewStates.Gone;
            ((View)btn2).Visibility = ViewStates.Gone;
            edit.Visibility = ViewStates.Gone;
            txt.Visibility = ViewStates.Gone;
            if (SplashScreen.Lang == "tr")
            {
                ((TextView)btn).Typeface = SplashScreen.font;
                ((TextView)btn2).Typeface = SplashScreen.font;
                txt.Typeface = SplashScreen.font;
                txt2.Typeface = SplashScreen.font;
                txt.Text = "İnternet kontrol ediliyor.";
                ((Button)btn).Text = "Go To Game.";
                ((TextView)btn2).Text = "More Language";
                txt2.Text = "Bağlantı kontrol ediliyor.";
            }
            else
            {
                txt.Text = "Checking Internet Connection.";
                ((Button)btn).Text = "Go To Game.";
                ((TextView)btn2).Text = "More Language";
                txt2.Text = "Connecting to Server.";
            }
            // Limits the user name to 30 characters.
            edit.SetFilters(new Android.Text.IInputFilter[] { new Android.Text.InputFilterLengthFilter(30) });
            // FQ only starts a thread, so this catch sees only failures to start it; connection
            // errors are handled later, in SyncFQ and ConnectGame.
            try
            {
                FQ();
            }
            catch
            {
                if (SplashScreen.Lang == "tr")
                {
                    Toast.MakeText(this, "Lütfen Internet Açınız.", ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(this, "Please Open Internet.", ToastLength.Short).Show();
                }
            }
            btn.Click += delegate
            {
                isNewUser = true;
                // Only a fully empty name is rejected; a name of only spaces passes and is sent.
                if (((TextView)edit).Text != string.Empty)
                {
                    ((View)btn).Visibility = ViewStates.Gone;
                    ((View)btn2).Visibility = ViewStates.Gone;
                    ((View)edit).Visibility = ViewStates.Gone;
                    ((View)txt).Visibility = ViewStates.Gone;
                    ((View)lin).Visibility = ViewStates.Visible;
                    FQ();
                }
                else
                {
                    if (SplashScreen.Lang == "tr")
                    {
                        Toast.MakeText(this, "Lütfen Kullanıcı Adı Giriniz.", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "Please Enter User Name.", ToastLength.Short).Show();
                    }
                }
            };
            // Retry repeats the whole sequence: network check, then a new hub connection.
            btn2.Click += delegate
            {
                ((View)btn2).Visibility = ViewStates.Gone;
                ((View)lin).Visibility = ViewStates.Visible;
                FQ();
            };
        }

        void FQ()
        {
            // Runs the connectivity check off the UI thread.
            new System.Threading.Thread(SyncFQ).Start();
        }

        void SyncFQ()
        {
            var isOn = isNetworkAvailable();
            // Views may only be changed on the UI thread, so both outcomes are posted there.
            RunOnUiThread(() =>
          {
              if (!isOn)
              {
                  if (SplashScreen.Lang == "tr")
                  {
                      Toast.MakeText(this, "Lütfen internet açınız!", ToastLength.Short).Show();
                  }
                  else
                  {
                      Toast.MakeText(this, "Please open internet!", ToastLength.Short).Show();
                  }
                  ((View)btn2).Visibility = ViewStates.Visible;
                  ((View)lin).Visibility = ViewStates.Gone;
              }
              else
              {
                  ConnectGame();
              }
          });
        }

        void ConnectAgain()
        {
            ConnectGame();
        }

        /// <summary>
        /// Handler for the hub's "UserConnected" event; it stores the user before it switches to
        /// the UI thread.
        /// </summary>
        void OnUserConnected(UserDetail user)
        {
            SplashScreen.CurrentUser = user;
            RunOnUiThread(() =>
           {
               if (SplashScreen.Lang == "tr")
               {
                   txt2.Text = "Mesai saatleri içerisinde cevap verilecektir.";
               }
               else
               {
                   txt2.Text = "While the mesai hours, you will get answer.";
               }
               isConnectOK = true;
               // Opens a new connection; because isConnectOK is now true, ConnectGame invokes
               // "GetAllGames" rather than "Connect".
               ConnectAgain();
           });
        }

        void OnConnected(string userName)
        {
            RunOnUiThread(() =>
           {
               // Only these two literal values do anything; any other value leaves the progress
               // panel showing.
               if (userName == "yazkullanici")
               {
                   KullanıcıAdıGir();
               }
               else if (userName == "defGir")
               {
                   ActionWhenConnect();
               }
           });
        }

        void ActionWhenConnect()
        {
            btn.Visibility = ViewStates.Visible;
            edit.Visibility = ViewStates.Visible;
            txt.Visibility = ViewStates.Visible;
            lin.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows the same controls as ActionWhenConnect, but first shows a toast asking for a name.
        /// </summary>
        void KullanıcıAdıGir()
        {
            if (SplashScreen.Lang == "tr")
            {
                Toast.MakeText(this, "Kullanıcı adını giriniz.", ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, "Please enter user name.", ToastLength.Short).Show();
            }
            btn.Visibility = ViewStates.Visible;
            edit.Visibility = ViewStates.Visible;
            txt.Visibility = ViewStates.Visible;
            lin.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Handler for "SendAllGames": it stores both lists on SplashScreen, opens GamePage and
        /// finishes this screen, so Back does not return here.
        /// </summary>
        void ActionAllGames(List<Game> games, List<UserDetail> users)
        {
            SplashScreen.Games = games;
            SplashScreen.OppUsers = users;
            // Appends one entry with every field empty after the server's users, so a list of 3
            // users becomes 4; this changes the list that was received.
            SplashScreen.OppUsers.Add(new UserDetail { ConnectionId = "", DeviceID = "", UserLevel = "", UserPoints = "", UserRank = "", UserName = "", UserIcon = "", GamesCount = "", GameWin = "", GameDraw = "", GameLose = "" });
            // Reverses the list in place; games received as [A, B, C] become [C, B, A].
            SplashScreen.Games.Reverse();
            Intent intent = new Intent(this, typeof(GamePage));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Each call builds a new HubConnection and proxy and replaces the ones in SplashScreen,
        /// registering the three handlers again on the new proxy.
        /// </summary>
        public async void ConnectGame()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<UserDetail>("UserConnected", OnUserConnected);
            SplashScreen.gameProxy.On<string>("OnConnected", OnConnected);
            SplashScreen.gameProxy.On<List<Game>, List<UserDetail>>("SendAllGames", ActionAllGames);
            // If the connection cannot start, the retry button appears and no hub method is
            // invoked.
            try
            {
                await SplashScreen.gameHub.Start();
            }
            catch
            {
                ((View)btn2).Visibility = ViewStates.Visible;
                ((View)lin).Visibility = ViewStates.Gone;
                return;
            }
            try
            {
                // The order sets the stage: "GetAllGames" once the user is known, then "Connect"
                // with the typed name, then "Connect" with only the tick value.
                if (isConnectOK)
                {
                    await SplashScreen.gameProxy.Invoke("GetAllGames", SplashScreen.tick);
                }
                else if (isNewUser)
                {
                    // The name is read from the text box at the moment of the call.
                    await SplashScreen.gameProxy.Invoke("Connect", SplashScreen.tick, edit.Text);
                }
                else
                {
                    await SplashScreen.gameProxy.Invoke("Connect", SplashScreen.tick);
                }
            }
            catch
            {
                ((View)btn2).Visibility = ViewStates.Visible;
                ((View)lin).Visibility = ViewStates.Gone;
            }

        }

        /// <summary>
        /// Returns false when there is no active network (a null value) or when the active one is
        /// not connected.
        /// </summary>
        bool isNetworkAvailable()
        {

            ConnectivityManager connectivityManager
                  = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
            return activeNetworkInfo != null && activeNetworkInfo.IsConnected;
        }
        /// <summary>
        /// Besides the base cleanup, it disposes this activity and asks the garbage collector to
        /// run.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
    }
}
