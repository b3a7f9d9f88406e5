/*
 * Shows a portrait list of music entries, loaded by ClassLoadListView with a layout picked from
 * SplashScreen.MyTheme and a sub-key picked from SplashScreen.Lang. Tapping a row opens
 * MusicListSub with that row's ListSub value as "level" and Selection 0, or shows a toast,
 * depending on shared state in SplashScreen. After each tap, News entries whose first
 * slash-separated part equals the tapped row's ListSub value are removed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Uri = Android.Net.Uri;
using System.Linq;
using English_Course;
using Android.Graphics;
using Newtonsoft.Json;
using Microsoft.AspNet.SignalR.Client;
using System.Timers;
using AsyncTask = Android.OS.AsyncTask;

namespace English_Course
{
    [Activity(Label = "موسیقی انگلیسی", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MusicList : Activity
    {
        ClassLoadListView cllv;
        ListView list;
        int ListCount;

        protected override void OnCreate(Bundle bundle)
        {
            KillApp.a1(this);
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "dark")
            {
                SetContentView(Resource.Layout.MusicList);
            }
            else
            {
                SetContentView(Resource.Layout.MusicListS);
            }
            list = FindViewById<ListView>(Resource.Id.listView1);
            if (SplashScreen.Lang == "fa")
            {
                cllv = new ClassLoadListView(this, list, "Music", "MusicSub", "", false, false);
            }
            else
            {
                cllv = new ClassLoadListView(this, list, "Music", "Music", "", false, false);
            }
            // ListCount is copied once here, so the click handler's loop bound does not follow
            // later changes to cllv.ListCount.
            ListCount = cllv.ListCount;
            if (SplashScreen.Lang != "fa")
            {
                Title = "موسیقی انگلیسی";
            }
            list.ItemClick += (a, b) =>
            {
                // Only the iteration where e equals the tapped position does any work, so a tap at
                // or past ListCount does nothing.
                for (int e = 0; e < ListCount; e++)
                {
                    if (b.Position != e)
                    {
                        continue;
                    }
                    // Any of these three conditions lets every row open; if none holds, only row 0
                    // opens.
                    if (SplashScreen.updateCount == "0" || SplashScreen.Dic3.Contains("MusicSub") || SplashScreen.Dic3.Contains("unreadable-3"))
                    {
                        Intent n = new Intent(this, typeof(MusicListSub));
                        n.PutExtra("level", (cllv.ListSub.ElementAt(e)));
                        n.PutExtra("Selection", 0);
                        StartActivity(n);
                    }
                    else if (e == 0)
                    {
                        Intent n = new Intent(this, typeof(MusicListSub));
                        n.PutExtra("level", (cllv.ListSub.ElementAt(e)));
                        n.PutExtra("Selection", 0);
                        StartActivity(n);
                    }
                    else if (SplashScreen.updateCount == "unreadable-1" || SplashScreen.updateCount == "unreadable-2")
                    {
                        // These two updateCount values get MessageF1 and any other value gets
                        // getString.
                        Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }
                    for (int m = 0; m < SplashScreen.News.Count; m++)
                    {
                        // TempDBNews[0] is overwritten on each pass and used only as scratch space
                        // for the split parts.
                        SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(m).Split('/');
                        if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(e))
                        {
                            SplashScreen.News.RemoveAt(m);
                            // Stepping back keeps the element that moves into the removed slot;
                            // removing index 2 of 5 puts the old index 3 at 2, which is checked
                            // next.
                            m--;
                        }
                    }
                }
            };
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
    }
}
