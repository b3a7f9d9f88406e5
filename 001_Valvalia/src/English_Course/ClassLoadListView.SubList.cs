/*
 * Fills the activity's list view with one row model per entry, for ListCount entries keyed by
 * TempDBList[1]. Each row starts with every optional icon hidden. It then gets a subtitle and
 * icons chosen by the lesson flag or the current _ListName, followed by an override for rows whose
 * story file is missing and downloads are allowed. Rows whose story file exists get progress,
 * word-count or line-count text from data that the LoadLessonProgress, CountUnknownWords and
 * LoadStoryLines helpers place in shared fields. News entries from SplashScreen.News are matched
 * to each row by key to show a news badge or text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;

namespace English_Course
{
	public partial class ClassLoadListView : Activity
	{
		/// <summary>
		/// Row i reads TempDBList[1][i] and ListSub.ElementAt(i), and some branches also read
		/// sublistcount[i]. These collections must hold at least ListCount entries, or indexing
		/// throws.
		/// </summary>
		public void LoadListView()
		{
			// Runs before any row is built, since the rows read state that the rest of the class
			// keeps in shared fields.
			LoadMyBox1();
			List<StoryListClass> list = new List<StoryListClass>();
			int i = 0;
			// The adapter receives the list object while it is still empty, and rows are added to
			// that same object below.
			this._list.Adapter = new StoryListAdapter(this._Page, list, this.lang);

			// The row branches test membership of _ListName in these groups; countLists rows show
			// a count from CountUnknownWords.
			string[] countLists = new string[]
			{
				StringTable.Get(17420), StringTable.Get(17428), StringTable.Get(17436),
				StringTable.Get(17444), StringTable.Get(17452), StringTable.Get(17460),
				StringTable.Get(17468), StringTable.Get(17476), StringTable.Get(17484)
			};
			// lineLists rows show DBLineCount after LoadStoryLines.
			string[] lineLists = new string[]
			{
				StringTable.Get(17576), StringTable.Get(17584), StringTable.Get(17592),
				StringTable.Get(17600), StringTable.Get(17608), StringTable.Get(17616),
				StringTable.Get(17632), StringTable.Get(17640), StringTable.Get(17648),
				StringTable.Get(17656), StringTable.Get(17664)
			};
			// progressLists rows show the average of DBLessonProgress.
			string[] progressLists = new string[]
			{
				StringTable.Get(17672), StringTable.Get(17680), StringTable.Get(17688), StringTable.Get(17696)
			};

			// Each pass builds one row and appends it, so row i lines up with index i of the
			// source collections.
			while (i < ListCount)
			{
				StoryListClass storyListClass = new StoryListClass();
				storyListClass.Image3 = SetImaging(TempDBList[1][i]);
				storyListClass.Title = LoadDBKey(TempDBList[1][i]);
				// All optional icons and layouts start hidden, and each branch below turns on only
				// what it needs.
				storyListClass.DownloadImageVisibility = ViewStates.Gone;
				storyListClass.SpeedImageVisibility = ViewStates.Gone;
				storyListClass.DifficultyImageVisibility = ViewStates.Gone;
				storyListClass.lockImageVisibility = ViewStates.Gone;
				storyListClass.SuccessImageVisibility = ViewStates.Gone;
				storyListClass.NumImageVisibility = ViewStates.Gone;
				storyListClass.visibilityNewLayout = ViewStates.Gone;
				storyListClass.visibilityNewItem = ViewStates.Gone;

				// The lesson flag is tested first and wins over every list-name branch.
				if (_IsLesson)
				{
					storyListClass.txtList1 = _SubTitle1 + DBLessonProgress.ElementAt(i) + StringTable.Get(17414);
					storyListClass.NumImageVisibility = ViewStates.Visible;
					storyListClass.NumImage = this.SetImageDiff(ListSub.ElementAt(i));
				}
				else if (_ListName == StringTable.Get(17314))
				{
					storyListClass.txtList1 = _SubTitle1 + sublistcount[i].ToString();
					storyListClass.SpeedImageVisibility = ViewStates.Visible;
					storyListClass.SpeedImage = SetImageSpeed(ListSub.ElementAt(i));
					storyListClass.DifficultyImageVisibility = ViewStates.Visible;
					storyListClass.DifficultyImage = this.SetImageDiff(ListSub.ElementAt(i));
					// A sub key matching this entry replaces the count with MyStoryCount() and
					// hides the speed, difficulty and news icons. The news loop that follows can
					// still turn the news layout back on.
					if (ListSub.ElementAt(i) == StringTable.Get(17328))
					{
						storyListClass.txtList1 = _SubTitle1 + MyStoryCount().ToString();
						storyListClass.DifficultyImageVisibility = ViewStates.Gone;
						storyListClass.SpeedImageVisibility = ViewStates.Gone;
						storyListClass.visibilityNewLayout = ViewStates.Gone;
					}
					int num = 0;
					while (num < SplashScreen.News.Count)
					{
						// Each news entry is split on '/': part 0 is compared to the row key and
						// part 1 becomes the news text. For example, "k/New" on a row keyed "k"
						// shows "New". The loop does not stop at a match, so a later match
						// overwrites an earlier one. TempDBNews[0] is shared scratch storage that
						// every pass overwrites.
						TempDBNews[0] = SplashScreen.News.ElementAt(num).Split("/".ToCharArray());
						if (TempDBNews[0][0] == TempDBList[1][i])
						{
							storyListClass.txtNews = TempDBNews[0][1];
							storyListClass.visibilityNewLayout = ViewStates.Visible;
						}
						num++;
					}
				}
				else if (_ListName == StringTable.Get(17346) || _ListName == StringTable.Get(8586))
				{
					storyListClass.txtList1 = _SubTitle1 + sublistcount[i].ToString();
					storyListClass.SpeedImageVisibility = ViewStates.Visible;
					storyListClass.SpeedImage = SetImageSpeed(ListSub.ElementAt(i));
					storyListClass.DifficultyImageVisibility = ViewStates.Visible;
					storyListClass.DifficultyImage = this.SetImageDiff(ListSub.ElementAt(i));
					int num2 = 0;
					while (num2 < SplashScreen.News.Count)
					{
						TempDBNews[0] = SplashScreen.News.ElementAt(num2).Split("/".ToCharArray());
						if (TempDBNews[0][0] == TempDBList[1][i])
						{
							storyListClass.txtNews = TempDBNews[0][1];
							storyListClass.visibilityNewLayout = ViewStates.Visible;
						}
						num2++;
					}
				}
				else if (_ListName == StringTable.Get(17358))
				{
					storyListClass.txtList1 = _SubTitle1 + sublistcount[i].ToString();
					storyListClass.DifficultyImageVisibility = ViewStates.Visible;
					storyListClass.DifficultyImage = this.SetImageDiff(ListSub.ElementAt(i));
					int num3 = 0;
					while (num3 < SplashScreen.News.Count)
					{
						TempDBNews[0] = SplashScreen.News.ElementAt(num3).Split("/".ToCharArray());
						if (TempDBNews[0][0] == TempDBList[1][i])
						{
							storyListClass.txtNews = TempDBNews[0][1];
							storyListClass.visibilityNewLayout = ViewStates.Visible;
						}
						num3++;
					}
				}
				else if (_ListName == StringTable.Get(2416))
				{
					storyListClass.txtList1 = _SubTitle1 + sublistcount[i].ToString();
					storyListClass.SpeedImageVisibility = ViewStates.Gone;
					storyListClass.DifficultyImageVisibility = ViewStates.Visible;
					storyListClass.DifficultyImage = this.SetImageDiff(ListSub.ElementAt(i));
					if (ListSub.ElementAt(i) == StringTable.Get(2516))
					{
						// LoadFlashProgress fills DBFlashProgress, whose Count then becomes the
						// row text. The prefix depends on SplashScreen.Lang.
						this.LoadFlashProgress(StringTable.Get(2516));
						if (SplashScreen.Lang == StringTable.Get(762))
						{
							storyListClass.txtList1 = StringTable.Get(17374) + DBFlashProgress.Count.ToString();
						}
						else
						{
							storyListClass.txtList1 = StringTable.Get(17396) + DBFlashProgress.Count.ToString();
						}
						storyListClass.DifficultyImageVisibility = ViewStates.Gone;
						storyListClass.SpeedImageVisibility = ViewStates.Gone;
						storyListClass.visibilityNewLayout = ViewStates.Gone;
					}
					int num4 = 0;
					while (num4 < SplashScreen.News.Count)
					{
						TempDBNews[0] = SplashScreen.News.ElementAt(num4).Split("/".ToCharArray());
						if (TempDBNews[0][0] == TempDBList[1][i])
						{
							storyListClass.txtNews = TempDBNews[0][1];
							storyListClass.visibilityNewLayout = ViewStates.Visible;
						}
						num4++;
					}
				}
				else
				{
					storyListClass.txtList1 = _SubTitle1 + sublistcount[i].ToString();
				}

				// Missing-file rows in download mode replace any subtitle set above with a
				// download prompt. Here the news match only shows the new-item marker, not the
				// news text.
				if (!this.StoryFileExists(ListSub.ElementAt(i)) && _IsDownload)
				{
					if (lang)
					{
						storyListClass.txtList1 = StringTable.Get(17538);
					}
					else
					{
						storyListClass.txtList1 = StringTable.Get(17492);
					}
					storyListClass.DownloadImageVisibility = ViewStates.Visible;
					storyListClass.DownloadImage = Resource.Drawable.SubDownload2;
					// These rows take their speed and difficulty images from _ListName, not from
					// the row's own sub key.
					if (countLists.Contains(_ListName) || lineLists.Contains(_ListName) || _ListName == StringTable.Get(17624))
					{
						storyListClass.SpeedImageVisibility = ViewStates.Visible;
						storyListClass.SpeedImage = SetImageSpeed(_ListName);
						storyListClass.DifficultyImageVisibility = ViewStates.Visible;
						storyListClass.DifficultyImage = this.SetImageDiff(_ListName);
					}
					int num5 = 0;
					while (num5 < SplashScreen.News.Count)
					{
						TempDBNews[0] = SplashScreen.News.ElementAt(num5).Split("/".ToCharArray());
						if (TempDBNews[0][0] == TempDBList[1][i])
						{
							storyListClass.visibilityNewItem = ViewStates.Visible;
						}
						num5++;
					}
				}

				// StoryFileExists is checked again, so the rows enriched here are the downloaded
				// ones.
				if (this.StoryFileExists(ListSub.ElementAt(i)))
				{
					if (progressLists.Contains(_ListName))
					{
						int num6 = 0;
						// LoadLessonProgress refills DBLessonProgress for this row before the
						// values are summed. Each value goes through Convert.ToInt16, which throws
						// FormatException on text that is not a number.
						this.LoadLessonProgress(ListSub.ElementAt(i));
						foreach (string current in DBLessonProgress)
						{
							num6 += System.Convert.ToInt16(current);
						}
						// An empty progress list takes a separate text, so the average below never
						// divides by zero.
						if (DBLessonProgress.Count == 0)
						{
							storyListClass.txtList1 = storyListClass.txtList1 + StringTable.Get(17704) + _SubTitle2 + StringTable.Get(17726);
						}
						else
						{
							// The average uses integer division. For example, values 80, 65 and 90
							// sum to 235, and 235 / 3 gives 78.
							storyListClass.txtList1 = storyListClass.txtList1 + StringTable.Get(17704) + _SubTitle2 + (num6 / DBLessonProgress.Count).ToString() + StringTable.Get(17718);
						}
						// An average of 70 or more shows the success icon. Using the example
						// above, 78 passes, while 69.9 truncates to 69 and fails.
						if (DBLessonProgress.Count > 0 && num6 / DBLessonProgress.Count >= 70)
						{
							storyListClass.SuccessImageVisibility = ViewStates.Visible;
						}
						storyListClass.DownloadImageVisibility = ViewStates.Visible;
						storyListClass.DownloadImage = Resource.Drawable.SubDownload1;
						storyListClass.lockImageVisibility = ViewStates.Visible;
						// IsLessonOpen receives the row index, not the sub key, and selects which
						// of the two lock drawables is shown.
						if (this.IsLessonOpen(i))
						{
							storyListClass.lockImage = Resource.Drawable.sublock2;
						}
						else
						{
							storyListClass.lockImage = Resource.Drawable.sublock1;
						}
					}
					else if (countLists.Contains(_ListName))
					{
						// The count for this branch comes only from CountUnknownWords on the row's
						// sub key.
						int count = this.CountUnknownWords(ListSub.ElementAt(i));
						if (lang)
						{
							storyListClass.txtList1 = StringTable.Get(17762) + count.ToString();
						}
						else
						{
							storyListClass.txtList1 = StringTable.Get(17734) + count.ToString();
						}
						storyListClass.DownloadImageVisibility = ViewStates.Visible;
						storyListClass.DownloadImage = Resource.Drawable.SubDownload1;
						storyListClass.SpeedImageVisibility = ViewStates.Visible;
						storyListClass.SpeedImage = SetImageSpeed(_ListName);
						storyListClass.DifficultyImageVisibility = ViewStates.Visible;
						storyListClass.DifficultyImage = this.SetImageDiff(_ListName);
					}
					else if (lineLists.Contains(_ListName))
					{
						// LoadStoryLines sets DBLineCount, which is read right after. The order
						// matters because the field is shared across rows.
						this.LoadStoryLines(ListSub.ElementAt(i));
						if (lang)
						{
							storyListClass.txtList1 = StringTable.Get(17818) + DBLineCount.ToString();
						}
						else
						{
							storyListClass.txtList1 = StringTable.Get(17788) + DBLineCount.ToString();
						}
						storyListClass.DownloadImageVisibility = ViewStates.Visible;
						storyListClass.DownloadImage = Resource.Drawable.SubDownload1;
						storyListClass.SpeedImageVisibility = ViewStates.Visible;
						storyListClass.SpeedImage = SetImageSpeed(_ListName);
						storyListClass.DifficultyImageVisibility = ViewStates.Visible;
						storyListClass.DifficultyImage = this.SetImageDiff(_ListName);
					}
					else if (_ListName == StringTable.Get(17836) || _ListName == StringTable.Get(17860))
					{
						// This branch replaces the row image with SetImaging3 and shows the line
						// count after _SubTitle1.
						storyListClass.Image3 = SetImaging3(ListSub.ElementAt(i));
						this.LoadStoryLines(ListSub.ElementAt(i));
						storyListClass.txtList1 = _SubTitle1 + DBLineCount.ToString();
						storyListClass.DownloadImageVisibility = ViewStates.Visible;
						storyListClass.DownloadImage = Resource.Drawable.SubDownload1;
					}
				}

				// The row is appended in loop order, so list position i matches source index i.
				list.Add(storyListClass);
				i++;
			}
		}
	}
}
