/*
 * Shows a list of items and routes each tap by state held in SplashScreen. Tapping an item opens
 * EnglishTripM when its mp3 is already on disk, or hands off to Download when it is not. Language,
 * access flags and the News list are read from SplashScreen statics, and News is also changed
 * here. The cllv, list, ListCount and popupWindow fields are shared with the nested DeleteHandler,
 * which lets a long press delete an item and reload the list. Two action bar buttons start
 * Download for a fixed item or open EnglishTripConv.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using System.IO;
using System.Linq;

namespace English_Course
{
    [Activity(Label = "انگلیسی در سفر", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class EnglishTrip : Activity
    {
        View actionBar;
        int Selection;
        /// <summary>
        /// Source of the item names (ListSub), their keys (LoadDBKey) and the item count;
        /// DeleteHandler reloads it after a delete.
        /// </summary>
        ClassLoadListView cllv;
        ListView list;
        PopupWindow popupWindow;
        /// <summary>
        /// Cached copy of cllv.ListCount that bounds the tap loop; it must be refreshed whenever
        /// cllv reloads.
        /// </summary>
        int ListCount;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "Night")
                SetContentView(Resource.Layout.LayoutFaslNight);
            else
                SetContentView(Resource.Layout.LayoutFasl);
            list = FindViewById<ListView>(Resource.Id.list);
            // The caller must supply "Selection" as an int extra; if it is missing, the unboxing
            // cast throws before the screen is built. The tap handler sends its own index under
            // this key to Download.
            Selection = (int)Intent.Extras.Get("Selection");

            #region Load Catecory
            // Only the second argument depends on language; the other four arguments are the same
            // for both.
            if (SplashScreen.Lang == "fa")
                cllv = new ClassLoadListView(this, list, "233", "233-", "", true, false);
            else
                cllv = new ClassLoadListView(this, list, "233", "233-en", "", true, false);
            ListCount = cllv.ListCount;
            #endregion

            if (SplashScreen.Lang != "fa")
                Title = Resources.GetString(Resource.String.ET);
            actionBar = LayoutInflater.Inflate(Resource.Layout.Label, null);
            // The custom view is aligned right and vertically centred; it is shown only once
            // ShowCustom is toggled on below.
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));

            // ShowCustom is flipped, not simply set, so this relies on it being off at this point.
            ToggleDisplayOptions(ActionBarDisplayOptions.ShowCustom);

            #region Setting ActionBar
            ImageButton ImageButton1 = actionBar.FindViewById<ImageButton>(Resource.Id.imageButton1);
            ImageButton1.SetImageResource(Resource.Drawable.me);
            ImageButton ImageButton2 = actionBar.FindViewById<ImageButton>(Resource.Id.imageButton2);
            ImageButton2.SetImageResource(Resource.Drawable.men);
            #endregion

            #region Buttons
            ImageButton1.Click += ImageButton1_Click;
            ImageButton2.Click += ImageButton2_Click;
            #endregion

            // Restores the scroll position to the index passed in by the caller.
            list.SetSelection(Selection);
            list.ItemClick += List_ItemClick;
            list.ItemLongClick += List_ItemLongClick;
        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string media;
            // The loop only finds the row whose index equals e.Position; a position at or beyond
            // ListCount does nothing, including no News cleanup.
            for (int i = 0; i < ListCount; i++)
            {
                if (e.Position == i)
                {
                    // Rows 0 and 1 always pass this check; any other row needs one of the two
                    // updateCount values or one of the two Dic3 entries.
                    if (SplashScreen.updateCount == "f2" || SplashScreen.updateCount == "ghm"
                        || SplashScreen.Dic3.Contains("C88") || SplashScreen.Dic3.Contains("C92")
                        || i == 0 || i == 1)
                    {
                        // With item name N the checked file is ApplicationData/N/N.mp3, so each
                        // item has its own folder named after itself.
                        path = path + "/" + cllv.ListSub.ElementAt(i) + "/";
                        media = cllv.ListSub.ElementAt(i) + ".mp3";
                        if (File.Exists(Path.Combine(path, media)))
                        {
                            Intent intent = new Intent(this, typeof(EnglishTripM));
                            intent.PutExtra(StringTable.Get(2536), cllv.ListSub.ElementAt(i));
                            intent.PutExtra("Key", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            StartActivity(intent);
                        }
                        else
                        {
                            // Download gets the item name, its key, the category and this row
                            // index, and this activity finishes.
                            Intent intent = new Intent(this, typeof(Download));
                            intent.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                            intent.PutExtra("page", "EnglishTrip");
                            intent.PutExtra("Mode", "down");
                            intent.PutExtra("Cb", "233");
                            intent.PutExtra("Selection", i);
                            intent.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            StartActivity(intent);
                            Finish();
                        }
                    }
                    else if (SplashScreen.updateCount == "b")
                    {
                        Toast.MakeText(this, SplashScreen.MessageF2, ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }

                    // This cleanup runs for the tapped row whatever the check above decided.
                    // TempDBNews[0] is scratch space: an entry "N/x" splits to ["N","x"] and is
                    // removed when its first segment equals the item name.
                    for (int v = 0; v < SplashScreen.News.Count; v++)
                    {
                        SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(v).Split(new char[] { '/' });
                        if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                            SplashScreen.News.RemoveAt(v);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same check as a row tap but without the row 0/1 exemption, and always asks
        /// Download for item "233_26".
        /// </summary>
        private void ImageButton1_Click(object sender, System.EventArgs e)
        {
            if (SplashScreen.updateCount == "f2" || SplashScreen.updateCount == "ghm"
                || SplashScreen.Dic3.Contains("C88") || SplashScreen.Dic3.Contains("C92"))
            {
                Intent intent = new Intent(this, typeof(Download));
                intent.PutExtra("NameEng", "233_26");
                intent.PutExtra("page", "EnglishTrip");
                intent.PutExtra("Mode", "down");
                intent.PutExtra("Cb", "233");
                // The value of "Name" depends on language, while NameEng and Cb stay fixed.
                if (SplashScreen.Lang == "fa")
                    intent.PutExtra("Name", "163");
                else
                    intent.PutExtra("Name", "233");
                StartActivity(intent);
                Finish();
            }
            else if (SplashScreen.updateCount == "b")
            {
                Toast.MakeText(this, SplashScreen.MessageF2, ToastLength.Short).Show();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            // The fields are cleared after the base teardown, so any handler that runs later sees
            // null.
            System.GC.Collect();
            cllv = null;
            list = null;
        }

        private void ImageButton2_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent(this, typeof(EnglishTripConv));
            StartActivity(intent);
        }

        private void List_ItemLongClick(object sender, Android.Widget.AdapterView.ItemLongClickEventArgs e)
        {
            ShowDeletePopup(e.Position);
        }

        /// <summary>
        /// A new handler per long press stores the pressed index, so the popup's delete button acts
        /// on that row. The popup is kept in a field so that both buttons can dismiss it.
        /// </summary>
        private void ShowDeletePopup(int index)
        {
            EnglishTrip.DeleteHandler deleteHandler = new DeleteHandler();
            deleteHandler.owner = this;
            deleteHandler.index = index;
            LayoutInflater inflater = (LayoutInflater)GetSystemService(LayoutInflaterService);
            View popupView = inflater.Inflate(Resource.Layout.pwLay, null);
            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new Android.Graphics.Drawables.ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.AnimationPop;
            Button PPDel = popupView.FindViewById<Button>(Resource.Id.pwDel);
            Button PPCl = popupView.FindViewById<Button>(Resource.Id.pwCl);
            TextView lbl = popupView.FindViewById<TextView>(Resource.Id.txtv);
            // The custom font is applied only for Persian, on all three popup views.
            if (SplashScreen.Lang == "fa")
            {
                lbl.Typeface = SplashScreen.font;
                PPDel.Typeface = SplashScreen.font;
                PPCl.Typeface = SplashScreen.font;
            }
            PPDel.Click += deleteHandler.PPDel_Click;
            PPCl.Click += PPCl_Click;
            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        private void ToggleDisplayOptions(ActionBarDisplayOptions option)
        {
            // XOR flips only the bits in option, and the mask passed to SetDisplayOptions makes
            // only those bits change. For example, with ShowCustom off, XOR sets it and the other
            // options stay as they were.
            ActionBarDisplayOptions options = ActionBar.DisplayOptions;
            options = options ^ option;
            ActionBar.SetDisplayOptions(options, option);
        }

        private void PPCl_Click(object sender, System.EventArgs e)
        {
            popupWindow.Dismiss();
        }

        /// <summary>
        /// Holds the index and owner that a click event cannot carry; it reaches the owner's
        /// private fields because it is nested.
        /// </summary>
        private sealed class DeleteHandler
        {
            public int index;
            public EnglishTrip owner;

            internal void PPDel_Click(object sender, System.EventArgs e)
            {
                try
                {
                    // The order matters: delete the item's folder, reload the list, then refresh
                    // ListCount so that later taps use the new count.
                    owner.cllv.DeleteDirectory(owner.cllv.ListSub.ElementAt(index));
                    owner.cllv.LoadDBList();
                    owner.ListCount = owner.cllv.ListCount;
                    owner.list.SetSelection(index);
                    if (SplashScreen.Lang != "fa")
                    {
                        Toast.MakeText(owner, "File deleted!", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(owner, "فایل حذف شد!", ToastLength.Short).Show();
                    }
                    owner.popupWindow.Dismiss();
                }
                catch
                {
                    if (SplashScreen.Lang != "fa")
                    {
                        Toast.MakeText(owner, "file not found!", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(owner, "فایل پیدا نشد!", ToastLength.Short).Show();
                    }
                }
            }
        }
    }
}
