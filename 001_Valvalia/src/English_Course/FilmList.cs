/*
 * Shows a list built by ClassLoadListView, with a dark or light layout and an English or Persian
 * header chosen from static SplashScreen settings. A tap opens FilmListSub with the item's ListSub
 * value as "level", or shows a toast, depending on SplashScreen.updateCount and whether the first
 * item was tapped. Matching entries are then pruned from the shared SplashScreen.News list.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;


namespace English_Course
{
    [Activity(Label = "فیلم آموزشی", MainLauncher = false, Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FilmList : Activity
    {
        ClassLoadListView cllv;
        ListView list;

        int ListCount;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (SplashScreen.MyTheme == StringTable.Get(576))
            {
                SetContentView(Resource.Layout.FilmListDark);
            }
            else
            {
                SetContentView(Resource.Layout.FilmListLight);
            }

            list = FindViewById<ListView>(Resource.Id.ListFilmO);

            // The English header and title apply to every language except the one matched here,
            // which gets the Persian header and keeps the attribute's label.
            if (SplashScreen.Lang != StringTable.Get(762))
            {
                cllv = new ClassLoadListView(this, list, "Film", "Films: ", "", false, false);
            }
            else
            {
                cllv = new ClassLoadListView(this, list, "Film", "فیلم ها: ", "", false, false);
            }

            // The count is read once here, and taps are checked against this cached value rather
            // than the live list.
            ListCount = cllv.ListCount;

            if (SplashScreen.Lang != StringTable.Get(762))
            {
                Title = "Educational films";
            }

            list.ItemClick += OnListItemClick;
        }

        private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs b)
        {
            // The loop only finds num equal to the tapped position, so a tap at position 2 with
            // ListCount 5 is handled once, and a position at or past ListCount does nothing.
            for (int num = 0; num < ListCount; num++)
            {
                if (b.Position != num)
                {
                    continue;
                }

                // When updateCount is "4", every item opens; otherwise only the first item does,
                // and other items show one of two toast messages.
                if (SplashScreen.updateCount == "4")
                {
                    Intent intent = new Intent(this, typeof(FilmListSub));
                    intent.PutExtra("level", cllv.ListSub.ElementAt(num));
                    intent.PutExtra("Selection", 0);
                    StartActivity(intent);
                }
                else if (num == 0)
                {
                    Intent intent = new Intent(this, typeof(FilmListSub));
                    intent.PutExtra("level", cllv.ListSub.ElementAt(num));
                    intent.PutExtra("Selection", 0);
                    StartActivity(intent);
                }
                else if (SplashScreen.updateCount == "7" || SplashScreen.updateCount == "6")
                {
                    Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                }

                // TempDBNews[0] is scratch space overwritten for each news entry; an entry is
                // removed when its text before the first '/' equals the tapped item's ListSub
                // value.
                for (int m = 0; m < SplashScreen.News.Count; m++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(m).Split(new char[] { '/' });
                    if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(num))
                    {
                        SplashScreen.News.RemoveAt(m);
                    }
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }
    }
}
