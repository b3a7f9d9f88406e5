/*
 * Loads the saved word list from the app's data folder into a collection, and maps a word-list
 * file name to the drawable id of its speed badge image. The two methods are independent and can
 * be called in any order.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.IO;
using Java.Lang;
using Math = System.Math;
using String = System.String;
using Android.Media;

namespace English_Course
{
	public partial class ClassLoadListView : Android.App.Activity
	{ 
		public void LoadMyBox1()
		{
			string folder1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			string name = "wordsNumber.txt"; 
			// localPath1 is a class field, so this path stays set for other members of the partial
			// class after the call.
			localPath1 = System.IO.Path.Combine(folder1, name);
			// StreamReader throws if the file is missing, and nothing here catches that.
			using (var streamReader = new StreamReader(localPath1))
			{
				string line;
				while ((line = streamReader.ReadLine()) != null)
				{
					// Lines are appended without clearing myBoxKnow first, so a second call adds
					// duplicates; empty lines are kept too.
					myBoxKnow.Add(line);
				}
			}

		}

		public int SetImageSpeed(string name)
		{
			// Comparisons below are exact and case-sensitive, so a name not listed, such as
			// "WordsNumber.txt", returns 0.
			int currentImageSpeed = 0;
			if (name == "wordsNumber.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed1;
			if (name == "sixHundredWords.txt" || name == "smallWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed2;
			if (name == "onethousandeightwords.txt" || name == "wordsSix1.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed3;
			if (name == "wordsSix2.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed4;
			if (name == "downloaded.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed4;
			if (name == "essential.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed5;
			if (name == "elementaryWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed1;
			if (name == "intermediateWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed2;
			if (name == "upperWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed3;
			if (name == "advancedWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed4;
			if (name == "eighthundretwords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed4;
			if (name == "withIrregularWords.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed2;
			if (name == "upper2-3.txt")
				currentImageSpeed = Resource.Drawable.SubSpeed2;


			// No name passes more than one test, so the order of the checks does not change the
			// result.
			return currentImageSpeed;

		}

	}
}
