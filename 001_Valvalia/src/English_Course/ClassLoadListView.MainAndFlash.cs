/*
 * Builds the rows for the activity's list view in two modes, a main list and a flash list, each
 * filling a list of StoryListClass rows that an adapter was given just before. Both modes walk the
 * first ListCount keys of TempDBList[1], set an image and title per key, and mark rows whose key
 * appears as the first part of a '/'-separated entry in SplashScreen.News. The flash mode first
 * calls LoadDBFlash, then rebuilds three per-row arrays indexed like the rows and reads each
 * downloaded item's progress to set its bar, completion mark and lock icon. SetImageDiff maps a
 * sub key to a difficulty drawable using the digit helpers, IsLessonOpen decides from the previous
 * lesson's average progress, and DeleteDirectory removes a folder under application data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using static English_Course.SplashScreen;
using Android.Text;
using Newtonsoft.Json;
using Path = System.IO.Path;
using File = System.IO.File;
using Stream = System.IO.Stream;
using System.Timers;
using static English_Course.Settings;
using Android.Telephony;

namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {
        public void LoadListViewMain()
        {
            List<StoryListClass> mStoryList = new List<StoryListClass>();

            // The adapter receives mStoryList while it is still empty; the loop below adds every
            // row to that same list object.
            _list.Adapter = new StoryListAdapter3(_Page, mStoryList, lang);

            for (int i = 0; i < ListCount; i++)
            {
                // A key equal to "Coronavirus" gets no row unless SplashScreen.isValvalia is true,
                // so row positions can fall out of step with i here.
                if (TempDBList[1][i] != "Coronavirus" || SplashScreen.isValvalia)
                {
                    StoryListClass temp = new StoryListClass();
                    temp.Image3 = SetImaging(TempDBList[1][i]);
                    temp.Title = LoadDBKey(TempDBList[1][i]);
                    // The news layout stays hidden unless the news scan below finds this key.
                    temp.visibilityNewLayout = Android.Views.ViewStates.Gone;

                    // Each news entry is split on '/' into key and text; for an entry "abc/New"
                    // and key "abc", txtNews becomes "New". If several entries match, the last
                    // one's text wins because the loop does not stop.
                    for (int j = 0; j < SplashScreen.News.Count; j++)
                    {
                        TempDBNews[0] = SplashScreen.News.ElementAt(j).Split('/');

                        if (TempDBNews[0][0] == TempDBList[1][i])
                        {
                            temp.txtNews = TempDBNews[0][1];
                            temp.visibilityNewLayout = Android.Views.ViewStates.Visible;
                        }
                    }

                    mStoryList.Add(temp);
                }
            }
        }

        public void LoadListViewFlash()
        {
            // LoadDBFlash runs before the arrays are sized, so the ListCount used on the next
            // lines is the value read after that call.
            LoadDBFlash();
            // The three arrays are recreated on every call and indexed by i, one slot per row, so
            // earlier flags are discarded.
            FlashCompleted = new bool[ListCount];
            FlashCount = new int[ListCount];
            IsFlashOpen = new bool[ListCount];

            List<StoryListClass> mStoryList = new List<StoryListClass>();
            _list.Adapter = new StoryListAdapter5(_Page, mStoryList, lang);

            for (int i = 0; i < ListCount; i++)
            {
                StoryListClass temp = new StoryListClass();
                temp.Image3 = SetImaging(TempDBList[1][i]);
                temp.Title = LoadDBKey(TempDBList[1][i]);
                // Defaults for a row with no sub content: download and lock icons take space but
                // are invisible, difficulty, success and new markers are gone.
                temp.DownloadImageVisibility = ViewStates.Invisible;
                temp.lockImageVisibility = ViewStates.Invisible;
                temp.DifficultyImageVisibility = ViewStates.Gone;
                temp.SuccessImageVisibility = ViewStates.Gone;
                temp.visibilityNewItem = ViewStates.Gone;

                // The placeholder key "testtest" gets no difficulty image or download icon here.
                if (ListSub.ElementAt(i) != "testtest")
                {
                    temp.DifficultyImageVisibility = ViewStates.Visible;
                    temp.DifficultyImage = SetImageDiff(ListSub.ElementAt(i));
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = Resource.Drawable.SubDownload2;
                }

                // Not yet downloaded while downloading is enabled: show the download hint in the
                // chosen language and hide the progress bar and text.
                if (!StoryFileExists(ListSub.ElementAt(i)) && _IsDownload)
                {
                    if (lang) temp.txtList1 = _Page.GetString(Resource.String.downloadsfordetails);
                    else temp.txtList1 = _Page.GetString(Resource.String.downloadsfordetailse);
                    temp.visibilityBar = ViewStates.Invisible;
                    temp.visibilityTxt = ViewStates.Invisible;
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = Resource.Drawable.SubDownload2;

                    // Unlike the main list, a news match here only shows the new-item marker; the
                    // news text is not used.
                    for (int j = 0; j < SplashScreen.News.Count; j++)
                    {
                        TempDBNews[0] = SplashScreen.News.ElementAt(j).Split('/');
                        if (TempDBNews[0][0] == TempDBList[1][i])
                        {
                            temp.visibilityNewItem = ViewStates.Visible;
                        }
                    }
                }

                // Downloaded items swap to the SetImaging3 image and show progress loaded into
                // DBFlashProgress by LoadFlashProgress.
                if (StoryFileExists(ListSub.ElementAt(i)))
                {
                    if (ListSub.ElementAt(i) != "testtest")
                        temp.Image3 = SetImaging3(ListSub.ElementAt(i));
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = Resource.Drawable.SubDownload1;
                    LoadFlashProgress(ListSub.ElementAt(i));
                    temp.visibilityBar = Android.Views.ViewStates.Visible;
                    temp.visibilityTxt = ViewStates.Visible;
                    temp.txtList1 = _SubTitle1 + DBFlashProgress.Count().ToString();
                    temp.txtList2 = _SubTitle2;
                    // The bar shows the integer average of all progress values, for example 100,
                    // 50 and 100 give 250 / 3 = 83.
                    int TempProgress = 0;
                    foreach (int item in DBFlashProgress)
                    {
                        TempProgress += item;
                    }
                    if (DBFlashProgress.Count != 0)
                        temp.Prog = TempProgress / DBFlashProgress.Count;
                    else temp.Prog = 0;

                    // With an empty progress list this division throws DivideByZeroException,
                    // which is swallowed, so FlashCompleted stays false. Completion needs an
                    // average of exactly 100.
                    try
                    {
                        if (TempProgress / DBFlashProgress.Count == 100)
                        {
                            FlashCompleted[i] = true;
                            temp.SuccessImageVisibility = ViewStates.Visible;
                        }
                    }
                    catch
                    {
                    }
                    FlashCount[i] = DBFlashProgress.Count;

                    // Either way a lock icon is shown; sublock2 with IsFlashOpen true when
                    // FlashExistsAndShow passes, sublock1 with false otherwise.
                    if (FlashExistsAndShow(ListSub.ElementAt(i)))
                    {
                        IsFlashOpen[i] = true;
                        temp.lockImageVisibility = ViewStates.Visible;
                        temp.lockImage = Resource.Drawable.sublock2;
                    }
                    else
                    {
                        temp.lockImageVisibility = ViewStates.Visible;
                        temp.lockImage = Resource.Drawable.sublock1;
                        IsFlashOpen[i] = false;
                    }
                }

                mStoryList.Add(temp);
            }
        }

        #region Constants

        /// <summary>
        /// Three numbered drawables and five SubDiff drawables are the only values SetImageDiff
        /// returns besides 0.
        /// </summary>
        private const int DiffImageA = Resource.Drawable.num1;
        private const int DiffImageB = Resource.Drawable.num2;
        private const int DiffImageC = Resource.Drawable.num3;
        private const int DiffImage1 = Resource.Drawable.SubDiff1;
        private const int DiffImage2 = Resource.Drawable.SubDiff2;
        private const int DiffImage3 = Resource.Drawable.SubDiff3;
        private const int DiffImage4 = Resource.Drawable.SubDiff4;
        private const int DiffImage5 = Resource.Drawable.SubDiff5;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Every test is a separate if, not else-if, so a later match overrides an earlier one and
        /// order matters; 0 is returned when nothing matches. For example "k24" matches its exact
        /// test, then the "k" block below, where 24 is in no range, so it stays DiffImage3.
        /// </summary>
        public int SetImageDiff(string name)
        {
            int res = 0;

            if (name == "lx1")
                res = DiffImageA;
            if (name == "em2")
                res = DiffImageA;
            if (name == "em16")
                res = DiffImageA;
            if (name == "em13")
                res = DiffImageA;
            if (name == "em21")
                res = DiffImageA;
            if (name == "em29")
                res = DiffImageA;
            if (name == "em10")
                res = DiffImageA;
            if (name == "em22")
                res = DiffImageA;
            if (name == "em14")
                res = DiffImageA;
            if (name == "em20")
                res = DiffImageA;
            if (name == "em18")
                res = DiffImageA;
            if (name == "em26")
                res = DiffImageA;

            if (name == "em31")
                res = DiffImageB;
            if (name == "em32")
                res = DiffImageB;
            if (name == "em24")
                res = DiffImageB;
            if (name == "em23")
                res = DiffImageB;
            if (name == "em5")
                res = DiffImageB;
            if (name == "em9")
                res = DiffImageB;
            if (name == "em7")
                res = DiffImageB;
            if (name == "em33")
                res = DiffImageB;
            if (name == "em8")
                res = DiffImageB;
            if (name == "em12")
                res = DiffImageB;
            if (name == "em15")
                res = DiffImageB;

            if (name == "em19")
                res = DiffImageC;
            if (name == "em30")
                res = DiffImageC;
            if (name == "em27")
                res = DiffImageC;
            if (name == "em28")
                res = DiffImageC;
            if (name == "em25")
                res = DiffImageC;
            if (name == "em17")
                res = DiffImageC;
            if (name == "em6")
                res = DiffImageC;
            if (name == "em4")
                res = DiffImageC;
            if (name == "em11")
                res = DiffImageC;
            if (name == "em3")
                res = DiffImageC;
            if (name == "em1")
                res = DiffImageC;

            if (name == "l1")
                res = DiffImage1;
            if (name == "l2")
                res = DiffImage2;
            if (name == "l3")
                res = DiffImage2;
            if (name == "l4")
                res = DiffImage2;
            if (name == "l5")
                res = DiffImage3;
            if (name == "l6")
                res = DiffImage3;
            if (name == "l7")
                res = DiffImage4;
            if (name == "l8")
                res = DiffImage4;
            if (name == "l9")
                res = DiffImage1;

            if (name == "f10")
                res = DiffImage1;

            if (name == "k11")
                res = DiffImage2;
            if (name == "k12")
                res = DiffImage2;
            if (name == "k13")
                res = DiffImage3;
            if (name == "k14")
                res = DiffImage3;
            if (name == "k15")
                res = DiffImage4;
            if (name == "k16")
                res = DiffImage1;
            if (name == "k17")
                res = DiffImage2;
            if (name == "k18")
                res = DiffImage3;
            if (name == "k19")
                res = DiffImage4;
            if (name == "x1")
                res = DiffImage1;
            if (name == "k20")
                res = DiffImage2;
            if (name == "k21")
                res = DiffImage3;
            if (name == "k22")
                res = DiffImage4;
            if (name == "k23")
                res = DiffImage5;

            // These tests match by letters only, so any key like "b7" becomes DiffImage3; "f10"
            // matches both its exact test and "f", both giving DiffImage1.
            if (RemoveDigits(name) == "a")
                res = DiffImage4;
            if (RemoveDigits(name) == "b")
                res = DiffImage3;
            if (RemoveDigits(name) == "c")
                res = DiffImage2;
            if (RemoveDigits(name) == "f")
                res = DiffImage1;

            if (name == "k24")
                res = DiffImage3;
            if (name == "k25")
                res = DiffImage3;
            if (name == "k26")
                res = DiffImage2;
            if (name == "k27")
                res = DiffImage2;
            if (name == "k28")
                res = DiffImage1;
            if (name == "k29")
                res = DiffImage4;
            if (name == "k30")
                res = DiffImage3;
            if (name == "k31")
                res = DiffImage2;
            if (name == "k32")
                res = DiffImage1;

            // For "k" keys the number picks a band: "k60" falls in 51..78 and becomes DiffImage1.
            // Numbers outside every band, such as 79..83, 110, 111 or 138..143, keep the earlier
            // result. A bare "k" gives an empty digit string, which Convert.ToInt16 rejects with a
            // FormatException, and digits beyond the short range throw OverflowException.
            if (RemoveDigits(name) == "k")
            {
                short num = Convert.ToInt16(RemoveTexts(name));

                if (num > 50 & num < 79) res = DiffImage1;
                if (num > 83 & num < 110) res = DiffImage2;
                if (num > 111 & num < 138) res = DiffImage2;
                if (num > 143 & num < 169) res = DiffImage3;
                if (num > 168 & num < 179) res = DiffImage3;
            }

            return res;
        }

        /// <summary>
        /// Strips every decimal digit wherever it occurs, so "em12" becomes "em" and "a1b2" becomes
        /// "ab".
        /// </summary>
        public string RemoveDigits(string key)
        {
            return Regex.Replace(key, @"\d", "");
        }

        /// <summary>
        /// Returns only the first run of digits, so "k120" gives "120", "a1b2" gives "1", and a key
        /// without digits gives an empty string.
        /// </summary>
        public string RemoveTexts(string key)
        {
            return Regex.Match(key, @"\d+").Value;
        }

        /// <summary>
        /// A lesson is open when its key ends in "x1", or when the previous entry's lesson progress
        /// averages at least 70. For progress "80" and "60", 140 / 2 = 70, so it opens.
        /// </summary>
        public bool IsLessonOpen(int i)
        {
            int res = 0;
            int res2 = 0;
            bool result = false;

            // Substring(Length - 2) runs outside the try, so a key shorter than two characters
            // throws here.
            if (ListSub.ElementAt(i).Substring(ListSub.ElementAt(i).Length - 2) == "x1")
            {
                result = true;
            }
            else
            {
                // Any failure inside, such as i equal to 0 making ElementAt(-1) out of range or a
                // non-numeric progress string, is swallowed before res is assigned, so res stays 0
                // and the lesson stays locked.
                try
                {
                    //read progress list
                    LoadLessonProgress(ListSub.ElementAt(i - 1));

                    foreach (string s in DBLessonProgress)
                        res2 += Convert.ToInt16(s);

                    // An empty progress list also leaves res at 0, which keeps the lesson locked.
                    if (DBLessonProgress.Count != 0)
                        res = res2 / DBLessonProgress.Count;
                }
                catch
                {
                }

                if (res >= 70)
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Deletes the folder ApplicationData/dir/ with all its files and subfolders because
        /// recursive is true; Directory.Delete throws if the folder does not exist.
        /// </summary>
        public void DeleteDirectory(string dir)
        {
            global::System.IO.Directory.Delete(
                global::System.Environment.GetFolderPath(
                    global::System.Environment.SpecialFolder.ApplicationData) + "/" + dir + "/", true);
        }
        #endregion
    }
}
