/*
 * Builds the list of games where it is the local player's turn and handles taps on the
 * opponent-turn, waiting and finished game lists. FillOpponentTurnList walks SplashScreen.Games
 * and fills both GamesOpp and listOppCount, which ListOpp_ItemClick then reads by row position.
 * The waiting and finished handlers read GamesWait and GamesOver in the same way, with their
 * counts. Most taps open the GamesList activity with a mode string and the game ID, then close
 * this page.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using System.Collections.Generic;
using System.Linq;
using Android.Media;
using Android.Views;
using Newtonsoft.Json;
using Xamarin.InAppBilling;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        /// <summary>
        /// The local side is "S" when SplashScreen.tick equals DeviceID1 and "X" otherwise. A game
        /// is listed only when its GameResult is "Q00" and its GameTurn equals that letter. For
        /// example, a game with the local device as DeviceID1 and GameTurn "S" is listed.
        /// </summary>
        private void FillOpponentTurnList ()
        {
            listOppCount = 0;
            GamesOpp = new List<Game>();
            string turn = "";
            var items = new List<StoryListClass>();
            // The adapter gets the items list while it is still empty; rows are added to that same
            // list instance in the loop.
            listOpp.Adapter = new StoryListAdapter7(this, items, false);
            for (int i = 0; i < SplashScreen.Games.Count; ++i)
            {
                if (SplashScreen.tick == SplashScreen.Games.ElementAt(i).DeviceID1)
                {
                    turn = "S";
                }
                else turn = "X";
                if (SplashScreen.Games.ElementAt(i).GameResult == "Q00" && SplashScreen.Games.ElementAt(i).GameTurn == turn)
                {
                    string oppID = "";
                    if (turn == "S")
                        oppID = SplashScreen.Games.ElementAt(i).DeviceID2;
                    else
                        oppID = SplashScreen.Games.ElementAt(i).DeviceID1;
                    UserDetail opp = SplashScreen.OppUsers.FirstOrDefault(u => u.DeviceID == oppID);
                    string oppName = opp != null ? opp.UserName : "";
                    // The display code below treats points[0] as the DeviceID1 player's score and
                    // points[1] as the DeviceID2 player's score.
                    string[] points = cPoints.EventCalculatePoints(SplashScreen.Games.ElementAt(i).GameID, turn);

                    slclass = new StoryListClass();
                    if (opp != null)
                        slclass.Image = SetImaging(opp.UserIcon);
                    slclass.Title = "Game Vs. " + oppName;

                    slclass.txtList1 = "Game Status: (It's your turn)";
                    if (SplashScreen.Games.ElementAt(i).GameOppLevel == "GameTimePing")
                        slclass.txtList1 = slclass.txtList1 + "\nThe other player passed!";

                    // GameTime is read as minutes. A value of exactly 1000 shows the warning
                    // instead of a countdown. Otherwise 90 becomes "00.01:30:00".
                    double d = System.Convert.ToDouble(SplashScreen.Games.ElementAt(i).GameTime);
                    if (d == 1000)
                    {
                        slclass.txtList1 = slclass.txtList1 + "\nTime is running out!!!!";
                    }
                    else
                    {
                        ts = System.TimeSpan.FromMinutes(d);
                        slclass.txtList1 = slclass.txtList1 + "\nRemaining time until game ends: " + ts.ToString(@"dd\.hh\:mm\:ss");
                    }

                    if (turn == "S")
                        slclass.txtList2 = "You: " + points[0] + " Vs. " + points[1] + ": " + oppName;
                    else
                        slclass.txtList2 = "You: " + points[1] + " Vs. " + points[0] + ": " + oppName;

                    // Rows and GamesOpp entries are appended together, so row position i maps to
                    // GamesOpp[i] in the click handler.
                    items.Add(slclass);
                    listOppCount++;
                    GamesOpp.Add(SplashScreen.Games.ElementAt(i));
                    // newGamesCount counts listed games that have an empty device ID; it is not
                    // reset in this method.
                    if (SplashScreen.Games.ElementAt(i).DeviceID1 == "" || SplashScreen.Games.ElementAt(i).DeviceID2 == "") ++newGamesCount;
                }
            }
            // The height is recalculated only after all rows have been added.
            setListViewHeightBasedOnChildren(listOpp);
        }

        /// <summary>
        /// Scans positions to find the tapped row. For a ping game where the local device is not
        /// DeviceID1, reqGameID is set before LoadGameAcceptDialog runs, so it holds the tapped
        /// game's ID.
        /// </summary>
        private void ListOpp_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            for (int i = 0; i < listOppCount; ++i)
            {
                if (e.Position == i)
                {
                    if (GamesOpp.ElementAt(i).GameOppLevel == "GameTimePing" && GamesOpp.ElementAt(i).DeviceID1 != SplashScreen.tick)
                    {
                        reqGameID = GamesOpp.ElementAt(i).GameID;
                        LoadGameAcceptDialog();
                    }
                    else
                    {
                        // Other games open GamesList in mode "no", and Finish removes this page
                        // from the back stack.
                        Intent intent = new Intent(this, typeof(GamesList));
                        intent.PutExtra("mode", "no");
                        intent.PutExtra("gID", GamesOpp.ElementAt(i).GameID);

                        StartActivity(intent);
                        Finish();
                    }
                }
            }
        }

        /// <summary>
        /// Works like the opponent list, except that a ping game where the local device is not
        /// DeviceID1 only shows a toast.
        /// </summary>
        private void ListWait_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            for (int i = 0; i < listWaitCount; ++i)
            {
                if (e.Position == i)
                {
                    if (GamesWait.ElementAt(i).GameOppLevel == "GameTimePing" && GamesWait.ElementAt(i).DeviceID1 != SplashScreen.tick)
                    {
                        Toast.MakeText(this, "The battle didnt start, wait until response from the other player", ToastLength.Short).Show();
                    }
                    else
                    {
                        Intent intent = new Intent(this, typeof(GamesList));
                        intent.PutExtra("mode", "waiting_request");
                        intent.PutExtra("gID", GamesWait.ElementAt(i).GameID);

                        StartActivity(intent);
                        Finish();
                    }
                }
            }
        }

        /// <summary>
        /// Finished games always open GamesList in "finishing_game" mode, with no special case.
        /// </summary>
        private void ListOver_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            for (int i = 0; i < listOverCount; ++i)
            {
                if (e.Position == i)
                {
                    Intent intent = new Intent(this, typeof(GamesList));
                    intent.PutExtra("mode", "finishing_game");
                    intent.PutExtra("gID", GamesOver.ElementAt(i).GameID);
                    StartActivity(intent);
                    Finish();
                }
            }
        }
    }
}
