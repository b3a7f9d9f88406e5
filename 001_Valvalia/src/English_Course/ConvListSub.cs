/*
 * Shows the conversation entries for one level and sends each tapped entry either to ConvPage,
 * when its mp3 is already on disk, or to the Download screen. Both handlers share the
 * ClassLoadListView instance and the cached ListCount, and they read app-wide flags, font and
 * language from SplashScreen. Tapping is gated: the first three rows always open, while later rows
 * need an unlocked state. A long press opens a popup whose first button deletes that entry's
 * folder and reloads the list.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using System.IO;
using System.Linq;
using Console = System.Console;

namespace English_Course
{
    [Activity(Label = "مکالمات روزمره", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.DeviceDefault.Light")]
    public class ConvListSub : Activity
    {
        ClassLoadListView cllv;
        ListView list;
        /// <summary>
        /// Cached copy of cllv.ListCount, which bounds valid taps; it must be refreshed whenever
        /// the list reloads.
        /// </summary>
        int ListCount;
        string level = "";
        int Selection;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "dark")
            {
                SetContentView(Resource.Layout.DarkActivity_template_list);
            }
            else
            {
                SetContentView(Resource.Layout.activity_template_list);

            }
            list = FindViewById<ListView>(Resource.Id.listView1);
            // Requires the launching intent to carry a "level" string and an int "Selection"; the
            // unboxing cast throws if "Selection" is missing or not an int.
            level = Intent.Extras.Get("level") as string;
            Selection = (int)Intent.Extras.Get("Selection");
            // Builds the list for this level; the handlers below use its ListSub codes and
            // LoadDBKey lookups.
            cllv = new ClassLoadListView(this, list, level, "Conv_Sub", "", true, false);
            ListCount = cllv.ListCount;
            // The title is the display name stored under the level key, not the key itself.
            Title = cllv.LoadDBKey(level);
            list.ItemClick += delegate (object a, AdapterView.ItemClickEventArgs b)
              {
                  string path = System.Environment.GetFolderPath(
System.Environment.SpecialFolder.ApplicationData);
                  // Taps at or beyond ListCount do nothing.
                  if (b.Position < ListCount)
                  {
                      // Rows 0 to 2 always open; other rows need updateCount "0" or "1", or a Dic3
                      // entry containing "Full" or "Conv_Sub".
                      if (SplashScreen.updateCount == "0" || SplashScreen.updateCount == "1"
                          || SplashScreen.Dic3.Contains("Full") || SplashScreen.Dic3.Contains("Conv_Sub")
                          || b.Position == 0 || b.Position == 1 || b.Position == 2)
                      {
                          // Each entry lives in its own folder named after its code, so code "C12"
                          // is looked up as ApplicationData/C12/C12.mp3.
                          path = path + "/" + cllv.ListSub.ElementAt(b.Position) + "/";
                          string fileName = cllv.ListSub.ElementAt(b.Position) + ".mp3";
                          if (File.Exists(Path.Combine(path, fileName)))
                          {
                              Intent intent = new Intent(this, typeof(ConvPage));
                              intent.PutExtra("level", level);
                              intent.PutExtra("codeID", cllv.ListSub.ElementAt(b.Position));
                              intent.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(b.Position)));
                              // The tapped position is passed on so the next screen can hand it
                              // back, and the list can scroll to it again.
                              intent.PutExtra("Selection2", b.Position);
                              StartActivity(intent);
                              // Finish ends this list screen; coming back requires starting it
                              // again with a "Selection" extra.
                              Finish();
                          }
                          else
                          {
                              Intent intent = new Intent(this, typeof(Download));
                              intent.PutExtra("level", level);
                              intent.PutExtra("NameEng", cllv.ListSub.ElementAt(b.Position));
                              intent.PutExtra("page", "Conversation");
                              intent.PutExtra("Selection", b.Position);
                              intent.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(b.Position)));
                              StartActivity(intent);
                              Finish();
                          }
                      }
                      else if (SplashScreen.updateCount == "2")
                      {
                          Toast.MakeText(this, SplashScreen.MessageF2
                      , ToastLength.Short).Show();
                      }
                      else
                      {
                          Toast.MakeText(this, SplashScreen.getString
                      , ToastLength.Short).Show();
                      }

                      // This runs even when access was refused. It drops News entries whose first
                      // '/'-separated field equals the tapped code, using TempDBNews[0] as scratch
                      // space.
                      for (int k = 0; k < SplashScreen.News.Count; k++)
                      {
                          SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(k).Split('/');
                          if (SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(b.Position))
                          {
                              SplashScreen.News.RemoveAt(k);
                          }
                      }
                  }
              };

            list.ItemLongClick += delegate (object a, AdapterView.ItemLongClickEventArgs b)
              {
                  LongclickDialog(b.Position);
              };
            list.SetSelection(Selection);
        }
        /// <summary>
        /// Holds the most recent popup so d_Click can dismiss it; each long press replaces it.
        /// </summary>
        private PopupWindow popupWindow;

        private void d_Click(object sender, EventArgs e)
        {
            popupWindow.Dismiss();
        }

        void LongclickDialog(int index)
        {
            var view = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.LongpressClickPopup, null);
            // -1 and -2 are the Android match-parent width and wrap-content height.
            popupWindow = new PopupWindow(view, -1, -2, true);
            popupWindow.OutsideTouchable = true;
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.AnimationStyle = Resource.Style.AnimatePopUp;
            Button downloadChoice = view.FindViewById<Button>(Resource.Id.button1);
            Button deleteChoice = view.FindViewById<Button>(Resource.Id.button2);
            TextView cancel = view.FindViewById(Resource.Id.buttonC) as TextView;
            // Deleting the folder and reloading the list changes the row count, so ListCount is
            // refreshed to keep tap bounds in step. If any step throws, the "already removed"
            // message is shown and the popup stays open.
            downloadChoice.Click += delegate
            {
                try
                {
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(index));
                    cllv.LoadDBList();
                    ListCount = cllv.ListCount;
                    list.SetSelection(index);
                    if (SplashScreen.Lang != "en")
                    {
                        Toast.MakeText(this, "فقط فایل انتخاب شده با موفقیت حذف شد", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "The ONLY selected File was DELETED Successfully", ToastLength.Short).Show();
                    }
                    popupWindow.Dismiss();
                }
                catch
                {
                    if (SplashScreen.Lang != "en")
                    {
                        Toast.MakeText(this, "فایل انتخاب شده از قبل حذف شده", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "The selected file has already / n been removed", ToastLength.Short).Show();
                    }
                }
            };


            // The second button only closes the popup.
            deleteChoice.Click += d_Click;
            // The custom font is applied only for "fa", while the messages above switch on whether
            // Lang is "en".
            if (SplashScreen.Lang == "fa")
            {
                cancel.Typeface = SplashScreen.font;
                deleteChoice.Typeface = SplashScreen.font;
                downloadChoice.Typeface = SplashScreen.font;
            }

            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();
            GC.Collect();
        }
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {

            // Shows this message only when the returning activity reports Result.Ok; the base
            // handler runs in every case.
            if (resultCode == Result.Ok)
            {
                Toast.MakeText(this, "Verification failed; user was not verified.", ToastLength.Long).Show();

            }

            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
