// Stand-in for tess-two's Java class com.googlecode.tesseract.android.TessBaseAPI (and its nested classes): the JNI
// side of the binding's TessBaseAPI, handing the work to Debian's libtesseract.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Graphics;
using Android.Runtime;

namespace Android.Libs.Tess
{
	[JavaClass("com/googlecode/tesseract/android/TessBaseAPI")]
	internal sealed class TessBaseApiJava : JavaInstance
	{
		const int OemDefault = 3;

		IntPtr api;
		IntPtr monitor;
		Java.Lang.Object progressNotifier;
		bool debug;

		IntPtr Api
		{
			get
			{
				if (api == IntPtr.Zero)
					throw new Java.Lang.IllegalStateException("TessBaseAPI has been ended");
				return api;
			}
		}

		[JavaMethod("<init>", "()V")]
		void Create()
		{
			api = Tesseract.TessBaseAPICreate();
		}

		// The notifier is kept; this libtesseract build reports no progress to it.
		[JavaMethod("<init>", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier;)V")]
		void Create(Java.Lang.Object notifier)
		{
			Create();
			progressNotifier = notifier;
		}

		[JavaMethod("init", "(Ljava/lang/String;Ljava/lang/String;)Z")]
		bool Init(string datapath, string language)
		{
			return Init(datapath, language, OemDefault);
		}

		// tess-two takes the folder that holds tessdata/; libtesseract wants the tessdata folder itself.
		[JavaMethod("init", "(Ljava/lang/String;Ljava/lang/String;I)Z")]
		bool Init(string datapath, string language, int ocrEngineMode)
		{
			if (datapath == null)
				throw new Java.Lang.IllegalArgumentException("Data path must not be null!");
			if (!datapath.EndsWith("/"))
				datapath += "/";
			string tessdata = datapath + "tessdata";
			if (!Directory.Exists(tessdata))
				throw new Java.Lang.IllegalArgumentException("Data path must contain subfolder tessdata!");
			if (language == null)
				throw new Java.Lang.IllegalArgumentException("Language must not be null!");
			foreach (string lang in language.Split('+'))
			{
				string file = tessdata + "/" + lang + ".traineddata";
				if (!lang.StartsWith("~") && !System.IO.File.Exists(file))
					throw new Java.Lang.IllegalArgumentException("Data file not found at " + file);
			}
			return Tesseract.TessBaseAPIInit2(Api, tessdata, language, ocrEngineMode) == 0;
		}

		[JavaMethod("getInitLanguagesAsString", "()Ljava/lang/String;")]
		string GetInitLanguagesAsString()
		{
			return System.Runtime.InteropServices.Marshal.PtrToStringUTF8(Tesseract.TessBaseAPIGetInitLanguagesAsString(Api));
		}

		[JavaMethod("ReadConfigFile", "(Ljava/lang/String;)V")]
		void ReadConfigFile(string filename)
		{
			Tesseract.TessBaseAPIReadConfigFile(Api, filename);
		}

		[JavaMethod("setVariable", "(Ljava/lang/String;Ljava/lang/String;)Z")]
		bool SetVariable(string name, string value)
		{
			return Tesseract.TessBaseAPISetVariable(Api, name, value) != 0;
		}

		[JavaMethod("setDebug", "(Z)V")]
		void SetDebug(bool enabled)
		{
			debug = enabled;
		}

		[JavaMethod("setInputName", "(Ljava/lang/String;)V")]
		void SetInputName(string name)
		{
			Tesseract.TessBaseAPISetInputName(Api, name);
		}

		[JavaMethod("setOutputName", "(Ljava/lang/String;)V")]
		void SetOutputName(string name)
		{
			Tesseract.TessBaseAPISetOutputName(Api, name);
		}

		[JavaMethod("getPageSegMode", "()I")]
		int GetPageSegMode()
		{
			return Tesseract.TessBaseAPIGetPageSegMode(Api);
		}

		[JavaMethod("setPageSegMode", "(I)V")]
		void SetPageSegMode(int mode)
		{
			Tesseract.TessBaseAPISetPageSegMode(Api, mode);
		}

		// Android's ARGB_8888 pixels (0xAARRGGBB ints) handed over as RGBA bytes.
		[JavaMethod("setImage", "(Landroid/graphics/Bitmap;)V")]
		void SetImage(Bitmap bmp)
		{
			int[] pixels = new int[bmp.Width * bmp.Height];
			bmp.GetPixels(pixels, 0, bmp.Width, 0, 0, bmp.Width, bmp.Height);
			byte[] rgba = new byte[pixels.Length * 4];
			for (int i = 0; i < pixels.Length; i++)
			{
				rgba[i * 4] = (byte)(pixels[i] >> 16);
				rgba[i * 4 + 1] = (byte)(pixels[i] >> 8);
				rgba[i * 4 + 2] = (byte)pixels[i];
				rgba[i * 4 + 3] = (byte)(pixels[i] >> 24);
			}
			Tesseract.TessBaseAPISetImage(Api, rgba, bmp.Width, bmp.Height, 4, bmp.Width * 4);
		}

		[JavaMethod("setImage", "(Ljava/io/File;)V")]
		void SetImage(Java.IO.File file)
		{
			IntPtr pix = Leptonica.pixRead(file.Path);
			if (pix == IntPtr.Zero)
				throw new Java.Lang.RuntimeException("Failed to read image file");
			Tesseract.TessBaseAPISetImage2(Api, pix);
			Leptonica.pixDestroy(ref pix);
		}

		[JavaMethod("setImage", "([BIIII)V")]
		void SetImage(byte[] imagedata, int width, int height, int bpp, int bpl)
		{
			Tesseract.TessBaseAPISetImage(Api, imagedata, width, height, bpp, bpl);
		}

		[JavaMethod("setImage", "(Lcom/googlecode/leptonica/android/Pix;)V")]
		void SetImage(PixJava image)
		{
			Tesseract.TessBaseAPISetImage2(Api, image.Native);
		}

		[JavaMethod("setRectangle", "(Landroid/graphics/Rect;)V")]
		void SetRectangle(Rect rect)
		{
			SetRectangle(rect.Left, rect.Top, rect.Right - rect.Left, rect.Bottom - rect.Top);
		}

		[JavaMethod("setRectangle", "(IIII)V")]
		void SetRectangle(int left, int top, int width, int height)
		{
			Tesseract.TessBaseAPISetRectangle(Api, left, top, width, height);
		}

		// Recognition runs under a monitor so that stop() can cut it short.
		void Recognize()
		{
			IntPtr current = Tesseract.TessMonitorCreate();
			monitor = current;
			try
			{
				Tesseract.TessBaseAPIRecognize(Api, current);
			}
			finally
			{
				monitor = IntPtr.Zero;
				Tesseract.TessMonitorDelete(current);
			}
		}

		[JavaMethod("getUTF8Text", "()Ljava/lang/String;")]
		string GetUTF8Text()
		{
			Recognize();
			return Tesseract.TakeText(Tesseract.TessBaseAPIGetUTF8Text(Api))?.Trim();
		}

		[JavaMethod("stop", "()V")]
		void Stop()
		{
			IntPtr current = monitor;
			if (current != IntPtr.Zero)
				Tesseract.TessMonitorSetDeadlineMSecs(current, 0);
		}

		[JavaMethod("getHOCRText", "(I)Ljava/lang/String;")]
		string GetHOCRText(int page)
		{
			Recognize();
			return Tesseract.TakeText(Tesseract.TessBaseAPIGetHOCRText(Api, page));
		}

		[JavaMethod("getBoxText", "(I)Ljava/lang/String;")]
		string GetBoxText(int page)
		{
			return Tesseract.TakeText(Tesseract.TessBaseAPIGetBoxText(Api, page));
		}

		[JavaMethod("meanConfidence", "()I")]
		int MeanConfidence()
		{
			return Tesseract.TessBaseAPIMeanTextConf(Api);
		}

		// libtesseract ends the list with -1.
		[JavaMethod("wordConfidences", "()[I")]
		int[] WordConfidences()
		{
			IntPtr list = Tesseract.TessBaseAPIAllWordConfidences(Api);
			if (list == IntPtr.Zero)
				return new int[0];
			List<int> values = new List<int>();
			for (int i = 0; System.Runtime.InteropServices.Marshal.ReadInt32(list, i * 4) != -1; i++)
				values.Add(System.Runtime.InteropServices.Marshal.ReadInt32(list, i * 4));
			Tesseract.TessDeleteIntArray(list);
			return values.ToArray();
		}

		[JavaMethod("getThresholdedImage", "()Lcom/googlecode/leptonica/android/Pix;")]
		PixJava GetThresholdedImage()
		{
			IntPtr pix = Tesseract.TessBaseAPIGetThresholdedImage(Api);
			return pix == IntPtr.Zero ? null : new PixJava(pix);
		}

		static PixaJava Components(IntPtr boxa, IntPtr pixa)
		{
			Leptonica.boxaDestroy(ref boxa);
			return pixa == IntPtr.Zero ? null : new PixaJava(pixa);
		}

		[JavaMethod("getRegions", "()Lcom/googlecode/leptonica/android/Pixa;")]
		PixaJava GetRegions()
		{
			IntPtr boxa = Tesseract.TessBaseAPIGetRegions(Api, out IntPtr pixa);
			return Components(boxa, pixa);
		}

		[JavaMethod("getTextlines", "()Lcom/googlecode/leptonica/android/Pixa;")]
		PixaJava GetTextlines()
		{
			IntPtr boxa = Tesseract.TessBaseAPIGetTextlines(Api, out IntPtr pixa, out IntPtr blockids);
			Tesseract.TessDeleteIntArray(blockids);
			return Components(boxa, pixa);
		}

		[JavaMethod("getStrips", "()Lcom/googlecode/leptonica/android/Pixa;")]
		PixaJava GetStrips()
		{
			IntPtr boxa = Tesseract.TessBaseAPIGetStrips(Api, out IntPtr pixa, out IntPtr blockids);
			Tesseract.TessDeleteIntArray(blockids);
			return Components(boxa, pixa);
		}

		[JavaMethod("getWords", "()Lcom/googlecode/leptonica/android/Pixa;")]
		PixaJava GetWords()
		{
			IntPtr boxa = Tesseract.TessBaseAPIGetWords(Api, out IntPtr pixa);
			return Components(boxa, pixa);
		}

		[JavaMethod("getConnectedComponents", "()Lcom/googlecode/leptonica/android/Pixa;")]
		PixaJava GetConnectedComponents()
		{
			IntPtr boxa = Tesseract.TessBaseAPIGetConnectedComponents(Api, out IntPtr pixa);
			return Components(boxa, pixa);
		}

		[JavaMethod("getResultIterator", "()Lcom/googlecode/tesseract/android/ResultIterator;")]
		ResultIteratorJava GetResultIterator()
		{
			IntPtr iterator = Tesseract.TessBaseAPIGetIterator(Api);
			return iterator == IntPtr.Zero ? null : new ResultIteratorJava(iterator);
		}

		[JavaMethod("clear", "()V")]
		void Clear()
		{
			Tesseract.TessBaseAPIClear(Api);
		}

		[JavaMethod("end", "()V")]
		void End()
		{
			// A second end() throws IllegalStateException here through Api, while tess-two ignores
			// a repeated end().
			IntPtr old = Api;
			api = IntPtr.Zero;
			Tesseract.TessBaseAPIEnd(old);
			Tesseract.TessBaseAPIDelete(old);
		}
	}

