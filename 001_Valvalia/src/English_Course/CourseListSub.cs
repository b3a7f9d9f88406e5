/*
 * Shows the units of one course level, using the names and count that ClassLoadListView supplies.
 * A tap on a unit either opens its lesson list or starts a download, depending on whether the
 * unit's first PDF exists under application data. The ClassLoadListView built in OnCreate is
 * shared state: the click, long-click and delete handlers all read its ListSub names and count. A
 * long press opens a popup whose delete button removes the unit's folder and reloads the list, and
 * a separate help popup shows localized help text. Both navigation paths finish this activity and
 * pass the level and row position on.
 */
using System;
using System.IO;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;
using Android.Content.Res;
using Android.Media;
using Java.Lang;
using Java.IO;
using String = System.String;
using Android.Util;
using Android.Graphics.Text;
using Android.Text.Style;
using Android.Provider;

namespace English_Course
{
    /// <summary>
    /// The Persian label is only the initial title; OnCreate replaces it with the level's name
    /// returned by LoadDBKey.
    /// </summary>
    [Activity(Label = "دوره های سطح مقدماتی", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CourseListSub : Activity
    {
        string[,] title;
        string level;
        private string[][] dbl1;
        /// <summary>
        /// Created once in OnCreate and read by every handler for unit names (ListSub) and for
        /// database lookups.
        /// </summary>
        ClassLoadListView cllv;
        ListView list;
        /// <summary>
        /// Cached copy of cllv.ListCount; the delete handler refreshes it after reloading the list,
        /// because the list may change.
        /// </summary>
        int ListCount;
        /// <summary>
        /// Row to scroll to when the screen opens, taken from the "Selection" extra and forwarded
        /// again when leaving.
        /// </summary>
        int Selection;
        /// <summary>
        /// Kept as fields so the close handlers can dismiss them; each show call replaces the
        /// previous instance.
        /// </summary>
        PopupWindow popupWindowHelp, popupWindow;
        static int arrayLength = 8;
        protected override void OnCreate(Bundle bundle)
        {
            Typefaces.Apply(this);
            base.OnCreate(bundle);
            // A MyTheme value of "-2" picks the alternate layout; both layouts must contain the
            // ListSub id.
            if (SplashScreen.MyTheme == "-2")
            {
                SetContentView(Resource.Layout.CourseListSubLayout1);
            }
            else
            {
                SetContentView(Resource.Layout.CourseListSubLayout);
            }
            list = FindViewById<ListView>(Resource.Id.ListSub);
            // Extras must hold "Level" and an int "Selection"; if "Selection" is missing, the
            // (int) unboxing of null throws.
            level = (string)Intent.Extras.Get("Level");
            Selection = (int)Intent.Extras.Get("Selection");
            // The exercise and progress labels handed to ClassLoadListView follow the app
            // language: Persian for "fa", English otherwise.
            if (SplashScreen.Lang == "fa")
            {
                cllv = new ClassLoadListView(this, list, level, "تمرین ها: ", "پیشرفت: ", true, false);
            }
            else
            {
                cllv = new ClassLoadListView(this, list, level, "Exercises: ", "Progress: ", true, false);
            }
            
            ListCount = cllv.ListCount;
            base.Title = cllv.LoadDBKey(level);
            // Runs after the adapter is filled, so coming back from a lesson or download screen
            // lands near the row that was tapped.
            list.SetSelection(Selection);
            list.ItemClick += List_ItemClick;
            list.ItemLongClick += List_ItemLongClick;
        }

        private void List_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            string path, Dir;
            int i;
            path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // Each index is visited, but only the one equal to e.Position does the work; tapping
            // row 4 acts only when i == 4.
            for (i = 0; i < ListCount; i++)
            {

                if (e.Position == i)
                {
                    // Rows 0, 1 and 2 always pass this gate; any other row passes only if one of
                    // the listed SplashScreen values matches, otherwise the SplashScreen.getString
                    // toast is shown.
                    if (SplashScreen.updateCount == "UPDATE_COUNT_1" || SplashScreen.updateCount == "UPDATE_COUNT_2"
                        || SplashScreen.updateCount == "UPDATE_COUNT_3" || SplashScreen.updateCount == "3"
                        || SplashScreen.Dic3.Contains("PLACEHOLDER_ACCESS_KEY") || SplashScreen.Dic3.Contains("English Course Online")
                        || i == 0 || i == 1 || i == 2)
                    {
                        // A unit counts as downloaded when "<name>0.pdf" exists in its own folder;
                        // for a unit named "Unit1" the check is ApplicationData/Unit1/Unit10.pdf.
                        path = path + "/" + cllv.ListSub.ElementAt(i) + "/";
                        Dir = cllv.ListSub.ElementAt(i) + "0.pdf";
                        if (System.IO.File.Exists(System.IO.Path.Combine(path, Dir)))
                        {
                            // IsLessonOpen decides whether a downloaded unit may be viewed; a
                            // locked unit gets a toast in the current language.
                            if (cllv.IsLessonOpen(i))
                            {
                                // The lesson screen receives the level, the unit's name as "Lvl",
                                // and this row index for returning.
                                var intent3 = new Intent(this, typeof(CourseListLesson));
                                intent3.PutExtra("Level", level);
                                intent3.PutExtra("Lvl", cllv.ListSub.ElementAt(i));
                                intent3.PutExtra("Selection", i);
                                StartActivity(intent3);
                                this.Finish();

                            }
                            else
                            {
                                if (SplashScreen.Lang == "fa")
                                {
                                    Toast.MakeText(this, Resource.String.cantview, ToastLength.Short).Show();
                                }
                                else
                                {
                                    Toast.MakeText(this, Resource.String.cantview1, ToastLength.Short).Show();
                                }
                            }
                        }
                        else
                        {
                            // A unit without its file goes to Download, which gets the English
                            // name, the display name from LoadDBKey, a "CoursesList" page tag, the
                            // level and the row.
                            var intent = new Intent(this, typeof(Download));
                            intent.PutExtra("NameEng", cllv.ListSub.ElementAt(i));
                            intent.PutExtra("page", "CoursesList");
                            intent.PutExtra("level", level);
                            intent.PutExtra("Selection", i);
                            intent.PutExtra("Name", cllv.LoadDBKey(cllv.ListSub.ElementAt(i)));
                            StartActivity(intent);
                            this.Finish();
                        }
                    }
                    else
                    {
                        Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                    }
                }
                //news
                for (int v = 0; v < SplashScreen.News.Count; v++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(v).Split('/');
                    if (e.Position == i && SplashScreen.TempDBNews[0][0] == cllv.ListSub.ElementAt(i))
                    {
                        SplashScreen.News.RemoveAt(v);
                        v--;
                    }
                }
            }
        }
           
        

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Disposes the activity's wrapper and forces a collection once the platform teardown
            // in base.OnDestroy has run.
            Dispose();
            GC.Collect();
        }

        void ActionBar_NavigationItemSelected(object sender, EventArgs e)
        {
            ShowHelpPopup();
        }

        void ToggleDisplayOption(ActionBarDisplayOptions option)
        {
            // XOR flips only the bits in option, and passing option as the mask limits the change
            // to them; if ShowTitle is set, one call hides the title and the next shows it again.
            ActionBarDisplayOptions status = ActionBar.DisplayOptions ^ option;
            ActionBar.SetDisplayOptions(status, option);
        }

        /// <summary>
        /// Inflates a fresh help popup on each call; Persian keeps the layout's texts and applies
        /// the shared font, while English overrides the title and button text.
        /// </summary>
        void ShowHelpPopup()
        {
            View popupView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.PopupWindowAbOutLayout, null);
            // Being focusable, having a background drawable and being OutsideTouchable lets a tap
            // outside or the back key dismiss the popup.
            popupWindowHelp = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;
            popupWindowHelp.AnimationStyle = Resource.Style.MyAnimation;
            Button bt = (Button)popupView.FindViewById(Resource.Id.btClose);
            TextView tv = (TextView)popupView.FindViewById(Resource.Id.txtAbOut);
            TextView txtTitle = (TextView)popupView.FindViewById(Resource.Id.txtTitleBox);
            if (SplashScreen.Lang == "fa")
            {
                bt.Typeface = SplashScreen.font;
                tv.Typeface = SplashScreen.font;
                txtTitle.Typeface = SplashScreen.font;
            }
            else
            {
                txtTitle.Text = "Help";
                bt.Text = Application.Context.Resources.GetString(Resource.String.loss1);
            }
            if (SplashScreen.Lang == "fa")
            {
                tv.Text = Application.Context.Resources.GetString(Resource.String.lsubdesc);
            }
            else
            {
                tv.Text = Application.Context.Resources.GetString(Resource.String.lsubdesc1);
            }
            
            bt.Click += BtClose_Click;

            // The list serves only as the anchor that supplies a window; the popup is centered on
            // screen.
            popupWindowHelp.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        void List_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            ShowLongClickPopup(e.Position);
        }

