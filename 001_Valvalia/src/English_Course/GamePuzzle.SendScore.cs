/*
 * Sends the current game's score to a SignalR hub on a background task. Each call rebuilds the hub
 * connection and proxy held in SplashScreen's static fields, registers a "Connect" handler, starts
 * the connection, then invokes "Score". Failures are reported as toasts on the UI thread.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using static Android.App.ActionBar;
using WebView = Android.Webkit.WebView;
using Android.Net;
using Microsoft.AspNet.SignalR.Client;
using System.Threading.Tasks;
using Android.Graphics;
using Android;
using Android.Graphics.Drawables;
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Database.Sqlite;
using Java.Util.Streams;
using Android.Hardware;
using Android.Webkit;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Bluetooth;
using Newtonsoft.Json;
using Java.Lang;
using Android.Views.Animations;

namespace English_Course
{
    public partial class GamePuzzle : Activity, MediaPlayer.IOnCompletionListener
    {
        public void SendGame1Score()
        {
            // The task is not awaited, so SendGame1Score returns before the score is sent.
            var attachmentsTask2 = Task.Run(async () =>
            {
                // This replaces the shared connection on every call, overwriting any earlier one
                // stored on SplashScreen.
                SplashScreen.gameHub = new HubConnection("http://" + SplashScreen.GAddress + "/");
                SplashScreen.gameProxy = SplashScreen.gameHub.CreateHubProxy("GameHub");
                // Registering before Start lets the proxy receive "Connect" messages; each
                // received game list goes to GetGames.
                SplashScreen.gameProxy.On<List<Game>>("Connect", (game) => GetGames(game));
                try
                {
                    await SplashScreen.gameHub.Start();
                }
                catch
                {
                    // This code runs on a pool thread, so the toast is posted to the UI thread.
                    // Returning here skips the score call when the connection never started.
                    RunOnUiThread(() => Toast.MakeText(this, "خطا ارتباط با سرور", ToastLength.Long).Show());
                    return;
                }
                try
                {
                    // The hub's "Score" method receives tick, gameID, gameData and ForS in that
                    // order.
                    await SplashScreen.gameProxy.Invoke("Score", SplashScreen.tick, gameID, gameData, ForS);
                }
                catch
                {
                    RunOnUiThread(() => Toast.MakeText(this, "خطا در ارسال نمره به سرور", ToastLength.Long).Show());
                }
            });
        }
    }
}
