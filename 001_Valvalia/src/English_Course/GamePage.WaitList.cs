/*
 * Builds the wait list for GamePage from the shared SplashScreen.Games collection, keeping only
 * games whose result is "Q00" and whose turn field differs from the local player's side marker.
 * For each kept game it looks up the opponent in SplashScreen.OppUsers, formats a row from cPoints
 * scores and the game time, and adds it to the adapter's list. The matching games are collected in
 * GamesWait so they line up with the rows, and the list view height is resized at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;

using Java.Net;
using Java.IO;
using Java.Util;

using Microsoft.AspNet.SignalR.Client;


using Android;
using Android.Hardware;
using Android.Provider;
using Java.Lang;
using Android.Media;
using Org.Json;
using static Android.Widget.ListView;
using Newtonsoft.Json;
using Android.Graphics;

namespace English_Course
{
    public partial class GamePage : Activity
    {
        void SetListData()
        {
            // The count and GamesWait are reset on each call, but newGamesCount is not reset here,
            // so it keeps adding up across calls.
            listWaitCount = 0;

            GamesWait = new List<Game>();

            string oppLevel = "";
            var listData2 = new List<StoryListClass>();

            // The adapter gets listData2 while it is still empty, and rows are added to that same
            // list later in the loop.
            listWait.Adapter = new StoryListAdapter7(this, listData2, false);

            for (int aa = 0; aa < SplashScreen.Games.Count; aa++)
            {
                // "S" means the local device is DeviceID1, and "X" means it is DeviceID2, so the
                // opponent is always the other ID.
                if (SplashScreen.tick == SplashScreen.Games.ElementAt(aa).DeviceID1)
                {
                    oppLevel = "S";
                }
                else
                {
                    oppLevel = "X";
                }

                if (SplashScreen.Games.ElementAt(aa).GameResult == "Q00")
                {
                    if (SplashScreen.Games.ElementAt(aa).GameTurn != oppLevel)
                    {
                        string oppID = "";
                        if (oppLevel == "S")
                        {
                            oppID = SplashScreen.Games.ElementAt(aa).DeviceID2;
                        }
                        else
                        {
                            oppID = SplashScreen.Games.ElementAt(aa).DeviceID1;
                        }

                        var FirstOrDefult = SplashScreen.OppUsers.FirstOrDefault(u => u.DeviceID == oppID);

                        string[] txtList = cPoints.EventCalculatePoints(SplashScreen.Games.ElementAt(aa).GameID, oppLevel);

                        slclass2 = new StoryListClass();

                        // If no opponent is found, the image is left unset and the title becomes
                        // an empty string.
                        if (FirstOrDefult != null)
                        {
                            slclass2.Image = SetImaging(FirstOrDefult.UserIcon);
                        }
                        slclass2.Title = "" + FirstOrDefult?.UserName;
                        slclass2.txtList1 = "";

                        if (SplashScreen.Games.ElementAt(aa).GameOppLevel == "GameTimePing")
                        {
                            slclass2.txtList1 = slclass2.txtList1 + "\n";
                        }

                        double dtime = Convert.ToDouble(SplashScreen.Games.ElementAt(aa).GameTime);

                        if (dtime == 1000.0)
                        {
                            slclass2.txtList1 = slclass2.txtList1 + "..";
                        }
                        else
                        {
                            // Example: a GameTime of 90 gives a 1h30m span, which is shown as "00d
                            // 01:30:00".
                            ts = TimeSpan.FromMinutes(dtime);
                            slclass2.txtList1 = slclass2.txtList1 + "..\n" + ts.ToString(@"dd\d\ hh\:mm\:ss");
                        }

                        // The two scores are swapped for side "X", so the first score shown is
                        // always the local player's.
                        if (oppLevel == "S")
                        {
                            slclass2.txtList2 = "" + txtList[0] + "-" + txtList[1] + "..." + FirstOrDefult?.UserName;
                        }
                        else
                        {
                            slclass2.txtList2 = "" + txtList[1] + "-" + txtList[0] + "..." + FirstOrDefult?.UserName;
                        }

                        slclass2.lockImage = Resource.Drawable.closedlocktrans;

                        listData2.Add(slclass2);

                        listWaitCount += 1;
                        // GamesWait grows in step with listData2, so a row's index matches its
                        // game.
                        GamesWait.Add(SplashScreen.Games.ElementAt(aa));

                        // Games with an empty device ID are counted as new games.
                        if (SplashScreen.Games.ElementAt(aa).DeviceID1 == "" || SplashScreen.Games.ElementAt(aa).DeviceID2 == "")
                        {
                            newGamesCount = newGamesCount + 1;
                        }
                    }
                }
            }

            setListViewHeightBasedOnChildren(listWait);
        }
    }
}
