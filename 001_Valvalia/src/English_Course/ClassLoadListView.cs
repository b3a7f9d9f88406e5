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
using Help;
using Android.Preferences;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android;
using Android.Support.V4.Widget;
using Space55;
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


        public void LoadDBList()
        {
            ListCount = 0;
            for (int z = 0; z < SplashScreen.DBProjectList.Count; z++)
            {
                TempDBList[0] = SplashScreen.DBProjectList.ElementAt(z).Split(new char[] { '/' });
                if (TempDBList[0][0] == _ListName)
                {
                    TempDBList[1] = TempDBList[0][1].Split(new char[] { ',' });
                    ListCount = TempDBList[1].Count();
                    break;
                }
            }
            LoadSubList();
            gYR3w40NqQ();
            lang = LoadDBSettings();

            if (_IsLesson) JUF3bFr8qn(_ListName);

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
                if (TempDBList[1][a] == "@" && !SplashScreen.isValvalia) continue;
                ListSub.Add(TempDBList[1][a]);
            }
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
