// Image to text: the OCR screen from MainPage's row (pick, crop, recognise, copy, add to stories) and its lock, and the
// Tesseract binding used as a library (through the JNI stand-in on Debian's libtesseract), on a line of printed text made for them.
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Com.Googlecode.Leptonica.Android;
using Com.Googlecode.Tesseract.Android;
using English_Course;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Valvalia.Tests
{
    /// <summary>
    /// xUnit calls Dispose after each test. Dispose stops the server that OpenOcr started; in the
    /// binding test server stays null, and ?. skips it.
    /// </summary>
    public class OcrTests : IDisposable
    {
        WebApplication server;

        // ocr-line.png: "The quick brown fox jumps" in black on white, 640x90.
        static readonly string Line = Path.Combine(AppContext.BaseDirectory, "ocr-line.png");

        /// <summary>
        /// The word level used by every iterator call that reads whole words.
        /// </summary>
        const int Word = TessBaseAPI.PageIteratorLevel.RilWord;

        /// <summary>
        /// Waits 30 s rather than the usual time, because downloading and recognising take longer.
        /// </summary>
        static bool Logged(string line) => AndroidHost.WaitFor(() => AndroidHost.Log.Contains(line), 30000);

        // MainPage's "Image to text" row: the first time it sends to Download, which fetches the tesseract pack (eng.traineddata)
        // from the stand-in server; then the row opens OCR.
        void OpenOcr()
        {
            Phone.Start();
            // Passing SplashScreen.DownAddress as the out argument points the app's downloads at
            // this server before the first tap.
            server = Phone.Server(out SplashScreen.DownAddress);
            AndroidHost.Item("liste", 9);
            Phone.Screen<Download>();
            AndroidHost.Click("download_btn");
            // Once the pack has downloaded, the app returns to MainPage, and the same row then
            // opens OCR.
            Phone.Screen<MainPage>(30000);
            AndroidHost.Item("liste", 9);
            Phone.Screen<OCR>();
        }

        public void Dispose()
        {
            // Wait blocks until the server has stopped, so the next test starts without it.
            server?.StopAsync().Wait();
        }

        [Fact]
        public void Ocr_FromMainPagesRow_RecognisesAPickedCroppedPicture_CopiesTheText_AndAddsItToStories()
        {
            OpenOcr();
            SplashScreen.updateCount = "1";  // the unlock a valid activation code sets (the stand-in server refuses every code)
            AndroidHost.Click("btnGallery");
            Assert.True(AndroidHost.Pick(Line));
            Phone.Screen<CropImage>();
            // With txtBottom at 10, the 90-pixel-high line is saved 81 pixels high, as the decode
            // of the saved JPEG checks.
            AndroidHost.SetText("txtBottom", "10");
            AndroidHost.Click("btnCrop");
            Phone.Screen<OCR>();
            Assert.Equal(81, BitmapFactory.DecodeFile(Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory("Pictures").Path, "Valvalia_Picture", "Valvalia_OCR.jpg")).Height);
            AndroidHost.Click("btnOcr");
            // Recognition puts the text on the clipboard; the host logs both the clipboard write
            // and the toast.
            Assert.True(Logged("clipboard: The quick brown fox jumps"));
            Assert.True(Logged("toast: Text copied to clipboard"));
            AndroidHost.Click("btnAdd");
            Phone.Screen<AddStory>();
            // btnAdd carries the recognised text into AddStory's txtText.
            Assert.Equal("The quick brown fox jumps", ((TextView)AndroidHost.Find("txtText")).Text);
        }

        [Fact]
        public void Ocr_Locked_ShowsTheAppsLockMessage_AndRecognisesTheDemoPicture()
        {
            OpenOcr();
            AndroidHost.Click("btnGallery");
            // Without the unlock, the gallery is refused with the app's lock message, but btnOcr
            // still recognises the built-in demo picture.
            Assert.True(Logged("toast: " + SplashScreen.getString));
            AndroidHost.Click("btnOcr");
            Assert.True(Logged("toast: Text copied to clipboard"));
            // Trim drops whatever whitespace surrounds the recognised text.
            Assert.Equal("Learn English\nwith Valvalia\nevery day.", ((TextView)AndroidHost.Find("txtView")).Text.Trim());
        }

        [Fact]
        public void Binding_RecognisesALine_WordByWord_FromABitmapAFileAndAPix()
        {
            TessBaseAPI api = new TessBaseAPI();
            // Init takes the tessdata folder and the language, and reports success as a bool.
            Assert.True(api.Init("/usr/share/tesseract-ocr/5/", "eng"));
            Bitmap bitmap = BitmapFactory.DecodeFile(Line);
            api.SetImage(bitmap);
            Assert.Equal("The quick brown fox jumps", api.UTF8Text);
            Assert.True(api.MeanConfidence() > 80);

            ResultIterator words = api.ResultIterator;
            words.Begin();
            string[] found = new string[5];
            // The loop reads a word and then advances with Next(Word), so five passes collect
            // exactly the five words, each above 80 confidence.
            for (int i = 0; i < 5; i++, words.Next(Word))
            {
                found[i] = words.GetUTF8Text(Word);
                Assert.True(words.Confidence(Word) > 80);
            }
            Assert.Equal(new[] { "The", "quick", "brown", "fox", "jumps" }, found);
            // Begin rewinds to the first word, so the box checks apply to "The".
            words.Begin();
            Rect first = words.GetBoundingRect(Word);
            // GetBoundingBox gives the same four numbers as GetBoundingRect, in Left, Top, Right,
            // Bottom order.
            Assert.Equal(new[] { first.Left, first.Top, first.Right, first.Bottom }, words.GetBoundingBox(Word));
            Assert.InRange(first.Left, 5, 20);
            // At symbol level, the choices for the first character include "T".
            Assert.Contains(words.GetChoicesAndConfidence(TessBaseAPI.PageIteratorLevel.RilSymbol), p => p.First.ToString() == "T");

            api.SetImage(new Java.IO.File(Line));
            Assert.Equal("The quick brown fox jumps", api.UTF8Text);

            // A 32-bit Pix is filled from the bitmap's ARGB ints, reading index y * width + x row
            // by row.
            Pix pix = new Pix(bitmap.Width, bitmap.Height, 32);
            Assert.Equal(new[] { 640, 90, 32 }, pix.GetDimensions());
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            bitmap.GetPixels(pixels, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    pix.SetPixel(x, y, pixels[y * bitmap.Width + x]);
            Pix negative = pix.Copy();
            Assert.True(negative.Invert());
            // The white corner pixel turns black on inversion while its alpha byte stays 0xff.
            Assert.Equal(unchecked((int)0xffffffff), pix.GetPixel(0, 0));
            Assert.Equal(unchecked((int)0xff000000), negative.GetPixel(0, 0));
            // Inverting a second time restores the original, so recognition runs on dark text on
            // light.
            Assert.True(negative.Invert());
            api.SetImage(negative.Clone());
            Assert.Equal("The quick brown fox jumps", api.UTF8Text);
            // End releases the engine before both Pix objects are recycled.
            api.End();
            negative.Recycle();
            pix.Recycle();
        }
    }
}
