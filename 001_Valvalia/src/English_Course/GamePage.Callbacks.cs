using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using System;
using Android.Util;
using Newtonsoft.Json;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Content.PM;
using Android.Content.Res;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        /// <summary>
        /// First press arms a two-second window and shows a toast. A press inside that window is
        /// passed to the base handler.
        /// </summary>
        public override void OnBackPressed()
        {
            if (doubleBackToExitPressedOnce)
            {
                base.OnBackPressed();
            }

            // The delayed post below clears this flag 2000 ms later, so presses further apart
            // never count as a double press.
            this.doubleBackToExitPressedOnce = true;
            // The toast language follows SplashScreen.Lang. Any value other than "fa" gets the
            // English text.
            if (SplashScreen.Lang == "fa")
                Toast.MakeText(this, "نقرة أخرى للخروج", ToastLength.Short).Show();
            else
                Toast.MakeText(this, "Tap again to exit", ToastLength.Short).Show();
            new Handler().PostDelayed(() => doubleBackToExitPressedOnce = false, 2000);
        }

        /// <summary>
        /// The base teardown runs first. Then this Activity's managed wrapper is disposed and a
        /// full collection is forced.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.Dispose();
            System.GC.Collect();
        }

        //Newgame opp
        private void OnGameWithOpponentCreated(Game game, UserDetail opponent)
        {
            // Hub callback for "proposeduel". The shared lists are updated on the calling thread,
            // and only the navigation is posted to the UI thread.
            Game findGame = game;
            // The game and its opponent are appended together. GetJsonData later finds opponents
            // by DeviceID, not by position in OppUsers.
            SplashScreen.Games.Add(findGame);
            SplashScreen.OppUsers.Add(opponent);
            RunOnUiThread(() =>
            {
                Intent intent = new Intent(this, typeof(GamesList));
                // These are the same extras as OnNewGameCreated: FID set to "do", plus the new
                // game's ID under "gID".
                intent.PutExtra(SplashScreen.FID, "do");
                intent.PutExtra("gID", findGame.GameID);
                StartActivity(intent);
                // Finish removes this page from the back stack, so Back from GamesList does not
                // return here.
                Finish();
            });
        }

        //NEW GAME
        private void OnNewGameCreated(Game game)
        {
            // Hub callback for "propose_mutli". Unlike the opponent variant, it also dismisses the
            // loading popup shown before StartGame.
            Game newGame = game;
            SplashScreen.Games.Add(newGame);
            RunOnUiThread(() =>
            {
                popupLoading.Dismiss();
                Intent x = new Intent(this, typeof(GamesList));
                x.PutExtra(SplashScreen.FID, "do");
                x.PutExtra("gID", newGame.GameID);
                StartActivity(x);
                Finish();
            });
        }

        /// <summary>
        /// This touches views directly. CheckClient posts it through RunOnUiThread.
        /// </summary>
        private void OnNewGameError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        private void OnStartGameError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        //Updated
        private void OnDataUpdated(List<Game> games, List<UserDetail> opponents, UserDetail currentUser)
        {
            // The server's lists replace the shared state wholesale rather than being merged into
            // it.
            SplashScreen.CurrentUser = currentUser;
            SplashScreen.Games = games;
            SplashScreen.OppUsers = opponents;
            // Every refresh appends one placeholder with empty ConnectionId and DeviceID. OppUsers
            // is therefore never empty after this callback.
            SplashScreen.OppUsers.Add(new UserDetail() { ConnectionId = "", DeviceID = "", UserLevel = "4", UserPoints = "0", UserRank = "0", UserName = "0", UserIcon = "4", GamesCount = "0", GameWin = "0", GameDraw = "0", GameLose = "0" });

            // Reversed in place. GetJsonData takes its first listOverCountShow entries from this
            // reversed order.
            SplashScreen.Games.Reverse();
            RunOnUiThread(() =>
            {
                FillOpponentTurnList();
                SetListData();
                progressBarR.Visibility = ViewStates.Gone;
                txtRefresh.Visibility = ViewStates.Gone;
                // isreqq is set only by AcceptRequest_Click. The accept flow's loading popup is
                // dismissed here, and the flag is cleared so later refreshes leave popups alone.
                if (isreqq == true)
                {
                    popupLoading.Dismiss();
                    isreqq = false;
                }
            });
        }

        //Error update data
        private void OnUpdateError()
        {
            // GetDuelClients posts this through RunOnUiThread when the hub fails to start.
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
            progressBarR.Visibility = ViewStates.Gone;
            txtRefresh.Visibility = ViewStates.Gone;
        }

        //Set Game status
        private void OnGameStatusSet(bool notokferr)
        {
            RunOnUiThread(() =>
            {
                // true means the server rejected the request, so the page stays open. false closes
                // this page.
                if (notokferr == true)
                {
                    Toast.MakeText(this, "Error accept game, please try again", ToastLength.Short).Show();
                    popupLoading.Dismiss();
                }
                else
                {
                    popupLoading.Dismiss();
                    Finish();
                }
            });
        }

        private void OnGameStatusError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        //Recive Sent Request
        private void OnFriendsReceived(List<UserDetail> friends, List<string> statuses)
        {
            SplashScreen.MyFriends = friends;
            SplashScreen.FStatus = statuses;
            RunOnUiThread(() =>
            {
                popupLoading.Dismiss();
                Intent intent = new Intent(this, typeof(GameFriends));
                intent.PutExtra(SplashScreen.FID, "do");
                StartActivity(intent);
                Finish();
            });
        }

        private void OnFriendsError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        //Update Icon Views
        private void OnIconUpdated(string result)
        { 
            // The stored icon comes from HoldClicked. The result string from the server is not
            // read.
            SplashScreen.CurrentUser.UserIcon = HoldClicked.ToString();
            RunOnUiThread(() =>
            {
                popupLoading.Dismiss();
                btnIcon.SetImageResource(SetImaging(HoldClicked.ToString()));
            });
        }

        private void OnIconUpdateError()
        {
             popupLoading.Dismiss();
             Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        private void OnRankingReceived(List<UserDetail> rank)
        {
            RunOnUiThread(() =>
            {
                popupLoading.Dismiss();
                Intent intent = new Intent(this, typeof(GameRanking));
                // The list travels as a JSON string under THERANK because Intent extras cannot
                // carry a List<UserDetail> directly. This page is not finished, so Back returns
                // here.
                intent.PutExtra(SplashScreen.THERANK, JsonConvert.SerializeObject(rank));
                StartActivity(intent);
            });
        }

        private void OnRankingError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        private void OnRequestError()
        {
            popupLoading.Dismiss();
            Toast.MakeText(this, SplashScreen.ERROR, ToastLength.Short).Show();
        }

        /// <summary>
        /// Option A: gameLevel is the user's level, or "-1" above 5, and gameOppLevel prefixes "0".
        /// Level "3" gives "3" and "03"; level "7" gives "-1" and "0-1".
        /// </summary>
        private void NewGameOptionA_Click(object sender, EventArgs e)
        {
            gameLevel = userLevel;
            // Convert.ToInt16 throws FormatException if userLevel is not numeric.
            if (System.Convert.ToInt16(userLevel) > 5)
            {
                gameLevel = "-1";
            }
            gameOppLevel = "0" + gameLevel;

            popupNewGame.Dismiss();
            ShowLoadingPopup();
            StartGame();
        }

        /// <summary>
        /// Option B: gameOppLevel is userLevel followed by gameLevel. Level "3" gives "33"; level
        /// "7" gives "7-1".
        /// </summary>
        private void NewGameOptionB_Click(object sender, EventArgs e)
        {
            gameLevel = userLevel;
            if (System.Convert.ToInt16(userLevel) > 5)
            {
                gameLevel = "-1";
                gameOppLevel = "-1";
            }
            gameOppLevel = userLevel + gameLevel;

            popupNewGame.Dismiss();
            ShowLoadingPopup();
            StartGame();
        }

        private void NewGameFriends_Click(object sender, EventArgs e)
        {
            // Friends are reachable only when updateCount is "1" or "2", or when Dic3 contains one
            // of the two marker strings. Otherwise the NETFAIL toast is shown.
            if (SplashScreen.updateCount == "1" || SplashScreen.updateCount == "2" || SplashScreen.Dic3.Contains("Chance2017") || SplashScreen.Dic3.Contains("con35t3l acc0un7"))
            {
                popupNewGame.Dismiss();
                ShowLoadingPopup();
                GetFriends();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.NETFAIL, ToastLength.Short).Show();
            }
        }

        private void AcceptRequest_Click(object sender, EventArgs e)
        {
            // The flag is set before responding so OnDataUpdated knows to dismiss the loading
            // popup.
            isreqq = true;
            popupreqGame.Dismiss();
            StartGameWithFriend(true);
            // ShowLoadingPopup replaces popupLoading on each call, so later Dismiss calls hit the
            // newest popup.
            ShowLoadingPopup();
        }

        private void DeclineRequest_Click(object sender, EventArgs e)
        {
            popupreqGame.Dismiss();
            StartGameWithFriend(false);
            ShowLoadingPopup();
        }

        private void Ranking_Click(object sender, EventArgs e)
        {
            ShowLoadingPopup();
            GetRanking();
        }

        private void Profile_Click(object sender, EventArgs e)
        {
            ShowLoadingPopup();
            EditProfile();
        }

        private void Friends_Click(object sender, EventArgs e)
        {
            // Same gate as NewGameFriends_Click.
            if (SplashScreen.updateCount == "1" || SplashScreen.updateCount == "2" || SplashScreen.Dic3.Contains("Chance2017") || SplashScreen.Dic3.Contains("con35t3l acc0un7"))
            {
                ShowLoadingPopup();
                GetFriends();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.NETFAIL, ToastLength.Short).Show();
            }
        }

        private void CloseProfile_Click(object sender, EventArgs e)
        {
            popupGameProfile.Dismiss();
        }

        private void CloseRanking_Click(object sender, EventArgs e)
        {
            popupGameRanking.Dismiss();
        }
    }
}
