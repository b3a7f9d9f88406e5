/*
 * Shows one level's film list and sends each tapped item either to its player or to a download
 * screen. Which screen is chosen depends on whether the item's database file exists on the device.
 * Items past the first three are only opened when SplashScreen.updateCount is "1"; otherwise a
 * message is shown. A long press opens a popup whose delete button removes the item's folder,
 * reloads the list and refreshes the cached count that the tap handler loops over.
 */
using System;
using System.IO;
using System.Linq;
using Android.Graphics.Drawables;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.InAppBilling;

namespace English_Course
{
	[Activity(Label = "", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FilmListSub : Android.App.Activity
	{
        /// <summary>
        /// Key of the level whose children are listed, read from the intent extra "level"; it is
        /// passed on to every screen this activity starts.
        /// </summary>
        string level = "";
        
        ClassLoadListView cllv;
        ListView list;
        /// <summary>
        /// Copy of cllv.ListCount that bounds the tap loop; the delete handler refreshes it after
        /// reloading the list so taps match the new rows.
        /// </summary>
        int ListCount;
        /// <summary>
        /// Row to scroll to on open, so returning from a film or download keeps the user's place.
        /// </summary>
        int Selection;
        /// <summary>
        /// Only the most recently shown popup is kept here; the delete handler and cancel button
        /// dismiss it through this field.
        /// </summary>
        PopupWindow popupWindow;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout is picked before any FindViewById call, since both layouts must provide
            // listView1.
            if (SplashScreen.MyTheme == "black")
                SetContentView(Resource.Layout.LayoutBlack);
            else
                SetContentView(Resource.Layout.LayoutWhite);

            list = FindViewById<ListView>(Resource.Id.listView1);

            // Both extras are cast directly, so the activity expects to be started with
            // "Selection" as an int and "level" as a string.
            Selection = (int)Intent.Extras.Get("Selection");
            level = (string)Intent.Extras.Get("level");

            cllv = new ClassLoadListView(this, list, level, "childrenTitle", "", true);
            ListCount = cllv.ListCount;
            // The title is the text stored under the level key, not the key itself.
            this.Title = cllv.LoadDBKey(level);

            list.SetSelection(Selection);

            list.ItemClick += delegate(object a, AdapterView.ItemClickEventArgs b)
            {
                // The loop only acts when i equals the tapped position, so it behaves like using
                // b.Position directly, but only for positions below ListCount.
                for (int i = 0; i < ListCount; i++)
                {
                    if (b.Position == i)
                    {
                        string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                        
                        string TempDB;

                        // The database is looked up at ApplicationData/<code>/<code>.db; for a
                        // code "abc" that is .../abc/abc.db. When updateCount is "1", every item
                        // may be opened.
                        if (SplashScreen.updateCount == "1")
                        {
                            path = path + "/" + cllv.ListSub.ElementAt(i) + "/";
                            TempDB = cllv.ListSub.ElementAt(i) + ".db";
                            if (System.IO.File.Exists(Path.Combine(path, TempDB)))
                            {
                                Intent s = new Intent(this, typeof(FilmPage));
                                s.PutExtra("Code", cllv.ListSub.ElementAt(i));
                                s.PutExtra("StoryName", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                                s.PutExtra("level", level);
                                s.PutExtra("Selection2", i);
                                StartActivity(s);
                                // Finish removes this list from the back stack, so the next screen
                                // restarts it with the extras it was given, such as "level".
                                Finish();
                            }
                            else
                            {
                                Intent t = new Intent(this, typeof(Download));
                                t.PutExtra("Selection", i);
                                t.PutExtra("level", level);
                                t.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                                t.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                                t.PutExtra("page", "Film");
                                StartActivity(t);
                                Finish();
                            }
                        }
                        else if (i == 0 || i == 1 || i == 2)
                        {
                            path = path + "/" + cllv.ListSub.ElementAt(i) + "/";
                            TempDB = cllv.ListSub.ElementAt(i) + ".db";
                            if (System.IO.File.Exists(Path.Combine(path, TempDB)))
                            {
                                Intent s = new Intent(this, typeof(FilmPage));
                                s.PutExtra("Code", cllv.ListSub.ElementAt(i));
                                s.PutExtra("StoryName", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                                s.PutExtra("level", level);
                                s.PutExtra("Selection2", i);
                                StartActivity(s);
                                Finish();
                            }
                            else
                            {
                                Intent t = new Intent(this, typeof(Download));
                                t.PutExtra("Selection", i);
                                t.PutExtra("level", level);
                                t.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                                t.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                                t.PutExtra("page", "Film");
                                StartActivity(t);
                                Finish();
                            }
                        }
                        else if (SplashScreen.updateCount == "2")
                        {
                            Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                        }
                        else if (SplashScreen.updateCount == "3")
                        {
                            Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                        }

                        // Runs for every tap, including locked rows. It drops News entries whose
                        // text before the first '/' equals the tapped code, using TempDBNews[0] as
                        // scratch space for the split.
                        for (int v = 0; v < SplashScreen.News.Count; v++)
                        {
                            SplashScreen.TempDBNews[0] = (SplashScreen.News.ElementAt(v).Split('/'));
                            if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                                SplashScreen.News.RemoveAt(v);
                        }
                    }
                }

            };

            // A long press opens the delete popup for the pressed row instead of opening the item.
            list.ItemLongClick += delegate(object a, AdapterView.ItemLongClickEventArgs b)
            {
                showPop(b.Position);
            };

        }

        void showPop(int a)
        {
            // Passing null as the parent makes the popup view size itself from the PopupWindow
            // arguments below.
            View popView = ((LayoutInflater)this.GetSystemService("layout_inflater")).Inflate(Resource.Layout.FilmListSubLongClickDialog, null);

            popupWindow = new PopupWindow(popView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);


            Button b = (Button)popView.FindViewById(Resource.Id.dtmButton);
            Button c = (Button)popView.FindViewById(Resource.Id.dftButton);
            TextView text = (TextView)popView.FindViewById(Resource.Id.textView1);

            // The "ge" language swaps in the shared SplashScreen font for all three popup views.
            if (SplashScreen.Lang == "ge")
            {
                text.Typeface = SplashScreen.font;
                b.Typeface = SplashScreen.font;
                c.Typeface = SplashScreen.font;
            }
            // The handler object carries the row index and this activity, so the delete code can
            // reach cllv, list and popupWindow.
            DeleteClickHandler o = new DeleteClickHandler();
            o.index = a;
            o.activity = this;
            b.Click += o.OnDeleteClick;
            c.Click += delegate
            {
                popupWindow.Dismiss();
            };

            // Setting a background drawable together with OutsideTouchable lets a touch outside
            // the popup close it.
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.Focusable = true;
            popupWindow.OutsideTouchable = true;

            popupWindow.AnimationStyle = Resource.Style.exitanim;

            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// After the base teardown, the activity disposes its managed wrapper and forces a garbage
        /// collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            System.GC.Collect();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Only a result of Ok shows the initialization toast. Every result is still passed on
            // to the base class.
            if (resultCode == Result.Ok)
            {
                Toast.MakeText(this, "Problem With Initialize", ToastLength.Long).Show();
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        private sealed class DeleteClickHandler
        {
            public int index;
            public FilmListSub activity;

            /// <summary>
            /// Delete, reload, scroll back to the same index, refresh ListCount, then dismiss. If
            /// any step throws, the rest is skipped, the popup stays open and a failure toast is
            /// shown.
            /// </summary>
            internal void OnDeleteClick(object a, EventArgs b)
            {
                try
                {
                    // The folder named by the row's code is deleted, the same folder that the tap
                    // handler checks for <code>.db.
                    activity.cllv.DeleteDirectory(activity.cllv.ListSub.ElementAt(index));

                    activity.cllv.LoadDBList();
                    activity.list.SetSelection(index);

                    // Without this refresh, the tap loop would still use the old row count.
                    activity.ListCount = activity.cllv.ListCount;

                    activity.popupWindow.Dismiss();

                    if (SplashScreen.Lang == "ge")
                        Toast.MakeText(activity, "Material wurde gelöscht", ToastLength.Short).Show();
                    else
                        Toast.MakeText(activity, "Material has been deleted", ToastLength.Short).Show();
                }
                catch
                {
                    if (SplashScreen.Lang == "ge")
                        Toast.MakeText(activity, "Material kann nicht gelöscht werden! Bitte versuchen Sie es erneut", ToastLength.Short).Show();
                    else
                        Toast.MakeText(activity, "Material cannot be deleted! Please try again", ToastLength.Short).Show();
                }
            }
        }
	}
}
