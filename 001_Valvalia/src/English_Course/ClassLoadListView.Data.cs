/*
 * Reads per-list data for a list screen from text files under the app's ApplicationData folder:
 * image drawables, key lookups, word counts per sublist, progress values, story line counts, flash
 * flags and a count of words not yet in myBoxKnow. Most records are '/'-separated lines whose
 * first field is a name key. Several methods overwrite the shared fields documentsPath, Filename,
 * path and DBFlashProgress, so those hold whatever the last call left. Readers open files directly
 * and throw if the file is absent; StoryFileExists checks the same path that the flash loader
 * builds.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using System;
using System.IO;
using Android.Graphics.Drawables;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Graphics;
/// <summary>
/// وارد کردن کتابخانه های مورد نیاز
/// </summary>
namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {
        // در زمان خروج از برنامه اجرا می شود
		protected override void OnDestroy()
        {
			base.OnDestroy();
			base.Dispose();
			GC.Collect();
		}

		/// <summary>
		/// Builds &lt;ApplicationData&gt;/&lt;name&gt;/ plus the lowercased name and a suffix, so
		/// "Lesson1" keeps its case in the folder but not in the file name; the path is also left
		/// in ppp.
		/// </summary>
		public Drawable SetImaging2(string name)
        {
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + "/" + name + "/";
			string path = name.ToLower() + StringTable.Get(12894);
			ppp = System.IO.Path.Combine(documentsPath, path);
			return Drawable.CreateFromPath(ppp);
		}

		public Drawable SetImaging3(string name)
        {
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + "/" + name + "/";
			string path;
			// The first suffix is chosen when RemoveDigits(name) matches any of four table entries
			// or the current _ListName matches entry 17860; every other case uses the second
			// suffix.
			if (RemoveDigits(name) == StringTable.Get(19362)
				|| RemoveDigits(name) == StringTable.Get(19370)
				|| RemoveDigits(name) == StringTable.Get(19380)
				|| RemoveDigits(name) == StringTable.Get(19392)
				|| _ListName == StringTable.Get(17860))
			{
				path = name.ToLower() + StringTable.Get(12894);
			}
			else
			{
				path = name.ToLower() + StringTable.Get(13454);
			}
			ppp = System.IO.Path.Combine(documentsPath, path);
			return Drawable.CreateFromPath(ppp);
		}

		public string LoadDBKey(string name)
        {
			// The first line whose first field equals name wins: with lang true it returns the
			// second field, else the third, so "cat/A/B" gives "B" when lang is false; no match
			// returns an empty string.
			for (int num = 0; num < SplashScreen.DBKey.Count; num++)
			{
				TempDBKey[0] = SplashScreen.DBKey.ElementAt(num).Split('/');
				if (TempDBKey[0][0] == name)
				{
					if (lang)
					{
						return TempDBKey[0][1];
					}
					return TempDBKey[0][2];
				}
			}
			return "";
		}

		public bool LoadDBSettings()
        {
			// Only a Lang equal to table entry 762 gives false; any other value gives true.
			if (SplashScreen.Lang == StringTable.Get(762))
			{
				return false;
			}
			return true;
		}

        //لود کردن لغات هر درس
		private void LoadSubListCounts()
        {
			// num advances only on a match, so DBProjectList must list projects in ListSub order;
			// an entry met out of order is passed over and its count stays 0. For ListSub [A,B]
			// and lines "A/x,y,z", "B/p" the counts are [3,1]; an empty second field still counts
			// 1, since splitting "" yields one element.
			int num = 0;
			sublistcount = new int[ListCount];
			for (int num4 = 0; num4 < SplashScreen.DBProjectList.Count && num < ListCount; num4++)
			{
				TempDBSubList[0] = SplashScreen.DBProjectList.ElementAt(num4).Split('/');
				if (TempDBSubList[0][0] == ListSub.ElementAt(num))
				{
					TempDBSubList[1] = TempDBSubList[0][1].Split(',');
					sublistcount[num] = TempDBSubList[1].Count();
					num++;
					if (num == ListCount)
					{
						return;
					}
				}
			}
		}

        //تعداد داستانهای موجود در پوشه
		public int MyStoryCount()
        {
			// Every line counts, blank ones included.
			int num = 0;
			string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string pow = StringTable.Get(924);
			string str = System.IO.Path.Combine(folderPath, pow);
			using (StreamReader streamReader = new StreamReader(str))
			{
				while (streamReader.ReadLine() != null)
				{
					num++;
				}
			}
			return num;
		}

        //لود کردن لغات داستان
		private void LoadLessonProgress(string a)
        {
			// Replaces DBLessonProgress with the second field of each line of <a>/<a>.txt; a line
			// without '/' throws.
			DBLessonProgress = new List<string>();
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + "/" + a + "/";
			Filename = a + ".txt";
			path = System.IO.Path.Combine(documentsPath, Filename);
			using (StreamReader streamReader = new StreamReader(path))
			{
				string text2;
				while ((text2 = streamReader.ReadLine()) != null)
				{
					TempDBProgress[0] = text2.Split('/');
					DBLessonProgress.Add(TempDBProgress[0][1]);
				}
			}
		}

        //لود کردن اینکه همه جملات تمرین شده اند بله یا خیر
		private void LoadFlashProgress(string a)
        {
			// The name "key;" is read from the dat folder instead of a folder named after it; each
			// second field is parsed as a 16-bit number, so values outside that range throw.
			DBFlashProgress = new List<int>();
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			if (a == "key;")
			{
				documentsPath += "/dat";
			}
			else
			{
				documentsPath = documentsPath + "/" + a + "/";
			}
			Filename = a + ".txt";
			path = System.IO.Path.Combine(documentsPath, Filename);
			using (StreamReader reader = new StreamReader(path))
			{
				string text;
				while ((text = reader.ReadLine()) != null)
				{
					TempDBProgress[0] = text.Split('/');
					DBFlashProgress.Add((int)Convert.ToInt16(TempDBProgress[0][1]));
				}
			}
		}

        //چک کردن وجود داستان موجود در پوشه
		private bool StoryFileExists(string a)
        {
			// Uses the same path rule as LoadFlashProgress and leaves the checked path in the path
			// field.
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			if (a == "key;")
			{
				documentsPath += "/dat";
			}
			else
			{
				documentsPath = string.Concat(documentsPath, "/", a, "/");
			}
			Filename = a + ".txt";
			path = System.IO.Path.Combine(documentsPath, Filename);
			if (System.IO.File.Exists(path))
			{
				return true;
			}
			return false;
		}

        //لود کردن داستان های موجود در پوشه
		private void LoadStoryLines(string a)
        {
			// BestDialogs is not cleared here, so it grows across calls.
			DBLineCount = 0;
			DBFlashProgress = new List<int>();
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = documentsPath + "/" + a + "/";
			Filename = a + ".txt";
			path = System.IO.Path.Combine(documentsPath, Filename);
			using (StreamReader reader = new StreamReader(path))
			{
				string text;
				while ((text = reader.ReadLine()) != null)
				{
					if (_ListName == StringTable.Get(17836))
					{
						// The number is DBLineCount+1 before a blank line is skipped, so lines
						// "a", "", "b" add paths numbered 1, 2, 2 while DBLineCount ends at 2.
						BestDialogs.Add(System.IO.Path.Combine(documentsPath, (DBLineCount + 1).ToString() + StringTable.Get(11106)));
					}
					if (text != "")
					{
						DBLineCount++;
					}
				}
			}
		}

		public int ListCount
		{
			get
			{
				// Backing value for the sizes and bounds used in LoadSubListCounts.
				return pm;
			}
			set
			{
				pm = value;
			}
		}

        //چک کردن وجود داستان
		public bool FlashExistsAndShow(string fname)
        {
			// Reads DBFlash, which LoadDBFlash fills; only the first line for fname decides, and
			// it is true only when its second field is exactly "yes".
			for (int num = 0; num < DBFlash.Count; num++)
			{
				TempDBList[0] = DBFlash.ElementAt(num).Split('/');
				if (TempDBList[0][0] == fname && TempDBList[0][1] == "yes")
				{
					return true;
				}
				else if (TempDBList[0][0] == fname && TempDBList[0][1] != "yes")
				{
					return false;
				}
			}
			return false;
		}

        //لود کردن داستان ها
		public void LoadDBFlash()
        {
			DBFlash = new List<string>();
			string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string pow = StringTable.Get(19402);
			string str = System.IO.Path.Combine(folderPath, pow);
			using (StreamReader streamReader = new StreamReader(str))
			{
				string line;
				while ((line = streamReader.ReadLine()) != null)
				{
					DBFlash.Add(line);
				}
			}
		}

		private int CountUnknownWords(string a)
        {
			int num = 0;
			string[] separators = new string[]
			{
				StringTable.Get(7670),
				StringTable.Get(8092),
				StringTable.Get(8044),
				StringTable.Get(10750),
				StringTable.Get(314),
				StringTable.Get(1970),
				StringTable.Get(10756),
				StringTable.Get(10766),
				StringTable.Get(10774),
				StringTable.Get(10782),
				StringTable.Get(10788),
				"-",
				StringTable.Get(10798),
				StringTable.Get(10804),
				StringTable.Get(7098),
				StringTable.Get(10810),
				StringTable.Get(10816),
				StringTable.Get(1964)
			};
			DBFlashProgress = new List<int>();
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			documentsPath = string.Concat(documentsPath, "/", a, "/");
			Filename = a + ".txt";
			StoryPath = System.IO.Path.Combine(documentsPath, Filename);
			string text = "";
			using (StreamReader streamReader = new StreamReader(StoryPath))
			{
				string text2;
				while ((text2 = streamReader.ReadLine()) != null)
				{
					// The "-" appended after each line is also a separator, so the last word of
					// one line never merges with the first of the next: "dog" and "cat" become
					// "dog-cat-".
					text = text + text2 + "-";
				}
			}
			string[] array = text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
			string[] words = array;
			// Walks the original array and removes one copy per all-digit occurrence, so every
			// copy of a number is dropped.
			for (int j = 0; j < words.Length; j++)
			{
				string w = words[j];
				if (System.Linq.Enumerable.All<char>(w, new Func<char, bool>(char.IsDigit)))
				{
					List<string> list = new List<string>(array);
					list.Remove(w);
					array = list.ToArray();
				}
			}
			// Distinct is case-sensitive, so "The" and "the" count as two words even though both
			// are matched lowercased against myBoxKnow.
			string[] distinct = array.Distinct().ToArray();
			for (int i = 0; i < distinct.Length; i++)
			{
				if (myBoxKnow.Contains(distinct[i].ToLower()))
				{
					num++;
				}
			}
			// For words dog and cat with only "dog" known, this returns 2 - 1 = 1.
			return distinct.Length - num;
		}
	}
}
