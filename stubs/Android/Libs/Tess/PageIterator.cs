// Stand-in for tess-two's Java classes com.googlecode.tesseract.android.PageIterator and ResultIterator: libtesseract's
// result iterator behind the binding's PageIterator/ResultIterator.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Libs.Tess
{
	[JavaClass("com/googlecode/tesseract/android/PageIterator")]
	internal abstract class PageIteratorJava : JavaInstance
	{
		protected abstract IntPtr PageIterator { get; }

		[JavaMethod("begin", "()V")]
		void Begin()
		{
			Tesseract.TessPageIteratorBegin(PageIterator);
		}

		[JavaMethod("next", "(I)Z")]
		bool Next(int level)
		{
			return Tesseract.TessPageIteratorNext(PageIterator, level) != 0;
		}

		// {left, top, right, bottom}, zeros where the level has no box here.
		[JavaMethod("getBoundingBox", "(I)[I")]
		int[] GetBoundingBox(int level)
		{
			Tesseract.TessPageIteratorBoundingBox(PageIterator, level, out int left, out int top, out int right, out int bottom);
			return new[] { left, top, right, bottom };
		}

		[JavaMethod("getBoundingRect", "(I)Landroid/graphics/Rect;")]
		Rect GetBoundingRect(int level)
		{
			int[] box = GetBoundingBox(level);
			return new Rect(box[0], box[1], box[2], box[3]);
		}
	}

	[JavaClass("com/googlecode/tesseract/android/ResultIterator")]
	internal sealed class ResultIteratorJava : PageIteratorJava
	{
		IntPtr iterator;

		internal ResultIteratorJava(IntPtr iterator)
		{
			this.iterator = iterator;
		}

		/// <summary>
		/// Only finalization frees the native iterator: unlike tess-two's ResultIterator, this
		/// class gives the binding no delete() method to call.
		/// </summary>
		~ResultIteratorJava()
		{
			Tesseract.TessResultIteratorDelete(iterator);
		}

		protected override IntPtr PageIterator
		{
			get { return Tesseract.TessResultIteratorGetPageIterator(iterator); }
		}

		[JavaMethod("getUTF8Text", "(I)Ljava/lang/String;")]
		string GetUTF8Text(int level)
		{
			return Tesseract.TakeText(Tesseract.TessResultIteratorGetUTF8Text(iterator, level));
		}

		[JavaMethod("confidence", "(I)F")]
		float Confidence(int level)
		{
			return Tesseract.TessResultIteratorConfidence(iterator, level);
		}

		// The symbol choices at the iterator, each a Pair of (String text, Float confidence).
		[JavaMethod("getChoicesAndConfidence", "(I)Ljava/util/List;")]
		List<object> GetChoicesAndConfidence(int level)
		{
			List<object> pairs = new List<object>();
			IntPtr choices = Tesseract.TessResultIteratorGetChoiceIterator(iterator);
			if (choices == IntPtr.Zero)
				return pairs;
			do
			{
				string text = System.Runtime.InteropServices.Marshal.PtrToStringUTF8(Tesseract.TessChoiceIteratorGetUTF8Text(choices));
				pairs.Add(new Android.Util.Pair(new Java.Lang.String(text), new Java.Lang.Float(Tesseract.TessChoiceIteratorConfidence(choices))));
			}
			while (Tesseract.TessChoiceIteratorNext(choices) != 0);
			Tesseract.TessChoiceIteratorDelete(choices);
			return pairs;
		}
	}
}
