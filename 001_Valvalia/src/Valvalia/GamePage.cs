using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using Microsoft.AspNet.SignalR.Client;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        private void OpenProposedGame(Game newGame)
        {
            Intent intent = new Intent(this, typeof(GamesList));
            intent.PutExtra(HandlingHelper.applanguage(4128), HandlingHelper.applanguage(44910));
            intent.PutExtra(HandlingHelper.applanguage(3792), newGame.GameID);
            StartActivity(intent);
            Finish();
        }

        private async void CheckClient()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + ":8080/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("chatHub");
            SplashScreen.gameProxy.On<Game, UserDetail>("proposeduel", OnDuelProposed);
            SplashScreen.gameProxy.On<Game>("propose_mutli", OnMultiProposed);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(ShowCheckConnectError); return; }
            try
            {
                await SplashScreen.gameProxy.Invoke("checkclient", SplashScreen.tick, gameLevel, gameOppLevel);
            }
            catch
            {
                RunOnUiThread(ShowCheckInvokeError);
            }
        }

        private async void RespondDuel(bool isAccept)
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + ":8080/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("chatHub");
            SplashScreen.gameProxy.On<bool>("responduel", OnDuelResponded);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(ShowRespondConnectError); return; }
            try
            {
                await SplashScreen.gameProxy.Invoke("respon_duel", reqGameID, isAccept);
            }
            catch
            {
            }
        }

        private async void GetDuelClients()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + ":8080/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("chatHub");
            SplashScreen.gameProxy.On<List<Game>, List<UserDetail>, UserDetail>("getduelclient", OnDuelClientsReceived);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(ShowDuelClientConnectError); return; }
            try
            {
                await SplashScreen.gameProxy.Invoke("get_duel_client", SplashScreen.tick);
            }
            catch
            {
            }
        }

        private void ApplyDuelResponse(bool isOK)
        {
            popupLoading.Dismiss();
            if (isOK)
            {
                Intent intent = new Intent(this, typeof(GamesList));
                intent.PutExtra(HandlingHelper.applanguage(4128), HandlingHelper.applanguage(7846));
                intent.PutExtra(HandlingHelper.applanguage(3792), reqGameID);
                StartActivity(intent);
                Finish();
            }
            else
            {
                RefreshGames();
                ResetDuel();
                Toast.MakeText(this, HandlingHelper.applanguage(44992), ToastLength.Short).Show();
            }
        }
    }
}
