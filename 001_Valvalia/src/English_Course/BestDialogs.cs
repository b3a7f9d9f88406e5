/*
 * Lists best-dialog entries loaded through ClassLoadListView and lets the user open, download,
 * delete or shuffle-play them. A tap opens BestDialogsM when the entry's file already sits under
 * the app data folder; otherwise it hands off to the Download activity and closes this one. A long
 * press opens a popup whose delete button removes the entry's folder and reloads the list. The
 * action-bar button toggles auto-play: FillRandomList builds a shuffled order, RealSpeak plays one
 * clip, and OnCompletion chains to the next clip until the order runs out. The player, i,
 * randomnumbersQ, AutoPlay and isPlayingAuto fields are shared by these paths, and row taps are
 * ignored while auto-play runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Media;
using Uri = Android.Net.Uri;

namespace English_Course
{
    [Activity(Label = "دیالوگ های ماندگار",Theme = "@android:style/Theme.DeviceDefault.Light",ScreenOrientation =ScreenOrientation.Portrait)]
    public class BestDialogs : Activity,MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// The one active clip player; the paths that end playback stop it, release it and set it
        /// to null before RealSpeak creates a new one.
        /// </summary>
        MediaPlayer player = null;
        View actionBar = null;
        ClassLoadListView cllv = null;
        ListView list=null;
        /// <summary>
        /// Row count copied from cllv and refreshed after a delete; JournalItemClicked scans only
        /// this many positions.
        /// </summary>
        int ListCount = 0;
        int Selection = 0;

        /// <summary>
        /// AutoPlay mirrors the play/stop icon, while isPlayingAuto makes JournalItemClicked ignore
        /// taps; the button handler and OnCompletion set both together.
        /// </summary>
        bool AutoPlay = false;
        ImageButton actionButon;
        string[][] dbmovie = new string[1][];
        bool isPlayingAuto=false;
        private PopupWindow popupWindow;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The theme flag from SplashScreen picks between two layouts, and both must contain
            // ListView1.
            if (SplashScreen.MyTheme == "false")
            {
                SetContentView(Resource.Layout.lessonslayout);
            }
            else
            {
                SetContentView(Resource.Layout.lessonslayoutM);
            }

            list =FindViewById<ListView>(Resource.Id.ListView1);
            // In Persian mode the loader gets BestDialogM as its second name; otherwise it gets
            // BestDialog twice.
            if (SplashScreen.Lang == "fa")
            {
                cllv = new ClassLoadListView(this, list, "BestDialog", "BestDialogM", "", true, false);
                Title = "دیالوگ های ماندگار";
            }
            else
            {
                cllv = new ClassLoadListView(this, list, "BestDialog", "BestDialog", "", true, false);
                Title = "Best Dialogs";
            }

            // Scrolls the list to the row index the launching intent carries under "Selection".
            Selection = (int)Intent.Extras.Get("Selection");
            ListCount = cllv.ListCount;

            ((AdapterView)list).SetSelection(Selection);
            ((AdapterView)list).ItemClick += JournalItemClicked;
            ((AdapterView)list).ItemLongClick += JournalItemLongClicked;

            actionBar = LayoutInflater.Inflate(Resource.Layout.action_bar, null);
            // Places the inflated custom view right-aligned and vertically centred in the action
            // bar.
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
            ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);

            actionButon =(ImageButton) actionBar.FindViewById(Resource.Id.actionButton);
            ((ImageView)actionButon).SetImageResource(Resource.Drawable.play);
            ((ImageView)actionButon).Click += delegate
            {
                // With no clips to play, the button only shows a message and leaves the auto-play
                // state unchanged.
                if (cllv.BestDialogs.Count == 0)
                {
                    if (SplashScreen.Lang == "fa")
                    {
                        Toast.MakeText(this, "این بخش توسط مدرس تغییر کرده است ، نسخه مناسب تر از نرم افزار باید دریافت کنید", ToastLength.Short).Show();
                    }
                    else
                    {
                           Toast.MakeText(this, "This Section was deleted by Mentor, You must download new content", ToastLength.Short).Show();
                    }
                    
                    return;

                }

                // Every press restarts at step 0 and builds a new shuffle, including the press
                // that stops playback.
                i = 0;
                FillRandomList(cllv.BestDialogs.Count);

                if (!AutoPlay)
                {
                    AutoPlay = true;
                    ((ImageView)actionButon).SetImageResource(Resource.Drawable.stop);
                }
                else
                {
                    AutoPlay = false;
                    ((ImageView)actionButon).SetImageResource(Resource.Drawable.play);
                }

                if (AutoPlay)
                {
                    isPlayingAuto = true;
                    RealSpeak(i);
                }
                else
                {
                    isPlayingAuto = false;
                    // Stopping releases the current clip at once; OnCompletion will not run for
                    // it, so no further clip is chained.
                    if (player!=null)
                    {
                        player.Pause();
                        player.Stop();
                        player.Release();
                        player = null;
                    }
                }

            };

        }

        private void ToggleDisplayOption(ActionBarDisplayOptions option)
        {
            // XOR flips only the given bit. For example, if ShowTitle is set and ShowCustom is
            // not, the result adds ShowCustom, and a second call removes it again. The mask
            // argument keeps every other option as it was.
            ActionBarDisplayOptions options = ActionBar.DisplayOptions ^ option;
            ActionBar.SetDisplayOptions(options, option);
        }

        void JournalItemClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Taps are blocked during auto-play so that opening or downloading an entry cannot
            // start over the running clip chain.
            if (isPlayingAuto == true)
            {
                return;
            }

            string folder33 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // The loop acts only when ij equals the tapped position, so the body below runs at
            // most once.
            for (int ij = 0; ij < ListCount; ij++)
            {
                if (e.Position != ij)
                {
                    continue;
                }

                string name = cllv.ListSub.ElementAt(ij);

                // The entry is open when updateCount is "2" or Dic3 holds either section key; the
                // first two rows are always open.
                if (SplashScreen.updateCount == "2" || SplashScreen.Dic3.Contains("BestDialog") || SplashScreen.Dic3.Contains("BestDialogM") || ij == 0 || ij == 1)
                {
                    // For a name such as "abc", this checks <app data>/abc/abc_BestDialog.
                    folder33 = folder33 + "/" + name + "/";
                    string path23 = System.IO.Path.Combine(folder33, name + "_BestDialog");

                    if (System.IO.File.Exists(path23))
                    {
                        Intent pre = new Intent(this, typeof(BestDialogsM));
                        pre.PutExtra("code", name);
                        pre.PutExtra("titlemovie", cllv.LoadDBKey(name));
                        StartActivity(pre);
                    }
                    else
                    {
                        // The download screen gets the entry name, its display name and the row
                        // index, and Finish closes this list.
                        Intent pre2 = new Intent(this, typeof(Download));
                        pre2.PutExtra("NameEng", name);
                        pre2.PutExtra("page", "BestDialogs");
                        pre2.PutExtra("Key", "vocab");
                        pre2.PutExtra("Name", cllv.LoadDBKey(name));
                        pre2.PutExtra("Selection", ij);
                        StartActivity(pre2);
                        Finish();
                    }
                }
                else if (SplashScreen.updateCount == "0" || SplashScreen.updateCount == "3")
                {
                    Toast.MakeText(this, SplashScreen.MessageF1, ToastLength.Short).Show();
                }
                else
                {
                    Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                }

                // Each news entry is split on '/', and the entry is removed when its first segment
                // equals the tapped name.
                int iw = 0;
                while (iw < SplashScreen.News.Count)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News[iw].Split('/');
                    if (SplashScreen.TempDBNews[0][0] == name)
                    {
                        SplashScreen.News.RemoveAt(iw);
                    }
                    iw++;
                }
            }

        }


        void JournalItemLongClicked(object sender, AdapterView.ItemLongClickEventArgs e)
        {

            showPopupWindow(e.Position);
        }



        private void showPopupWindow(int pos)
        {
            // inflate the layout of the popup window
            // create the popup window

            LayoutInflater inflater = (LayoutInflater)GetSystemService(Context.LayoutInflaterService);
            View popupView2 = inflater.Inflate(Resource.Layout.popup_layout, null);
            // The final true makes the popup focusable. Setting a background drawable together
            // with OutsideTouchable lets a touch outside dismiss it.
            popupWindow = new PopupWindow(popupView2, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.PopupAnimation;

            TextView errtv = (TextView)popupView2.FindViewById(Resource.Id.errtxt);
            if (SplashScreen.Lang == "fa")
            {
                errtv.Typeface = SplashScreen.font;
            }


            Button delete = (Button)popupView2.FindViewById(Resource.Id.errob1);
            if(SplashScreen.Lang == "fa")
            {
                ((TextView)delete).Typeface = SplashScreen.font;
            }
            ((View)delete).Click += delegate
            {
                try
                {
                    // Deletes the folder of the entry at the long-pressed row, then reloads the
                    // list so ListCount and ListSub match the new contents.
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(pos));
                    cllv.LoadDBList();
                    ListCount = cllv.ListCount;
                    ((AdapterView)list).SetSelection(pos);
                    // Any playing clip is released here because it may belong to the deleted
                    // entry.
                    if (player != null)
                    {
                        player.Stop();
                        player.Release();
                        player = null;
                    }

                    if (SplashScreen.Lang == "fa")
                    {
                        Toast.MakeText(this, "حذف گردید", ToastLength.Short).Show();
                    }
                    else
                    {

                        Toast.MakeText(this, "Deleted", ToastLength.Short).Show();

                        
                    }

                    popupWindow.Dismiss();
                }
                catch
                {
                    // Any exception in the delete steps ends up here and leaves the popup open.
                    if (SplashScreen.Lang == "fa")
                    {
                        Toast.MakeText(this, "مسیر فایل یافت نشد", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "Path Not Found", ToastLength.Short).Show();
                    }
                }
            };




            // The second button only closes the popup, through Button_Click.
            Button help = (Button)popupView2.FindViewById(Resource.Id.errob2);
            if (SplashScreen.Lang == "fa")
            {
                ((TextView)help).Typeface = SplashScreen.font;
            }
            ((View)help).Click += Button_Click;


            // show the popup window
            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);

        }

        /// <summary>
        /// Called by the player when a clip ends; this drives auto-play by advancing i through the
        /// shuffled order.
        /// </summary>
        public void OnCompletion(MediaPlayer mp)
        {
            i++;
            // For example, with 3 clips, completions move i to 1 and 2, which play the next clip;
            // at 3 the else branch ends auto-play.
            if (i < cllv.BestDialogs.Count)
            {
                if (player != null)
                {
                    player.Stop();
                    player.Release();
                    player = null;
                    RealSpeak(i);
                }
                else
                {
                    RealSpeak(i);
                }


            }
            else
            {
                // After the last clip, the player is freed and the button returns to its play
                // state so a new press starts a fresh shuffle.
                if (player != null)
                {
                    player.Stop();
                    player.Release();
                    player = null;
                }
                isPlayingAuto = false;
                AutoPlay = false;
                ((ImageView)actionButon).SetImageResource(Resource.Drawable.play);
            }

        }

        int i = 0;
        Uri uri = null;

        /// <summary>
        /// Plays step jj of the shuffled order; the caller must have run FillRandomList and
        /// released any earlier player.
        /// </summary>
        public void RealSpeak(int jj)
        {
            // The step is mapped through the shuffle: with randomnumbersQ = [2,0,1], step 0 plays
            // BestDialogs[2].
            uri = Uri.Parse(cllv.BestDialogs.ElementAt(randomnumbersQ.ElementAt(jj)));

            player = new MediaPlayer();

            if (player != null)
            {
                player.SetDataSource(this, uri);
                player.SetOnCompletionListener(this);
                // Prepare loads the source synchronously, so Start can follow immediately;
                // registering this activity as the completion listener chains the next clip.
                player.Prepare();
                player.Start();
            }
        }

        public override void OnBackPressed()
        {
                if (player != null)
                {
                    // The player is released here only during auto-play before the activity
                    // finishes.
                    if (isPlayingAuto == true)
                    {
                        player.Stop();
                        player.Release();
                        player = null;
                    }
                    
                }

                Finish();
           
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Dispose and a forced garbage collection follow the base teardown.
            Dispose();
            System.GC.Collect();

        }

        Random rr = null;
        List<int> randomnumbersQ = null;

        public int RandNumber(int max)
        {
            return rr.Next(max);
        }

        /// <summary>
        /// Builds a random permutation of 0..max-1 by drawing numbers and keeping only those not
        /// yet present. For example, with max=3, the draws 2, 2, 0, 1 give [2,0,1]. With max=0, the
        /// list stays empty.
        /// </summary>
        public void FillRandomList(int max)
        {

            rr = new Random();

            randomnumbersQ = new List<int>();

            int l;
            // The counter advances only when a new number is accepted, so the loop runs until all
            // max values have been drawn.
            for (int i = 0; i < max;)
            {
                l = RandNumber(max);
                if (!randomnumbersQ.Contains(l))
                {
                    randomnumbersQ.Add(l);
                    i++;
                }
            }

        }





        void Button_Click(object sender, EventArgs e)
        {
            popupWindow.Dismiss();
        }

    }
}
