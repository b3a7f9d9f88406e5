// Stand-in for tess-two's native part (libtess.so / liblept.so on Android): Debian's libtesseract 5 and leptonica by P/Invoke.
using System;
using System.Runtime.InteropServices;

namespace Android.Libs.Tess
{
	internal static class Tesseract
	{
		/// <summary>
		/// A missing library shows up only when a method here is first called, as a
		/// DllNotFoundException.
		/// </summary>
		const string Lib = "libtesseract.so.5";

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPICreate();

		[DllImport(Lib)]
		public static extern void TessBaseAPIDelete(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessBaseAPIEnd(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessBaseAPIClear(IntPtr handle);

		[DllImport(Lib)]
		public static extern int TessBaseAPIInit2(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string datapath, [MarshalAs(UnmanagedType.LPUTF8Str)] string language, int oem);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetInitLanguagesAsString(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessBaseAPIReadConfigFile(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string filename);

		[DllImport(Lib)]
		public static extern int TessBaseAPISetVariable(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetInputName(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetOutputName(IntPtr handle, [MarshalAs(UnmanagedType.LPUTF8Str)] string name);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetPageSegMode(IntPtr handle, int mode);

		[DllImport(Lib)]
		public static extern int TessBaseAPIGetPageSegMode(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetImage(IntPtr handle, byte[] imagedata, int width, int height, int bytesPerPixel, int bytesPerLine);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetImage2(IntPtr handle, IntPtr pix);

		[DllImport(Lib)]
		public static extern void TessBaseAPISetRectangle(IntPtr handle, int left, int top, int width, int height);

		[DllImport(Lib)]
		public static extern int TessBaseAPIRecognize(IntPtr handle, IntPtr monitor);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetUTF8Text(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetHOCRText(IntPtr handle, int page);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetBoxText(IntPtr handle, int page);

		[DllImport(Lib)]
		public static extern int TessBaseAPIMeanTextConf(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIAllWordConfidences(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetThresholdedImage(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetRegions(IntPtr handle, out IntPtr pixa);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetTextlines(IntPtr handle, out IntPtr pixa, out IntPtr blockids);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetStrips(IntPtr handle, out IntPtr pixa, out IntPtr blockids);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetWords(IntPtr handle, out IntPtr pixa);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetConnectedComponents(IntPtr handle, out IntPtr pixa);

		[DllImport(Lib)]
		public static extern IntPtr TessBaseAPIGetIterator(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessDeleteText(IntPtr text);

		[DllImport(Lib)]
		public static extern void TessDeleteIntArray(IntPtr array);

		[DllImport(Lib)]
		public static extern IntPtr TessMonitorCreate();

		[DllImport(Lib)]
		public static extern void TessMonitorDelete(IntPtr monitor);

		[DllImport(Lib)]
		public static extern void TessMonitorSetDeadlineMSecs(IntPtr monitor, int deadline);

		[DllImport(Lib)]
		public static extern void TessPageIteratorBegin(IntPtr handle);

		[DllImport(Lib)]
		public static extern int TessPageIteratorNext(IntPtr handle, int level);

		[DllImport(Lib)]
		public static extern int TessPageIteratorBoundingBox(IntPtr handle, int level, out int left, out int top, out int right, out int bottom);

		[DllImport(Lib)]
		public static extern void TessResultIteratorDelete(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessResultIteratorGetPageIterator(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessResultIteratorGetUTF8Text(IntPtr handle, int level);

		[DllImport(Lib)]
		public static extern float TessResultIteratorConfidence(IntPtr handle, int level);

		[DllImport(Lib)]
		public static extern IntPtr TessResultIteratorGetChoiceIterator(IntPtr handle);

		[DllImport(Lib)]
		public static extern void TessChoiceIteratorDelete(IntPtr handle);

		[DllImport(Lib)]
		public static extern int TessChoiceIteratorNext(IntPtr handle);

		[DllImport(Lib)]
		public static extern IntPtr TessChoiceIteratorGetUTF8Text(IntPtr handle);

		[DllImport(Lib)]
		public static extern float TessChoiceIteratorConfidence(IntPtr handle);

		// A char* the library allocated, read as UTF-8 and freed.
		public static string TakeText(IntPtr text)
		{
			if (text == IntPtr.Zero)
				return null;
			string value = Marshal.PtrToStringUTF8(text);
			TessDeleteText(text);
			return value;
		}
	}

	internal static class Leptonica
	{
		const string Lib = "liblept.so.5";

		[DllImport(Lib)]
		public static extern IntPtr pixCreate(int width, int height, int depth);

		[DllImport(Lib)]
		public static extern IntPtr pixRead([MarshalAs(UnmanagedType.LPUTF8Str)] string filename);

		[DllImport(Lib)]
		public static extern IntPtr pixClone(IntPtr pixs);

		[DllImport(Lib)]
		public static extern IntPtr pixCopy(IntPtr pixd, IntPtr pixs);

		[DllImport(Lib)]
		public static extern IntPtr pixInvert(IntPtr pixd, IntPtr pixs);

		[DllImport(Lib)]
		public static extern void pixDestroy(ref IntPtr pix);

		[DllImport(Lib)]
		public static extern int pixGetWidth(IntPtr pix);

		[DllImport(Lib)]
		public static extern int pixGetHeight(IntPtr pix);

		[DllImport(Lib)]
		public static extern int pixGetDepth(IntPtr pix);

		[DllImport(Lib)]
		public static extern int pixGetWpl(IntPtr pix);

		[DllImport(Lib)]
		public static extern IntPtr pixGetData(IntPtr pix);

		[DllImport(Lib)]
		public static extern int pixGetPixel(IntPtr pix, int x, int y, out uint value);

		[DllImport(Lib)]
		public static extern int pixSetPixel(IntPtr pix, int x, int y, uint value);

		[DllImport(Lib)]
		public static extern void pixaDestroy(ref IntPtr pixa);

		[DllImport(Lib)]
		public static extern void boxaDestroy(ref IntPtr boxa);
	}
}