	[JavaClass("com/googlecode/tesseract/android/TessBaseAPI$PageIteratorLevel")]
	internal sealed class PageIteratorLevelJava : JavaInstance
	{
		[JavaMethod("<init>", "()V")]
		void Create()
		{
		}
	}

	[JavaClass("com/googlecode/tesseract/android/TessBaseAPI$PageSegMode")]
	internal sealed class PageSegModeJava : JavaInstance
	{
		[JavaMethod("<init>", "()V")]
		void Create()
		{
		}
	}

	[JavaClass("com/googlecode/tesseract/android/TessBaseAPI$ProgressValues")]
	internal sealed class ProgressValuesJava : JavaInstance
	{
		int percent;
		int left;
		int right;
		int top;
		int bottom;

		[JavaMethod("<init>", "(Lcom/googlecode/tesseract/android/TessBaseAPI;IIIII)V")]
		void Create(TessBaseApiJava outer, int percent, int left, int right, int top, int bottom)
		{
			this.percent = percent;
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}

		[JavaMethod("getPercent", "()I")]
		int GetPercent()
		{
			return percent;
		}

		[JavaMethod("getBoundingBoxLeft", "()I")]
		int GetBoundingBoxLeft()
		{
			return left;
		}

		[JavaMethod("getBoundingBoxRight", "()I")]
		int GetBoundingBoxRight()
		{
			return right;
		}

		[JavaMethod("getBoundingBoxTop", "()I")]
		int GetBoundingBoxTop()
		{
			return top;
		}

		[JavaMethod("getBoundingBoxBottom", "()I")]
		int GetBoundingBoxBottom()
		{
			return bottom;
		}
	}
}
