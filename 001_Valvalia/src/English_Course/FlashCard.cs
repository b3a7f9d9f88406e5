/*
 * Shows the flashcard deck list and decides what tapping a deck does. OnCreate picks a layout by
 * theme, fills the list through ClassLoadListView from the Persian or default flash resource, and
 * wires the item click handler. For the "FreeCard" entry, CountFreeCards counts the lines of the
 * free-card file: under five lines shows an info popup, otherwise FreeCardStudy2 opens directly.
 * Other decks open FlashCardSub when SplashScreen's update or purchase state allows it; without
 * that, only the first deck opens. After any tap, matching entries are removed from
 * SplashScreen.News.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Views.Animations;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.PM;
using Android;
using Android.Content.Res;
using Android.Graphics.Drawables.Shapes;
using System;
namespace English_Course
{
    [Activity(Label = "فلش کارت ها", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class FlashCard : Activity
    {
        ClassLoadListView cllv;
        ListView list;
        /// <summary>
        /// Number of list entries reported by ClassLoadListView, captured once in OnCreate; the
        /// click handler only reacts to positions below it.
        /// </summary>
        int ListCount;
        /// <summary>
        /// Line count of the free-card file, refreshed by CountFreeCards right before it is
        /// compared against 5.
        /// </summary>
        int flashCount;
        PopupWindow popupWindow;
        public List<int> DBFlashProgress;
        string documentsPath, Filename, path;
        protected override void OnCreate(Bundle bundle)
        {
            // Runs before base.OnCreate, so the gradient is applied before the activity is set up.
            GradientReader.SetGradient(this);
            base.OnCreate(bundle);
            if (SplashScreen.MyTheme == "grey")
            {
                SetContentView(Resource.Layout.FlashCard);
            }
            else
            {
                SetContentView(Resource.Layout.FlashCardW);
            }

            list = FindViewById<ListView>(Resource.Id.FlashList);

            // Persian mode reads from TempFlashRes and every other language reads from FlashRes.
            // ListSub then holds the per-row codes that the click handler compares and passes on.
            if (SplashScreen.Lang == "fa") cllv = new ClassLoadListView(this, list, SplashScreen.regionParts[1], SplashScreen.TempFlashRes, "", false, false);
            else cllv = new ClassLoadListView(this, list, SplashScreen.regionParts[1], SplashScreen.FlashRes, "", false, false);
            ListCount = cllv.ListCount;
            if (SplashScreen.Lang != "fa") Title = "Flashcards";

            ((ListView)FindViewById<ListView>(Resource.Id.FlashList)).ItemClick += (sender, args) =>
            {
                // Scans for the row whose index equals the tapped position, so a position at or
                // beyond ListCount does nothing.
                for (int e = 0; e < ListCount; e++)
                    if (args.Position == e)
                    {
                        if (Enumerable.ElementAt(cllv.ListSub, e) == "FreeCard")
                        {
                            CountFreeCards();
                            // Example: a FreeCard.txt with 3 lines gives flashCount 3, so the
                            // popup appears; at 5 lines or more the study screen opens directly.
                            if (flashCount < 5)
                            {
                                ShowCardPopup(Enumerable.ElementAt(cllv.ListSub, e), 2, e);
                            }
                            else
                            {
                                var h = new Intent(this, typeof(FlashCardStudy2));
                                h.PutExtra("codeID", "FreeCard");
                                h.PutExtra("Selection", 0);
                                // The title is looked up from the deck code through cllv, the same
                                // lookup the popup's start button uses.
                                h.PutExtra("title", cllv.LoadDBKey("FreeCard"));
                                StartActivity(h);
                                // Finishing removes this list from the back stack, so returning
                                // from the study screen skips it.
                                Finish();
                            }
                        }
                        else if (SplashScreen.updateCount == "Added" || SplashScreen.updateCount == "9" || SplashScreen.updateCount == "10"
                            || SplashScreen.Dic3.Contains("mygold") || SplashScreen.Dic3.Contains("mybag1"))
                        {
                            Android.Content.Intent i = new Android.Content.Intent(this, typeof(FlashCardSub));
                            // The deck code is stored under the key held in SplashScreen.PKCode,
                            // so FlashCardSub must read it with that same key.
                            i.PutExtra(SplashScreen.PKCode, Enumerable.ElementAt(cllv.ListSub, e));
                            i.PutExtra("Selection", 0);
                            StartActivity(i);
                        }
                        else if (e == 0)
                        {
                            Android.Content.Intent m = new Android.Content.Intent(this, typeof(FlashCardSub));
                            m.PutExtra(SplashScreen.PKCode, Enumerable.ElementAt(cllv.ListSub, e));
                            m.PutExtra("Selection", 0);
                            StartActivity(m);
                        }
                        else
                            Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();

                        // Removes news entries whose first '/'-separated field equals the tapped
                        // deck code. TempDBNews[0] serves only as scratch space for the split.
                        for (int r = 0; r < SplashScreen.News.Count; r++)
                        {
                            SplashScreen.TempDBNews[0] = Enumerable.ElementAt(SplashScreen.News, r).Split('/');


                            if (SplashScreen.TempDBNews[0][0] == Enumerable.ElementAt(cllv.ListSub, e))
                            {
                                SplashScreen.News.RemoveAt(r);
                            }
                        }
                        // Stops the scan once the tapped row has been handled.
                        break;
                    }
             
            };
        }
         
        /// <summary>
        /// The click handler passes messageType 2 and the row index as flashType. flashType is also
        /// sent as "Selection" if the start button is pressed.
        /// </summary>
        private void ShowCardPopup(string code, int messageType, int flashType)
        {
            // The popup is inflated without a parent and shown centred over the list.
            var popupView = ((LayoutInflater)GetSystemService(LayoutInflaterService)).Inflate(Resource.Layout.PopUpBigFlash, null);
            popupWindow = new PopupWindow(popupView, ActionBar.LayoutParams.MatchParent, ActionBar.LayoutParams.WrapContent, true);
            popupWindow.Focusable = true;
            popupWindow.OutsideTouchable = true;
            popupWindow.AnimationStyle = Resource.Style.popupWindowAnimation;
            // An explicit background drawable is set on the PopupWindow alongside
            // OutsideTouchable.
            popupWindow.SetBackgroundDrawable(new ColorDrawable());
            var Pricee = (Button)popupView.FindViewById(Resource.Id.fltprice);
            var contBut = (Button)popupView.FindViewById(Resource.Id.fltCont);
            var desc = (Button)popupView.FindViewById(Resource.Id.fltdesc);
            var text = (TextView)popupView.FindViewById(Resource.Id.flt1);
            desc.Visibility = ViewStates.Gone;
            if (SplashScreen.Lang == "fa")
            {
                Pricee.Text = "قیمت";
                contBut.Text = "شروع";
                desc.Text = "معرفی کارت";
            }
            if (SplashScreen.Lang == "fa")
            {
                Pricee.Typeface = SplashScreen.font;
                contBut.Typeface = SplashScreen.font;
                desc.Typeface = SplashScreen.font;
                text.Typeface = SplashScreen.font;
            }
            // messageType 1 keeps the price and start buttons and shows the A1/A2 text.
            // messageType 2 hides both buttons and leaves only the description button, which just
            // dismisses the popup.
            if (messageType == 1)
            {
                if (SplashScreen.Lang != "fa") text.Text = "This card is for those who are at A1 or A2 level."; else
                    text.Text = "این کارت مخصوص کسانی است که در سطح ای وان یا ای دو هستند";
            }
            else if (messageType == 2)
            {
                if (SplashScreen.Lang != "fa") text.Text = "This card can be used to increase word stock."; else
                    text.Text = "این کارت جهت تقویت ذخیره واژگان به کار می آید";
                Pricee.Visibility = ViewStates.Gone;
                contBut.Visibility = ViewStates.Gone;
                desc.Visibility = ViewStates.Visible;
            }

            // A flashType of 0, meaning row 0, hides the price button whatever the message type.
            if (flashType == 0)
                Pricee.Visibility = ViewStates.Gone;
            contBut.Click += (sender, args) =>
            {
                var i = new Android.Content.Intent(this, typeof(FlashCardStudy2));
                i.PutExtra("codeID", code);
                i.PutExtra("Selection", flashType);
                i.PutExtra("title", cllv.LoadDBKey(code));
                StartActivity(i);
                popupWindow.Dismiss();
                Finish();
            };
            desc.Click += DismissPopup;
            popupWindow.ShowAtLocation(list, GravityFlags.Center, 0, 0);

        }
      
        private void CountFreeCards()
        {
            // flashCount is reset on every call, so the value always reflects the file as it is at
            // the time of the tap.
            DBFlashProgress = new List<int>();
            flashCount = 0;
            Filename = "FreeCard.txt";
            // The file is read from FreeCard/FreeCard.txt under the ApplicationData folder. Only
            // the number of lines matters, not their content.
            documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            documentsPath += "/FreeCard/";
            path = System.IO.Path.Combine(documentsPath, Filename);
            using (StreamReader sr = new StreamReader(path))
            {
                while (sr.ReadLine() != null)
                {
                    flashCount++;
                }
            }

        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // After the base teardown, the activity disposes itself and forces a garbage
            // collection.
            base.Dispose(); System.GC.Collect();
        }
        /// <summary>
        /// Handler for the popup's description button, which closes the popup without starting a
        /// study screen.
        /// </summary>
        private void DismissPopup(object sender, EventArgs args)
        {
            popupWindow.Dismiss();
        }
    }
}