        /// <summary>
        /// The position is captured by the delete delegate below, so each popup acts on the row
        /// that was long-pressed.
        /// </summary>
        void ShowLongClickPopup(int position)
        {
            var CustomHolderView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.PopupWindowLongClick, null);
            popupWindow = new PopupWindow(CustomHolderView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.MyAnimation;
            Button btDelete = (Button)CustomHolderView.FindViewById(Resource.Id.btDelete);
            Button btLose = (Button)CustomHolderView.FindViewById(Resource.Id.btLose);
            TextView txtTitle = (TextView)CustomHolderView.FindViewById(Resource.Id.txtTitleBox);
            if (SplashScreen.Lang == "fa")
            {
                txtTitle.Typeface = SplashScreen.font;
                btDelete.Typeface = SplashScreen.font;
                btLose.Typeface = SplashScreen.font;
            }
            btDelete.Click += delegate {
                try
                {
                   
                    // Deletes the unit's folder, reloads the list and refreshes ListCount before
                    // restoring the scroll position; if any step throws, the catch shows a
                    // localized error and leaves the popup open.
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(position));
                    cllv.LoadDBList();
                    ListCount = cllv.ListCount;
                    list.SetSelection(position);
                    if (SplashScreen.Lang != "fa")
                    {
                        Toast.MakeText(this, "Deleted.", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "حذف شد.", ToastLength.Short).Show();
                    }
                    popupWindow.Dismiss();

                }
                catch
                {
                    if (SplashScreen.Lang == "fa")
                    {
                        Toast.MakeText(this, Application.Context.Resources.GetString(Resource.String.delete_err_msg), ToastLength.Short).Show();

                    }
                    else
                    {
                        Toast.MakeText(this, Application.Context.Resources.GetString(Resource.String.delete_err_msg1), ToastLength.Short).Show();

                    }
                }
                
            };

            btLose.Click += BtLose_Click;

            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Closes the long-click popup without deleting anything.
        /// </summary>
        private void BtLose_Click(object sender, EventArgs e)
        {
            popupWindow.Dismiss();
        }

        private void BtClose_Click(object sender, EventArgs e)
        {
            popupWindowHelp.Dismiss();
        }
    }
}
