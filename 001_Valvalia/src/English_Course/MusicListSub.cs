/*
 * Shows the sub-items of the level named in the starting intent, with the layout chosen by the
 * theme stored in SplashScreen. A tap opens the item in MusicPage when its zip file is already in
 * the app data folder, or in Download when it is not. Either way this activity finishes, provided
 * the item is unlocked by the SplashScreen flags or by its position. A long press opens a popup
 * that deletes the item's directory and reloads the list. The handlers share the loader in cllv
 * and the shared static state in SplashScreen.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using IO=System.IO;

namespace English_Course
{
    [Activity(Label = "", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MusicListSub : Activity
    {
        /// <summary>
        /// Loader built in OnCreate, whose ListSub entries supply the item name for each list
        /// position used by both handlers.
        /// </summary>
        ClassLoadListView cllv;
        ListView list;
        string level="";
        /// <summary>
        /// Cached item count that bounds the click loop; it is refreshed after a deletion so it
        /// matches the reloaded list.
        /// </summary>
        int ListCount;
        int Selection;
        PopupWindow popupWindow;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "white")
            {
                SetContentView(Resource.Layout.Music_List_sub);
            }
            else
            {
                SetContentView(Resource.Layout.Music_List_sub_night);
            }
            list = FindViewById<ListView>(Resource.Id.music_list_sub);
            // The intent extras must hold both "level" and "Selection": unboxing a missing
            // Selection value to int throws.
            level = (string)Intent.Extras.Get("level");
            Selection = (int)Intent.Extras.Get("Selection");
            cllv = new ClassLoadListView(this, list, level, "", "", true, false);
            ListCount = cllv.ListCount;
            // The title is the text LoadDBKey returns for the level key.
            Title = cllv.LoadDBKey(level);
            // Scrolls to the position passed in, such as the index a Download screen sends back.
            list.SetSelection(Selection);
            list.ItemClick += OnListItemClick;
            list.ItemLongClick += delegate (object sender, AdapterView.ItemLongClickEventArgs e) {
                showPopwindow1(e.Position);
            };
        }

        void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string BaseStr = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Only the iteration whose index equals the tapped position does any work, so a tap
            // runs the body once, or not at all when the position is not below ListCount.
            for (int i = 0; i < ListCount; i++)
            {
                if (e.Position != i)
                {
                    continue;
                };

                // An item opens when updateCount is "1", when Dic3 holds either key, or when it is
                // one of the first three rows. For example, position 2 always opens, while
                // position 5 needs one of the other conditions.
                if (SplashScreen.updateCount == "1"
                    || SplashScreen.Dic3.Contains("PalData8p")
                    || SplashScreen.Dic3.Contains("PLUGIN_KEY")
                    || i == 0 || i == 1 || i == 2)
                {
                    // The item's folder is ApplicationData/<name>/ and must contain <name>.zip.
                    // For item "X" that is .../X/X.zip.
                    BaseStr = BaseStr + "/" + cllv.ListSub.ElementAt(i) + "/";
                    string cmp = cllv.ListSub.ElementAt(i) + ".zip";
                    if (IO.File.Exists(IO.Path.Combine(BaseStr, cmp)))
                    {
                        // MusicPage receives the item name, its display text, the level and the
                        // index, and this list finishes so it is not left underneath.
                        Intent a = new Intent(this, typeof(MusicPage));
                        a.PutExtra("B1", cllv.ListSub.ElementAt(i));
                        a.PutExtra("A1", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                        a.PutExtra("C1", level);
                        a.PutExtra("D1", i);
                        StartActivity(a);
                        Finish();
                    }
                    else
                    {
                        // Without the zip, Download is started as a free item and carries the
                        // level and index along with the names.
                        Intent intent = new Intent(this, typeof(Download));
                        intent.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                        intent.PutExtra("page", "Music");
                        intent.PutExtra("price", "0");
                        intent.PutExtra("level", level);
                        intent.PutExtra("Selection", i);
                        intent.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                        StartActivity(intent);
                        Finish();
                    };
                }
                else if (SplashScreen.updateCount == "2" || SplashScreen.updateCount == "3")
                {
                    Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                };

                // Whether or not the item opened, News entries whose first '/'-separated field
                // equals the tapped item's name are removed. TempDBNews[0] serves as scratch space
                // for the split.
                for (int v = 0; v < SplashScreen.News.Count; v++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(v).Split(new char[] { '/' });
                    if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                    {
                        SplashScreen.News.RemoveAt(v);
                    };
                };
            };
        }


        /// <summary>
        /// Builds the remove popup for the row at index. The first button deletes that row's
        /// directory and the second only closes the popup.
        /// </summary>
        void showPopwindow1(int index)
        {
            LayoutInflater layoutInflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View view = layoutInflater.Inflate(Resource.Layout.musiclistsubremovepopup, null);
            popupWindow = new PopupWindow(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = (Resource.Style.AnimationBottomFade);
            Button button1 = (Button)view.FindViewById(Resource.Id.musiclistsubremovebutton1);
            Button button2 = (Button)view.FindViewById(Resource.Id.musiclistsubremovebutton2);
            TextView textDelete = (TextView)view.FindViewById(Resource.Id.musiclistsubremovetextView1);
            // Japanese mode applies the shared font to the popup text and both buttons.
            if (SplashScreen.Lang == "jpn")
            {
                textDelete.Typeface = SplashScreen.font;
                button1.Typeface = SplashScreen.font;
                button2.Typeface = SplashScreen.font;
            }
            button1.Click += delegate
            {
                // Any exception from the delete or the reload shows the failure toast and leaves
                // the popup open.
                try
                {
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(index));
                    cllv.LoadDBList();
                    ListCount = cllv.ListCount;
                    list.SetSelection(index);
                    if (SplashScreen.Lang != "jpn")
                    {
                        Toast.MakeText(this, "Removing successfully.", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "削除しました。", ToastLength.Short).Show();
                    };
                    popupWindow.Dismiss();
                }
                catch
                {
                    if (SplashScreen.Lang != "jpn")
                    {
                        Toast.MakeText(this, "Removing failed.", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "削除に失敗しました。", ToastLength.Short).Show();
                    };
                };
            };
            button2.Click += delegate
            {
                popupWindow.Dismiss();
            };
            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Releases this activity's managed wrapper and forces a garbage collection after the base
        /// teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Dispose();
            System.GC.Collect();
        }

        /// <summary>
        /// Only a result of Ok shows the long toast; other results do nothing beyond the base call.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Ok)
            {
                Toast.MakeText(this, "保存中です", ToastLength.Long).Show();
            };
        }
    }

}
