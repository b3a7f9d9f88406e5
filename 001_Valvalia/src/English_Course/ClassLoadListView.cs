/*
 * Fills an Android ListView for a named list. The constructor stores the page, list view,
 * subtitles and flags, sets up its working arrays and lists, and then calls LoadDBList straight
 * away. LoadDBList looks up the list's entry in the shared SplashScreen.DBProjectList and filters
 * that entry's comma-separated items. It then loads counts, settings and, for lessons, progress.
 * Last, it picks one of three ways to fill the view based on the list name.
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
using Android.Webkit;
using Android.Preferences;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android;
using Android.Support.V4.Widget;
using Newtonsoft.Json;
using Android.Graphics;

using Newtonsoft.Json.Linq;
using Android.Media;
using Microsoft.AspNet.SignalR.Client;
namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {

        private string _ListName;

        public List<string> BestDialogs;
        /// <summary>
        /// Slot 0 holds the '/'-split parts of the entry being checked, and slot 1 holds the item
        /// names of the matching entry.
        /// </summary>
        private string[][] TempDBList;
        private string[][] TempDBKey;
        private string[][] TempDBSubList;
        private string[][] TempDBProgress;
        private string[][] FlashStatus;
        private Activity _Page;
        private ListView _list;
        private string _SubTitle1;
        private string _SubTitle2;
        private bool _IsLesson;
        private bool _IsDownload;

        public List<string> ListSub;



        public bool[] FlashCompleted;
        public int[] FlashCount;
        public bool[] IsFlashOpen;
        private string[][] TempDBNews;

        /// <summary>
        /// The working arrays and lists are created before LoadDBList runs, because loading writes
        /// into them at once.
        /// </summary>
        public ClassLoadListView(Activity page, ListView list, string listName, string subTitle1, string subTitle2, bool isDownload, bool isLesson = false)
        {
            _Page = page;
            _list = list;
            _ListName = listName;
            _SubTitle1 = subTitle1;
            _SubTitle2 = subTitle2;
            _IsDownload = isDownload;
            _IsLesson = isLesson;

            TempDBList = new string[2][];
            TempDBKey = new string[1][];
            TempDBSubList = new string[2][];
            TempDBProgress = new string[1][];
            TempDBNews = new string[1][];
            BestDialogs = new List<string>();
            myBoxKnow = new List<string>();
            DBLessonProgress = new List<string>();

            LoadDBList();
        }

        // older callers pass their row layout first; the list is named after the calling page
        public ClassLoadListView(Activity page, ListView list, int rowLayout, string subTitle1, string subTitle2, bool isDownload, bool isLesson)
            : this(page, list, page.GetType().Name, subTitle1, subTitle2, isDownload, isLesson)
        {
        }


        public void LoadDBList()
        {
            // Reset first so that a repeated call that finds no matching entry ends with zero
            // items rather than the old count.
            ListCount = 0;
            for (int z = 0; z < SplashScreen.DBProjectList.Count; z++)
            {
                // For example, the entry "News/a,b,@" with _ListName "News" splits into "News" and
                // "a,b,@", giving the items a, b and @ and a ListCount of 3.
                TempDBList[0] = SplashScreen.DBProjectList.ElementAt(z).Split(new char[] { '/' });
                if (TempDBList[0][0] == _ListName)
                {
                    TempDBList[1] = TempDBList[0][1].Split(new char[] { ',' });
                    ListCount = TempDBList[1].Count();
                    // Only the first entry whose name matches is used.
                    break;
                }
            }
            // LoadSubList runs before the later steps because it replaces TempDBList[1] with the
            // filtered array and updates ListCount.
            LoadSubList();
            LoadSubListCounts();
            lang = LoadDBSettings();

            if (_IsLesson) LoadLessonProgress(_ListName);

            // "Home" gets the main layout, the listed names use the flash loader, and any other
            // name falls through to LoadListView.
            if (_ListName == "Home") LoadListViewMain();
            else if (_ListName == "News"
                || _ListName == "Stories"
                || _ListName == "Flash"
                || _ListName == "Search"
                || _ListName == "New_lesson"
                || _ListName == "Download"
                || _ListName == "Words"
                || _ListName == "Phrases"
                || _ListName == "Idioms"
                || _ListName == "Verbs") LoadListViewFlash();
            else LoadListView();
        }

        public List<string> DBLessonProgress;

        public List<int> DBFlashProgress;

        private string documentsPath, Filename, path;
        private int DBLineCount;

        private void LoadSubList()
        {
            ListSub = new List<string>();
            for (int a = 0; a < ListCount; a++)
            {
                // An "@" item is kept only when SplashScreen.isValvalia is set, so "a,b,@" leaves
                // 2 items otherwise.
                if (TempDBList[1][a] == "@" && !SplashScreen.isValvalia) continue;
                ListSub.Add(TempDBList[1][a]);
            }
            // If no entry matched, the loop never runs and this stores an empty array in place of
            // the null slot.
            TempDBList[1] = ListSub.ToArray();
            ListCount = ListSub.Count;
        }

        private int[] sublistcount;

        private string ppp;

        private string localPath1;

        private bool lang;

        private int pm;

        public static List<String> DBFlash;

        private string StoryPath;

        private System.Collections.Generic.List<string> myBoxKnow;
    }
}
