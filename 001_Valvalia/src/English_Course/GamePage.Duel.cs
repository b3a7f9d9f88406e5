/*
 * Each server request opens a new SignalR connection to the GameHub at SplashScreen.GAddress. It
 * registers a callback for the server's reply event, starts the connection, then invokes a hub
 * method. SplashScreen.gameHub and gameProxy are shared static fields that every call overwrites.
 * A failed start routes to an error handler on the UI thread. ApplyDuelResponse handles a duel
 * answer by either opening GamesList for reqGameID or clearing the pending request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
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
            // The two extras have keys and values taken from StringTable; the second passes the
            // game ID so GamesList knows which game to open. Finish removes this page from the
            // back stack.
            Intent intent = new Intent(this, typeof(GamesList));
            intent.PutExtra(StringTable.Get(4128), StringTable.Get(44910));
            intent.PutExtra(StringTable.Get(3792), newGame.GameID);
            StartActivity(intent);
            Finish();
        }

        private async Task CheckClient()
        {
            // Replacing the static hub and proxy means any earlier connection stored there is no
            // longer referenced from SplashScreen.
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            // Callbacks are registered before Start, since the ASP.NET SignalR client expects
            // subscriptions in place when the connection starts.
            SplashScreen.gameProxy.On<Game, UserDetail>("proposeduel", OnGameWithOpponentCreated);
            SplashScreen.gameProxy.On<Game>("propose_mutli", OnNewGameCreated);
            // If the connection cannot start, the invoke is skipped.
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnStartGameError); return; }
            try
            {
                // The reply arrives through either the proposeduel or the propose_mutli handler
                // registered above.
                await SplashScreen.gameProxy.Invoke("checkclient", SplashScreen.tick, gameLevel, gameOppLevel);
            }
            catch
            {
                RunOnUiThread(OnNewGameError);
            }
        }

        private async Task RespondDuel(bool isAccept)
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<bool>("responduel", ApplyDuelResponse);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnGameStatusError); return; }
            try
            {
                // The server's verdict comes back through responduel into ApplyDuelResponse.
                await SplashScreen.gameProxy.Invoke("respon_duel", reqGameID, isAccept);
            }
            catch
            {
            }
        }

        private async void GetDuelClients()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<List<Game>, List<UserDetail>, UserDetail>("getduelclient", OnDataUpdated);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnUpdateError); return; }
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
            // The loading popup is closed first, whatever the answer.
            popupLoading.Dismiss();
            if (isOK)
            {
                Intent intent = new Intent(this, typeof(GamesList));
                intent.PutExtra(StringTable.Get(4128), StringTable.Get(7846));
                intent.PutExtra(StringTable.Get(3792), reqGameID);
                StartActivity(intent);
                Finish();
            }
            else
            {
                // ResetDuel empties reqGameID and clears isreqq, so no request stays pending after
                // a refusal.
                RefreshGames();
                ResetDuel();
                Toast.MakeText(this, StringTable.Get(44992), ToastLength.Short).Show();
            }
        }

        private void ResetDuel()
        {
            reqGameID = "";
            isreqq = false;
        }

        private async void SaveIcon()
        {
            SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
            SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
            SplashScreen.gameProxy.On<string>("editicon", OnIconUpdated);
            try { await SplashScreen.gameHub.Start(); }
            catch { RunOnUiThread(OnIconUpdateError); return; }
            try
            {
                // HoldClicked is sent as text; the result arrives through the editicon handler.
                await SplashScreen.gameProxy.Invoke("edit_icon", SplashScreen.tick, HoldClicked.ToString());
            }
            catch
            {
                RunOnUiThread(OnIconUpdateError);
            }
        }
    }
}
