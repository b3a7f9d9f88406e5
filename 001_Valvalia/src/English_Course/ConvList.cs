/*
 * Shows the list of conversation topics and handles taps on it. The layout is chosen by
 * SplashScreen.MyTheme, and the ClassLoadListView item count by SplashScreen.Lang. A tap opens
 * ConvListSub, passing the tapped entry of cllv.ListSub as the level extra, when one of the
 * SplashScreen checks passes or the tap is on the first row. Otherwise the tap shows one of two
 * toast messages. Every tap in range also walks SplashScreen.News and drops entries keyed to the
 * tapped item.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Views;
using System.Linq;

namespace English_Course
{
    [Activity(Label = "مکالمات روزمره", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]
    public class ConvList : Activity
    {
        ClassLoadListView cllv;
        ListView list;
        /// <summary>
        /// Copied from cllv after it is built, and used as the upper bound of the index scan in
        /// List_ItemClick.
        /// </summary>
        int ListCount;
        protected override void OnCreate(Bundle bundle)
        {
            SplashScreen.Permanent(this);

            base.OnCreate(bundle);

            if (SplashScreen.MyTheme == SplashScreen.LangFa)
            {
                SetContentView(Resource.Layout.List);
            }
            else
            {
                SetContentView(Resource.Layout.List_Night);
            }

            list = FindViewById<ListView>(Resource.Id.lvItems);

            // Only the item count given to ClassLoadListView differs between the two branches; the
            // layout, the empty string and both flags are the same.
            if (SplashScreen.Lang == SplashScreen.LangFa)
            {
                cllv = new ClassLoadListView(this, list, Resource.Layout.list_item, SplashScreen.ConvCountFa, "", false, false);
            }
            else
            {
                cllv = new ClassLoadListView(this, list, Resource.Layout.list_item, SplashScreen.ConvCountEn, "", false, false);
            }

            ListCount = cllv.ListCount;

            if (SplashScreen.Lang != SplashScreen.LangFa)
            {
                Title = SplashScreen.ConvTitleEn;
            }

            list.ItemClick += List_ItemClick;
        }
        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs args)
        {
            // Scans for the index equal to the tapped position, so a position of ListCount or more
            // matches nothing and the tap does nothing. With ListCount 10, a tap at position 3
            // acts once, at index 3.
            for (int index = 0; index < ListCount; index++)
            {
                if (args.Position == index)
                {
                    // The first row (index 0) opens no matter what updateCount or Dic3 hold.
                    if (SplashScreen.updateCount == SplashScreen.sIihMX9Wrp
                        || SplashScreen.updateCount == "1"
                        || SplashScreen.Dic3.Contains(SplashScreen.GhIjOoZuHN)
                        || SplashScreen.Dic3.Contains(SplashScreen.I3Ui1aVqJv)
                        || index == 0)
                    {
                        var intent = new Intent(this, typeof(ConvListSub));
                        intent.PutExtra(SplashScreen.LevelKey, cllv.ListSub.ElementAt(index));
                        // Every row opened from this list starts ConvListSub with selection 0.
                        intent.PutExtra(SplashScreen.SelectionKey, 0);
                        StartActivity(intent);
                    }
                    else if (SplashScreen.updateCount == SplashScreen.LMuA5302DK)
                    {
                        Toast.MakeText(this, SplashScreen.MessageF2, ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }

                    // Each News entry is split on '/' into TempDBNews[0], and the entry at m is
                    // removed when its first field equals the tapped item's ListSub value.
                    for (int m = 0; m < SplashScreen.News.Count; m++)
                    {
                        SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(m).Split(new char[] { '/' });
                        if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(index))
                        {
                            SplashScreen.News.RemoveAt(m);
                        }
                    }
                }
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // After the base teardown, the activity disposes its managed wrapper and forces a
            // garbage collection.
            base.Dispose();

            System.GC.Collect();
        }
    }
}
