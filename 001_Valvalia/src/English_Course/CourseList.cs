/*
 * Shows a course list built by ClassLoadListView and opens CourseListSub for the tapped level,
 * unless that level is locked. OnCreate chooses the layout and title from SplashScreen settings,
 * copies the item count and attaches the click handler, which needs both cllv and ListCount set
 * first. A tap also removes news entries tied to the chosen level from SplashScreen.News.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Text;
using System.Linq;

namespace English_Course
{
	[Activity (Label = "لیست دوره ها", Theme = "@android:style/Theme.DeviceDefault.Light",ScreenOrientation =Android.Content.PM.ScreenOrientation.Portrait)]
	public class CourseList : Activity
	{
        private ClassLoadListView cllv;
        private ListView list;
        /// <summary>
        /// Copied from cllv in OnCreate, and the click handler ignores positions at or beyond it.
        /// </summary>
        private int ListCount = 0;

        protected override void OnCreate (Bundle bundle)
		{
            base.OnCreate (bundle);
            // Theme "D" selects course_listsub, and any other value, including null, falls back to
            // course_listsub2.
            if (SplashScreen.MyTheme == "D")
            {
                SetContentView(Resource.Layout.course_listsub);
            }
            else
            {
                SetContentView(Resource.Layout.course_listsub2);
            }
            list = this.FindViewById<ListView>(Resource.Id.listsub);

            if (SplashScreen.Lang =="fa"){
                  cllv = new ClassLoadListView(this, list, Resource.Layout.row, "لیست دوره ها", "", false, false);
            }
            else
            {
                 cllv = new ClassLoadListView(this, list, Resource.Layout.row, "CourseList", "", false, false);
            }

            if (SplashScreen.Lang == "fa")
            {
                Title = "دوره های آیلتس";
            }

            this.ListCount = cllv.ListCount;
            list.ItemClick += this.Dic_ItemClick;
        }

        /// <summary>
        /// Only the loop pass where i equals the tapped position does any work, so with ListCount 5
        /// a tap on item 2 handles level ListSub[2] once.
        /// </summary>
        private void Dic_ItemClick(Object a, AdapterView.ItemClickEventArgs b)
        {
            int i;
            for (i = 0; i < this.ListCount; i++)
            {
                if (b.Position == i)
                {
                    // The listed updateCount values or a base marker in Dic3 unlock every level;
                    // otherwise only item 0 opens and other items show SplashScreen.getString.
                    if (SplashScreen.updateCount == "9" || SplashScreen.updateCount == "8" || SplashScreen.updateCount == "13" || SplashScreen.updateCount == "12" || SplashScreen.Dic3.Contains("پایه") || SplashScreen.Dic3.Contains("Base"))
                    {
                        Intent it2 = new Intent(this, typeof(CourseListSub));
                        it2.PutExtra("Level", cllv.ListSub.ElementAt(i));
                        it2.PutExtra("Selection", 0);
                        StartActivity(it2);
                    }
                    else if (i != 0)
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }
                    else
                    {
                        Intent it2 = new Intent(this, typeof(CourseListSub));
                        it2.PutExtra("Level", cllv.ListSub.ElementAt(i));
                        it2.PutExtra("Selection", 0);
                        StartActivity(it2);
                    }
                }

                // Runs only for the tapped item and uses TempDBNews[0] as scratch for the split
                // entry, so an entry whose text before the first '/' equals the level is removed.
                for (int m = 0; b.Position == i && m < SplashScreen.News.Count; m++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(m).Split('/');
                    if (SplashScreen.TempDBNews[0][0] == this.cllv.ListSub.ElementAt(i))
                    {
                        SplashScreen.News.RemoveAt(m);
                    }
                }
            }
        }


        protected override void OnDestroy()
        {
            // The loop body runs once, so base.OnDestroy and then Dispose are called before the
            // forced collection.
            while (true)
            {

                base.OnDestroy();
                Dispose();
                break;
            }
            GC.Collect();
        }



    }
}
