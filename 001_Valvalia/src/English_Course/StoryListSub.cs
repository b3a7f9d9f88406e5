/*
 * Shows the story list for one level, passed in by Intent, and routes taps, with ClassLoadListView
 * supplying the list, item names and the stored titles. A tap opens a story that is already on
 * disk, sends a missing one to the Download activity, or shows a toast when the item is locked. A
 * long press opens a popup that deletes the item's folder and reloads the list. SplashScreen's
 * static fields supply the theme, language, font, unlock flags and the shared News list.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using System.IO;

namespace English_Course
{
    [Activity(Label = "داستان ها", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]
    public class StoryListSub : Activity
    {
        /// <summary>
        /// Built in OnCreate and then used by both the tap and delete handlers; they read its
        /// ListSub names, ListCount and LoadDBKey titles.
        /// </summary>
        private ClassLoadListView cllv;
        private ListView list;
        private String level = "";
        /// <summary>
        /// Upper bound for the tap loop, copied from cllv and refreshed after each delete.
        /// </summary>
        private int ListCount;
        private int Selection;
        /// <summary>
        /// Holds the latest popup so Bt_option2_Click can dismiss it.
        /// </summary>
        private PopupWindow popupWindow;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (SplashScreen.MyTheme == "AppBaseTheme")
                SetContentView(Resource.Layout.layout);
            else
                SetContentView(Resource.Layout.layout_night);

            list = FindViewById<ListView>(Resource.Id.mylist1);
            // Both extras must be present; Download receives the same level and Selection keys
            // from this activity, so a return can restore the list and its scroll position.
            level = (String)Intent.Extras.Get("level");
            Selection = (int)Intent.Extras.Get("Selection");

            cllv = new ClassLoadListView(this, list, level, "", "", true, false);
            ListCount = cllv.ListCount;
            // The level key is also looked up as a display name for the title bar.
            Title = cllv.LoadDBKey(level);
            list.SetSelection(Selection);
            list.ItemClick += List_ItemClick;
            list.ItemLongClick += List_ItemLongClick;
        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string directory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string file;
            int i = 0, v;

            var detailIntent = new Intent(this, typeof(StoryPage));
            var info = new Intent(this, typeof(Download));

            // The loop only acts when i equals the tapped position, so a tap at or past ListCount
            // does nothing.
            while (i < ListCount)
            {
                if (e.Position == i)
                {
                    // The first five items (indexes 0 to 4) open without conditions; later ones
                    // need one of these SplashScreen values.
                    if (SplashScreen.updateCount == "Added"
                        || SplashScreen.updateCount == "UPDATE_B"
                        || SplashScreen.updateCount == "UPDATE_C"
                        || SplashScreen.Dic3.Contains("mygold")
                        || SplashScreen.Dic3.Contains("mybag2")
                        || i < 5)
                    {
                        // Each story has its own folder and a .txt file of the same name, for
                        // example "Name/Name.txt" under the app data folder.
                        directory = directory + "/" + cllv.ListSub.ElementAt(i) + "/";
                        file = cllv.ListSub.ElementAt(i) + ".txt";

                        if (File.Exists(System.IO.Path.Combine(directory, file)))
                        {
                            detailIntent.PutExtra("Path", cllv.ListSub.ElementAt(i));
                            detailIntent.PutExtra("StoryName", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            detailIntent.PutExtra("Title", level);
                            detailIntent.PutExtra("Key", i);
                            StartActivity(detailIntent);
                            // Finish closes this list after starting the next activity.
                            Finish();
                        }
                        else
                        {
                            info.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                            info.PutExtra("page", "NewsList");
                            info.PutExtra("level", level);
                            info.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            // The tapped index goes back as Selection so the list can scroll to it
                            // when reopened.
                            info.PutExtra("Selection", i);
                            StartActivity(info);
                            Finish();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }

                    // Runs whether or not the item was locked. News entries are split on '/', and
                    // an entry whose first segment equals the tapped item name is removed.
                    v = 0;

                    while (v < SplashScreen.News.Count)
                    {
                        // Slot 0 of TempDBNews is overwritten on each pass and used only for the
                        // comparison below.
                        SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(v).Split(new char[] { '/' });

                        if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                            SplashScreen.News.RemoveAt(v);

                        v++;
                    }
                }
                i++;
            }
        }

        private void List_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            // The long press only opens the popup; the deletion waits for the popup's first
            // button.
            OnMainButtonClicked(e.Position);
        }

        private void OnMainButtonClicked(int index)
        {
            // Inflate the layout of the popup window
            var popupView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.Layout_Popup, null, false);

            // Create the popup window
            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.OutsideTouchable = true;
            popupWindow.Focusable = true;
            TextView textView = popupView.FindViewById<TextView>(Resource.Id.textView1);
            popupWindow.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Transparent));
            popupWindow.AnimationStyle = Resource.Animation.popup_show;

            // Set an click listener for the Button control in the popup layout
            Button bt_option1 = (Button)popupView.FindViewById(Resource.Id.button1);

            Button bt_option2 = (Button)popupView.FindViewById(Resource.Id.button2);
            // The second button only closes the popup.
            bt_option2.Click += Bt_option2_Click;

            if (SplashScreen.Lang == "fa")
            {
                textView.Typeface = SplashScreen.font;
                ((TextView)bt_option1).Typeface = SplashScreen.font;
                ((TextView)bt_option2).Typeface = SplashScreen.font;
            }
            bt_option1.Click += delegate
            {
                try
                {
                    // Deletes the item's folder, then reloads the list and updates ListCount so
                    // later taps use the new bounds.
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(index));
                    cllv.LoadDBList();
                    ListCount = cllv.ListCount;
                    list.SetSelection(index);
                    // The language check picks which of the two messages is shown.
                    if (SplashScreen.Lang != "fa")
                    {
                        Toast.MakeText(this, "با موفقیت پاک شد", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "Deleted successfully", ToastLength.Short).Show();
                    }
                    // The popup closes only on success; after a failure it stays open.
                    popupWindow.Dismiss();
                }
                catch
                {
                    // Any exception during deletion or reload ends up here and shows the second
                    // pair of messages.
                    if (SplashScreen.Lang != "fa")
                    {
                        Toast.MakeText(this, "هنوز دانلود نشده", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "Not downloaded yet", ToastLength.Short).Show();
                    }
                }
            };

            // The list serves only as the anchor view; the popup is centred on the window.
            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        private void Bt_option2_Click(object sender, EventArgs e)
        {
            popupWindow.Dismiss();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {

            // Only a result of Ok shows the toast; other results just reach the base call.
            if (resultCode == Result.Ok)
            {
                Toast.MakeText(this, "تنظیمات با موفقیت اعمال شد", ToastLength.Long).Show();
            }

            base.OnActivityResult(requestCode, resultCode, Intent);
        }
    }
}
