using System;
using System.Collections.Generic;
using System.Linq;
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
using static English_Course.Story;
using static English_Course.Settings;
using Android.Telephony;

namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {
        public void LoadListViewMain()
        {
            List<StoryListClass> mStoryList = new List<StoryListClass>();

            _list.Adapter = new StoryListAdapter3(_Page, mStoryList, lang);

            for (int i = 0; i < ListCount; i++)
            {
                if (TempDBList[1][i] != SecurityDatabase.Story.DBStats.Coronavirus || SplashScreen.isValvalia)
                {
                    StoryListClass temp = new StoryListClass();
                    temp.Image3 = SetImaging(TempDBList[1][i]);
                    temp.Title = LoadDBKey(TempDBList[1][i]);
                    temp.visibilityNewLayout = Android.Views.ViewStates.Gone;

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
            LoadDBFlash();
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
                temp.DownloadImageVisibility = ViewStates.Invisible;
                temp.lockImageVisibility = ViewStates.Invisible;
                temp.DifficultyImageVisibility = ViewStates.Gone;
                temp.SuccessImageVisibility = ViewStates.Gone;
                temp.visibilityNewItem = ViewStates.Gone;

                if (ListSub.ElementAt(i) != "testtest")
                {
                    temp.DifficultyImageVisibility = ViewStates.Visible;
                    temp.DifficultyImage = SetImageDiff(ListSub.ElementAt(i));
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = 2130837602;
                }

                if (!IsFlashDownloaded(ListSub.ElementAt(i)) && _IsDownload)
                {
                    if (lang) temp.txtList1 = GetString(Resource.String.downloadsfordetails);
                    else temp.txtList1 = GetString(Resource.String.downloadsfordetailse);
                    temp.visibilityBar = ViewStates.Invisible;
                    temp.visibilityTxt = ViewStates.Invisible;
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = 2130837602;

                    for (int j = 0; j < SplashScreen.News.Count; j++)
                    {
                        TempDBNews[0] = SplashScreen.News.ElementAt(j).Split('/');
                        if (TempDBNews[0][0] == TempDBList[1][i])
                        {
                            temp.visibilityNewItem = ViewStates.Visible;
                        }
                    }
                }

                if (IsFlashDownloaded(ListSub.ElementAt(i)))
                {
                    if (ListSub.ElementAt(i) != "testtest")
                        temp.Image3 = SetImaging3(ListSub.ElementAt(i));
                    temp.DownloadImageVisibility = ViewStates.Visible;
                    temp.DownloadImage = 2130837601;
                    LoadFlashProgress(ListSub.ElementAt(i));
                    temp.visibilityBar = Android.Views.ViewStates.Visible;
                    temp.visibilityTxt = ViewStates.Visible;
                    temp.txtList1 = _SubTitle1 + DBFlashProgress.Count().ToString();
                    temp.txtList2 = _SubTitle2;
                    int TempProgress = 0;
                    foreach (int item in DBFlashProgress)
                    {
                        TempProgress += item;
                    }
                    if (DBFlashProgress.Count != 0)
                        temp.Prog = TempProgress / DBFlashProgress.Count;
                    else temp.Prog = 0;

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

                    if (FlashExistsAndShow(ListSub.ElementAt(i)))
                    {
                        IsFlashOpen[i] = true;
                        temp.lockImageVisibility = ViewStates.Visible;
                        temp.lockImage = 2130837604;
                    }
                    else
                    {
                        temp.lockImageVisibility = ViewStates.Visible;
                        temp.lockImage = 2130837603;
                        IsFlashOpen[i] = false;
                    }
                }

                mStoryList.Add(temp);
            }
        }

    }
}
