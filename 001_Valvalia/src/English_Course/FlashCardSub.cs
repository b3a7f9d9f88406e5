/*
 * Shows a list of flash-card packs and routes each tap to the right next screen: a locked-pack
 * message, a download screen, a study screen or a choice popup. OnCreate builds a
 * ClassLoadListView that loads the pack names and the per-pack flags (IsFlashOpen, FlashCompleted,
 * FlashCount), and the click handler reads those flags and the local pack files to choose a
 * branch. Before it opens a study screen, UpdateDBFlash rewrites the pack's line in PANA.txt with
 * a date-derived number. A long press offers to delete a pack, and a settings button shows help.
 * The three popups are kept in separate fields so their dismiss handlers can close them.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Runtime;
using Android.OS;
using Android.Views;
using Context = Android.Content.Context;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Android.Graphics.Drawables;

namespace English_Course
{
    [Activity(Label = "فلش کارت", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FlashCardSub : Activity
    {
        /// <summary>
        /// Owns the pack list and its per-position arrays; click handlers index those arrays by
        /// list position, so they must stay in step with ListCount.
        /// </summary>
        ClassLoadListView cllv;
        ListView list;
        int ListCount;
        View actionBar;
        /// <summary>
        /// One-slot holder for the last '/'-split line read by UpdateDBFlash; slot 0 keeps that
        /// line after the read loop ends.
        /// </summary>
        string[][] dbprofile = new string[1][];
        /// <summary>
        /// Two- and three-character prefixes of the tapped pack name. They are fields, so they keep
        /// earlier values when a later click does not set them.
        /// </summary>
        string subcodeID;
        string subcodeID2;
        int Selection;
        string level;
        PopupWindow popupWindow;
        PopupWindow popupWindowHelp;
        Random r;
        PopupWindow popupWindow2;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
			if (SplashScreen.MyTheme == "dark") {
				SetContentView(Resource.Layout.ActionBarTheme);
			} else {
				SetContentView(Resource.Layout.ActionBarTheme_Light);
			}
            list = FindViewById<ListView>(Resource.Id.listView1);
            // Selection and level must be present in the launching intent; the download and study
            // screens send them back here so the list reopens at the same spot.
            Selection = (int)Intent.Extras.Get("Selection");

			level = (string)Intent.Extras.Get("level");
			if (SplashScreen.Lang == "fa") {
				// The source key differs by language ("courseflash" or "courseflashen"), so a
				// Persian UI and an English UI read different pack lists.
				cllv = new ClassLoadListView (this, list, level, "courseflash", "", true, false);
			} else {
				cllv = new ClassLoadListView (this, list, level, "courseflashen", "", true, false);
			}
            ListCount = cllv.ListCount;
			if (SplashScreen.Lang != "fa") {
				Title = "Flash Card";
			}
			actionBar = LayoutInflater.Inflate(Resource.Layout.ActionBar, null);
			// -2 is WRAP_CONTENT for both sizes, so the custom bar takes only as much space as its
			// content needs and sits at the right edge.
			ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(-2, -2, GravityFlags.Right | GravityFlags.CenterVertical));

			ToggleActionBarOptions(ActionBarDisplayOptions.ShowCustom);
            ((ImageButton)actionBar.FindViewById(Resource.Id.imgBtnSetting)).Click += ImgBtnSetting_Click;
            // Scrolls back to the pack the user last opened.
            list.SetSelection(Selection);
            list.ItemClick += List_ItemClick;
            list.ItemLongClick += List_ItemLongClick;
        }

        void List_ItemClick(object sender, AdapterView.ItemClickEventArgs b)
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Walks every index but acts only on the tapped one, so a position at or beyond
            // ListCount does nothing.
            for (int i = 0; i < ListCount; i++)
            {
                if (b.Position != i)
                    continue;

                string FlashName = cllv.ListSub.ElementAt(i);
                string folder;
                // The "All" pack lives directly in the app data folder; every other pack has a
                // subfolder named after it.
                if (FlashName == "All")
                    folder = path + "/";
                else
                    folder = path + "/" + FlashName + "/";

                // Unlocked when updateCount is one of three set values or Dic3 holds either key;
                // without this only the first two packs can be opened.
                bool updated = SplashScreen.updateCount == "Added" || SplashScreen.updateCount == "Yes" || SplashScreen.updateCount == "YES"
                    || SplashScreen.Dic3.Contains("mygold") || SplashScreen.Dic3.Contains("mybag1");

                if (!updated && i != 0 && i != 1)
                {
                    Android.Widget.Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                }
                else if (!File.Exists(Path.Combine(folder, FlashName + ".txt")))
                {
                    Intent V = new Intent(this, typeof(Download));
                    V.PutExtra("NameEng", FlashName);
                    V.PutExtra("page", "Flahcard");
                    V.PutExtra("Selection", i);
                    V.PutExtra("level", level);
                    V.PutExtra("Name", cllv.LoadDBKey(FlashName));
                    StartActivity(V);
                    // Closes this screen so the download screen can come back here with the saved
                    // Selection.
                    Finish();
                }
                else
                {
                    if (updated)
                    {
                        try
                        {
                            // A name shorter than three characters throws in Substring; the empty
                            // catch ignores it and the branches below run anyway.
                            subcodeID = FlashName.Substring(0, 2);
                            subcodeID2 = FlashName.Substring(0, 3);
                        }
                        catch { }
                    }

                    // Branch order matters: a closed pack is blocked first, then a completed one,
                    // then unlocked "dd"/"sth" packs go straight to study, and only then is the
                    // review count checked.
                    if (!cllv.IsFlashOpen[i])
                    {
                        if (SplashScreen.Lang == "fa")
                            Android.Widget.Toast.MakeText(this, "کمی صبر کنید این بخش به زودی آماده می شود...", ToastLength.Short).Show();
                        else
                            Android.Widget.Toast.MakeText(this, "Take it easy, this section will be ready soon ...", ToastLength.Short).Show();
                    }
                    else if (cllv.FlashCompleted[i])
                    {
                        ShowFlashPopup(FlashName, 3, i);
                    }
                    else if (updated && (subcodeID == "dd" || subcodeID2 == "sth"))
                    {
                        UpdateDBFlash(FlashName);
                        Intent V2 = new Intent(this, typeof(FlashCardStudy2));
                        V2.PutExtra("Selection", i);
                        V2.PutExtra("codeID", FlashName);
                        V2.PutExtra("title", cllv.LoadDBKey(FlashName));
                        V2.PutExtra("level", level);
                        StartActivity(V2);
                        Finish();
                    }
                    else if (cllv.FlashCount[i] >= 5)
                    {
                        ShowFlashPopup(FlashName, 1, i);
                    }
                    else
                    {
                        ShowFlashPopup(FlashName, 2, i);
                    }
                }

                // Clears news entries whose first '/'-separated field is this pack's name. It runs
                // on every branch above, including after Finish.
                for (int w = 0; w < SplashScreen.News.Count; w++)
                {
                    SplashScreen.TempDBNews[0] = SplashScreen.News.ElementAt(w).Split('/');
                    if (SplashScreen.TempDBNews[0][0] == FlashName)
                    {
                        SplashScreen.News.RemoveAt(w);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the activity wrapper, forces a collection and drops the list references.
        /// </summary>
        protected override void OnDestroy() {
          
            base.OnDestroy();
            Dispose();
            System.GC.Collect();
            cllv = null;
            list = null;
        }
        void ImgBtnSetting_Click(object a, System.EventArgs b)
        {
            ShowHelp();
        }
        /// <summary>
        /// Flips only the given flag. If ShowCustom is off, DisplayOptions ^ ShowCustom turns it
        /// on, and the mask argument keeps every other option bit unchanged.
        /// </summary>
        private void ToggleActionBarOptions(ActionBarDisplayOptions options)
        {
            ActionBarDisplayOptions shownoptions = ActionBar.DisplayOptions ^ options;
            this.ActionBar.SetDisplayOptions(shownoptions, options);
        }

        /// <summary>
        /// flashtype 1 shows the two study buttons and hides Cancel. Types 2 and 3 show only a
        /// message and Cancel, and their messages are always Persian.
        /// </summary>
        void ShowFlashPopup(string code, int flashtype, int pos)
        {
            View popupView = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.FlashCardSub, null);

            // The final true makes the popup focusable, so the back key and outside taps close it.
            popupWindow = new PopupWindow(popupView, WindowManagerLayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Animation.slideInUp;

            Button learnTv = (Button)popupView.FindViewById(Resource.Id.btnFlashCardInfo);
            Button helpTv = (Button)popupView.FindViewById(Resource.Id.btnFlashCardYes);
            Button deleteTv = (Button)popupView.FindViewById(Resource.Id.btnFlashCardNo);
            TextView orderCompletedTv = (TextView)popupView.FindViewById(Resource.Id.blogage);

            deleteTv.Visibility = ViewStates.Gone;
            if (SplashScreen.Lang != "fa")
            {
                learnTv.Text = "First look";
                helpTv.Text = "Review";
                deleteTv.Text = "Cancel";
            }
            if (SplashScreen.Lang == "fa")
            {
                learnTv.Typeface = SplashScreen.font;
                helpTv.Typeface = SplashScreen.font;
                deleteTv.Typeface = SplashScreen.font;
                orderCompletedTv.Typeface = SplashScreen.font;
            }

            if (flashtype == 1)
            {
                if (SplashScreen.Lang == "fa")
                    orderCompletedTv.Text = "مرور یک بسته از لغات مجموعه را که قبلا دارای مرور 15 دقیقه ای بوده‌است.";
                else
                    orderCompletedTv.Text = "Review a pack of words that has already had a 15-minute review.";
            }
            if (flashtype == 2)
            {
                orderCompletedTv.Text = "واژگان این کلیپ ها به شما کمک می کنه تا تلفظ درست لغات مجموعه را فرا گیرید";
                learnTv.Visibility = ViewStates.Gone;
                helpTv.Visibility = ViewStates.Gone;
                deleteTv.Visibility = ViewStates.Visible;
            }
            if (flashtype == 3)
            {
                orderCompletedTv.Text = "بخش جاری برای نمایش دوباره بسته است. شما می توانید به بخش های نمایش داده شده قبلی مراجعه کنید";
                learnTv.Visibility = ViewStates.Gone;
                helpTv.Visibility = ViewStates.Gone;
                deleteTv.Visibility = ViewStates.Visible;
            }

            // Both study buttons record the visit in PANA.txt before they start their screen, then
            // close the popup and this activity.
            learnTv.Click += (a, b) =>
            {
                this.UpdateDBFlash(code);
                var intent = new Intent(this, typeof(FlashCardStudy));
                intent.PutExtra("Selection", pos);
                intent.PutExtra("title", this.cllv.LoadDBKey(code));
                intent.PutExtra("level", level);
                intent.PutExtra("codeID", code);
                StartActivity(intent);
                this.popupWindow.Dismiss();
                this.Finish();

            };
            helpTv.Click += (a, b) =>
            {
                this.UpdateDBFlash(code);
                var intent = new Intent(this, typeof(FlashCardStudy2));
                intent.PutExtra("Selection", pos);
                intent.PutExtra("title", this.cllv.LoadDBKey(code));
                intent.PutExtra("level", level);
                intent.PutExtra("codeID", code);
                StartActivity(intent);
                this.popupWindow.Dismiss();
                this.Finish();

            };
            deleteTv.Click += PopupWindow_Dismiss;

            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Finds the line in PANA.txt whose first '/' field equals listName and rewrites it as
        /// "name/number". The file must already exist, or the StreamReader throws.
        /// </summary>
        protected void UpdateDBFlash(string listName)
        {
            string filePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "PANA.txt");
            // i ends as the matching line's index; if no line matches it equals the line count,
            // and the write below is skipped.
            int i = 0;
            using (var fin = new StreamReader(filePath))
            {
                string fFound;
                while ((fFound = fin.ReadLine()) != null)
                {
                    dbprofile[0] = fFound.Split('/');
                    if (dbprofile[0][0] == listName)
                    {

                        break;
                    }
                    i++;
                }
            }
            // Reads the file a second time into an array so one line can be replaced and the whole
            // file written back.
            string[] fArr = File.ReadAllLines(filePath);

            DateTime d = DateTime.Now;
            // A rough day number, with every month counted as 30 days. For month 3, day 10 it is
            // Year + 90 + 10. The stored value adds 2 or 3 to it.
            int value = d.Year + (d.Month * 30) + d.Day;
            if (i < fArr.Length)
            {
                // Any fields after the name on the old line are dropped, because only the name and
                // the new number are written.
                fArr[i] = dbprofile[0][0] + "/" + (value + RandNumber()).ToString();

                File.WriteAllLines(filePath, fArr);
            }
        }



        /// <summary>
        /// Random.Next's upper bound is exclusive, so the result is 2 or 3. A new Random is created
        /// on every call.
        /// </summary>
        public int RandNumber()
        {
            r = new Random();
            int randx = r.Next(2, 4);
            return randx;
        }
        void List_ItemLongClick(object a, Android.Widget.AdapterView.ItemLongClickEventArgs b)
        {
            ShowDeletePopup(b.Position);
        }


        /// <summary>
        /// Confirms and deletes the long-pressed pack's directory, then reloads the list. The
        /// reused layout's "Info" and "Yes" buttons serve as Delete and Cancel.
        /// </summary>
        void ShowDeletePopup(int a)
        {
            View popupView = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.PopUpPage1EBook, null);

            popupWindow2 = new PopupWindow(popupView, WindowManagerLayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindow2.Focusable = true;
            popupWindow2.SetBackgroundDrawable(new ColorDrawable());
            popupWindow2.OutsideTouchable = true;
            popupWindow2.AnimationStyle = Resource.Animation.slideInUp;

            Button deleteBtn = (Button)popupView.FindViewById(Resource.Id.btnFlashCardInfo);
            Button cancelBtn = (Button)popupView.FindViewById(Resource.Id.btnFlashCardYes);
            TextView titleTv = (TextView)popupView.FindViewById(Resource.Id.blogage);
			if (SplashScreen.Lang == "fa") {
				titleTv.Typeface = SplashScreen.font;
				deleteBtn.Typeface = SplashScreen.font;
				cancelBtn.Typeface = SplashScreen.font;
			}

            deleteBtn.Click += (btsss, kss) =>
            {
        
                // Any exception from the delete or the reload shows the failure toast and leaves
                // the popup open.
                try
                {
                    cllv.DeleteDirectory(cllv.ListSub.ElementAt(a));

                    // The loop body runs exactly once, because of the break.
                    while (true)
                    {
                        cllv.LoadDBList();
                        // Refreshes ListCount after the reload so the click loop's bound matches
                        // the new list.
                        ListCount = cllv.ListCount;
                        break;
                    }
                    list.SetSelection(a);
					if (SplashScreen.Lang != "fa") {
						Toast.MakeText (this, "The pack was deleted successfully.", ToastLength.Short).Show ();
					} else {
						Toast.MakeText (this, "بسته مورد نظر با موفقیت پاک شد", ToastLength.Short).Show ();
					}
                    popupWindow2.Dismiss();
                }
				catch
				{
					if (SplashScreen.Lang != "fa") {
						Toast.MakeText (this, "Sorry, the packet can not be deleted. Please contact Support.", ToastLength.Short).Show ();
					} else {
						Toast.MakeText (this, "متاسفانه بسته مورد نظر امکان پاک شدن ندارد. لطفا با پشتیبانی تماس بگیرید", ToastLength.Short).Show ();
					}
				}
            };
            cancelBtn.Click += PopupWindow2_Dismiss;

            popupWindow2.ShowAtLocation(list, GravityFlags.Center, 0, 0);
        }
        /// <summary>
        /// Shows a fixed Persian notice whenever a launched screen returns Ok, whatever the request
        /// code.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (resultCode == Result.Ok)
            {
                Android.Widget.Toast.MakeText(this, "مشاهده واژگان با سطح بالاتر نیازمند پرداخت مبلغ 4 هزار تومان و عضویت در سایت نمونه است.", ToastLength.Long).Show();
            }

            base.OnActivityResult(requestCode, resultCode, Intent);
        }
		/// <summary>
		/// Each dismiss handler closes the popup stored by its own Show method, so that method must
		/// run first to set the field.
		/// </summary>
		void PopupWindow_Dismiss(object a, System.EventArgs b)
        {
            popupWindow.Dismiss();
        }
		void PopupWindowHelp_Dismiss(object a, System.EventArgs b)
		{
			popupWindowHelp.Dismiss();
		}
		void PopupWindow2_Dismiss(object a, System.EventArgs b)
		{
			popupWindow2.Dismiss();
		}
	/// <summary>
	/// Builds the help popup. In Persian only the title and the fonts are set and the body text
	/// comes from the layout; in English the title, body and button are all set here.
	/// </summary>
	void ShowHelp()
		{
			View popupView = ((LayoutInflater)this.GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.Page1Help, null);

			popupWindowHelp = new PopupWindow(popupView, WindowManagerLayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
			popupWindowHelp.Focusable = true;
			popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
			popupWindowHelp.OutsideTouchable = true;
			popupWindowHelp.AnimationStyle = Resource.Animation.slideInUp;

			Button OkBtn = (Button)popupView.FindViewById(Resource.Id.btnOK_Page1Help);
			TextView orderCompletedTv = (TextView)popupView.FindViewById(Resource.Id.helptextTitle);
			TextView helpTv = (TextView)popupView.FindViewById(Resource.Id.blogage);
			if (SplashScreen.Lang == "fa") {
				OkBtn.Typeface = SplashScreen.font;
				orderCompletedTv.Typeface = SplashScreen.font;
				helpTv.Typeface = SplashScreen.font;
				orderCompletedTv.Text ="راهنمای فلش کارت";
			} else {
				OkBtn.Text = "OK";
				helpTv.Text = "Tap a pack to review its words. Long-press a pack to delete it.";
				orderCompletedTv.Text = "Flash Card Help";
			}

			OkBtn.Click += PopupWindowHelp_Dismiss;

			popupWindowHelp.ShowAtLocation(list, GravityFlags.Center, 0, 0);
		}

}
}
