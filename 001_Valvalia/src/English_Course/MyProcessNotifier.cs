/*
 * Receives Tesseract OCR progress callbacks and discards each one unprocessed.
 */
using System;
using Com.Googlecode.Tesseract.Android;
using Android.Util;
using Java.Lang;
using Android.Views;

namespace English_Course
{
	/// <summary>
	/// Java.Lang.Object base lets C# implement this Java listener interface.
	/// </summary>
	public class MyProcessNotifier : Java.Lang.Object, TessBaseAPI.IProgressNotifier
	{
		public void OnProgressValues (TessBaseAPI.ProgressValues p0)
		{

		}
	}
}
