/*
 * Runs a photo-to-text screen around one JPEG, Valvalia_OCR.jpg, kept in a Valvalia_Picture folder
 * under the public Pictures directory. Camera shots are written to that file by the camera app,
 * while gallery picks are downscaled on a background thread and rewritten there. Either way the
 * path is then handed to CropImage, and the ImageView reloads the file whenever the activity
 * starts. The recognize button loads the file into a Tesseract engine and reads the text on a
 * worker thread, then shows it, copies it to the clipboard and reveals the button that opens
 * AddStory with it. Camera, gallery, add and the file reader all require the same
 * SplashScreen.updateCount / SplashScreen.Dic3 condition; otherwise they show a message, and the
 * reader falls back to the bundled test.jpg asset.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Java.IO;
using Android.Graphics;
using Android.Provider;
using Android.Net;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Com.Googlecode.Tesseract.Android;
using Android.Content.PM;
using Android.Widget;
using File = Java.IO.File;
using Uri = Android.Net.Uri;
using Environment = Android.OS.Environment;

namespace English_Course
{
    [Activity(Label = "تبدیل عکس به متن", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class OCR : Activity
    {

        /// <summary>
        /// Root view of the layout; its background depends on the theme, and it is the anchor the
        /// help popup is centred on.
        /// </summary>
        ScrollView linBack;

        /// <summary>
        /// Shared by the gallery import (step 1) and recognition (step 2); each flow overwrites it
        /// and dismisses it from its own UI-thread callback.
        /// </summary>
        ProgressDialog progress;

        /// <summary>
        /// Set by ImageList and OnActivityResult, always to the same Valvalia_OCR.jpg path.
        /// </summary>
        File picFile;
        ImageView imgView;

        View actionBar;

        /// <summary>
        /// Request codes passed to StartActivityForResult and matched again in OnActivityResult to
        /// tell camera results from gallery results.
        /// </summary>
        private const int PICK_FROM_CAMERA = 1;
        private const int PICK_FROM_GALLERY = 2;

        /// <summary>
        /// File URI given to the camera app as its output target; it points at the same file that
        /// ImageList reads.
        /// </summary>
        private Uri mImageCaptureUri;

        /// <summary>
        /// Holds only the most recently shown help popup, so okButtonClicked dismisses that one.
        /// </summary>
        PopupWindow popupWindowHelp;

        /// <summary>
        /// Filled by ImageList2 with the decoded asset's byte count.
        /// </summary>
        Int32 bitSize;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.OCR);

            Button btnOcr = FindViewById<Button>(Resource.Id.btnOcr);
            Button btnGallery = FindViewById<Button>(Resource.Id.btnGallery);
            Button btnCamera = FindViewById<Button>(Resource.Id.btnCamera);
            TextView txtView = FindViewById<TextView>(Resource.Id.txtView);
            imgView = FindViewById<ImageView>(Resource.Id.imgView);
            Button btnAdd = FindViewById<Button>(Resource.Id.btnAdd);

            linBack = FindViewById<ScrollView>(Resource.Id.linBackLogIn);

            // MyTheme equal to "new" selects the alternate background; any other value keeps the
            // default.
            if (SplashScreen.MyTheme == "new")
                linBack.SetBackgroundResource(Resource.Drawable.backgroundNew);
            else
                linBack.SetBackgroundResource(Resource.Drawable.background);

            // The add button and result text stay hidden until a recognition run finishes.
            btnAdd.Visibility = ViewStates.Gone;
            txtView.Visibility = ViewStates.Gone;

            // For any language but "fa", English labels replace the layout's texts; for "fa" the
            // shared font is applied further down.
            if (SplashScreen.Lang != "fa")
            {
                Title = "Text recognition";
                btnOcr.Text = "Recognize text";
                btnGallery.Text = "Gallery";
                btnCamera.Text = "Camera";
                btnAdd.Text = "Add to stories";
            }

            txtView.Text = "";

            // ImageList throws when the shared file cannot be read, for example before any photo
            // exists, so the bundled asset is shown instead.
            try
            {
                imgView.SetImageBitmap(ImageList());
            }
            catch
            {
                imgView.SetImageBitmap(ImageList2());
            }

            // Tesseract's Init below reads its language data from under this directory in the app
            // data folder.
            string documentsPath2 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/tesseract/";

            if (SplashScreen.Lang == "fa")
            {
                btnOcr.Typeface = SplashScreen.font;
                btnGallery.Typeface = SplashScreen.font;
                btnCamera.Typeface = SplashScreen.font;
                btnAdd.Typeface = SplashScreen.font;
            }

            btnCamera.Click += CameraOnClick;
            btnGallery.Click += GalleryOnClick;

            btnAdd.Click += delegate
            {
                // The same gate guards camera, gallery and the image reader: updateCount "1", or
                // Dic3 containing "carmine" or "ocr".
                if (SplashScreen.updateCount == "1" || SplashScreen.Dic3.Contains("carmine") || SplashScreen.Dic3.Contains("ocr"))
                {
                    Intent intent = new Intent(this, typeof(AddStory));
                    intent.PutExtra("text", txtView.Text);
                    StartActivity(intent);
                }
                else
                {
                    Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
                }
            };

            // Each press builds a fresh engine, so no Tesseract state survives between runs.
            btnOcr.Click += async delegate
            {
                if (SplashScreen.Lang != "fa")
                {
                    progress = ProgressDialog.Show(this, "STEP 2 of 3", "Please Wait", false);
                }
                else
                {
                    progress = ProgressDialog.Show(this, "مرحله 2 از 3", "لطفا صبر کنید", false);
                }

                // Yields for 50 ms so the progress dialog can draw before Init and SetImage occupy
                // the UI thread.
                await Task.Delay(50);

                TessBaseAPI api = new TessBaseAPI(new MyProcessNotifier());
                api.Init(documentsPath2, "eng");

                // Uses the same fallback as OnCreate, so an unreadable file is recognized as the
                // bundled asset.
                try
                {
                    api.SetImage(ImageList());
                }
                catch
                {
                    api.SetImage(ImageList2());
                }

                // Reading UTF8Text runs the recognition, so it happens off the UI thread; End
                // frees the engine before the views are updated.
                new Thread(new ThreadStart(delegate
                {
                    string recognizedText = api.UTF8Text;
                    api.End();

                    RunOnUiThread(() =>
                    {
                        txtView.Text = recognizedText;

                        // The result is copied to the clipboard even when it is empty; only the
                        // toast text differs.
                        var clipboard = (Android.Content.ClipboardManager)GetSystemService(ClipboardService);
                        clipboard.PrimaryClip = ClipData.NewPlainText("OCR", recognizedText);

                        btnAdd.Visibility = ViewStates.Visible;
                        progress.Dismiss();
                        txtView.Visibility = ViewStates.Visible;

                        if (recognizedText != "")
                        {
                            Toast.MakeText(this, "Text copied to clipboard", ToastLength.Short).Show();
                        }
                        else
                        {
                            Toast.MakeText(this, "No text found", ToastLength.Short).Show();
                        }
                    });
                })).Start();
            };

            actionBar = LayoutInflater.Inflate(Resource.Layout.headerClass, null);

            // Places the inflated header on the right of the action bar, vertically centred; its
            // back button opens help instead of navigating.
            ActionBar.SetCustomView(actionBar, new ActionBar.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, GravityFlags.Right | GravityFlags.CenterVertical));
            ToggleDisplayOption(ActionBarDisplayOptions.ShowCustom);

            actionBar.FindViewById<ImageButton>(Resource.Id.btnBack).Click += HelpOnClick;
        }

        /// <summary>
        /// XOR with the current flags inverts the bit, and the mask limits the change to that bit.
        /// For example, if ShowCustom is off, the XOR turns it on and no other display option
        /// moves.
        /// </summary>
        private void ToggleDisplayOption(ActionBarDisplayOptions option)
        {
            ActionBarDisplayOptions options = ActionBar.DisplayOptions ^ option;
            ActionBar.SetDisplayOptions(options, option);
        }

        void HelpOnClick(object sender, EventArgs eventArgs)
        {
            ShowHelp();
        }

        /// <summary>
        /// Builds a new focusable popup each time it is called; touching outside it closes it as
        /// well as the back button.
        /// </summary>
        void ShowHelp()
        {

            View popupView = ((LayoutInflater)GetSystemService(Context.LayoutInflaterService)).Inflate(Resource.Layout.popupHelp, null);

            popupWindowHelp = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, true);
            popupWindowHelp.AnimationStyle = Resource.Style.animationHelp;
            popupWindowHelp.Focusable = true;
            popupWindowHelp.SetBackgroundDrawable(new ColorDrawable());
            popupWindowHelp.OutsideTouchable = true;

            var btnBackPopupHelp = (Button)popupView.FindViewById(Resource.Id.btnBackPopupHelp);
            btnBackPopupHelp.Click += okButtonClicked;

            var txtViewTitlePopupHelp = (TextView)popupView.FindViewById(Resource.Id.txtViewTitlePopupHelp);
            var txtViewHelpPopupHelp = (TextView)popupView.FindViewById(Resource.Id.txtView);

            // The "fa" branch sets only the title text, which becomes a clickable link; the
            // English branch fills the body and clears the title.
            if (SplashScreen.Lang == "fa")
            {
                btnBackPopupHelp.Typeface = SplashScreen.font;
                txtViewTitlePopupHelp.Typeface = SplashScreen.font;
                txtViewHelpPopupHelp.Typeface = SplashScreen.font;

                txtViewTitlePopupHelp.Text = "تبدیل عکس به متن در چندین مرحله صورت می گیرد که در صورت عدم درک هر مرحله می توانید با کلیک بر روی لینک آموزَشی آن ویدئو را مشاهده نمایید";
            }
            else
            {
                txtViewHelpPopupHelp.Text = "Text recognition is done in several steps.";
                btnBackPopupHelp.Text = "Got it";
                txtViewTitlePopupHelp.Text = "";
            }

            popupWindowHelp.ShowAtLocation(linBack, GravityFlags.Center, 0, 0);

            // The click handler is attached after showing, and the title opens the tutorial page
            // in a browser-style viewer.
            txtViewTitlePopupHelp.Clickable = true;
            txtViewTitlePopupHelp.Click += TutorialOnClick;
        }

        void TutorialOnClick(object sender, EventArgs eventArgs)
        {
            Uri uri = Uri.Parse("https://www.tutorial.example/ocr");
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }


        void okButtonClicked(object sender, EventArgs eventArgs)
        {
            popupWindowHelp.Dismiss();
        }

        /// <summary>
        /// If the gate fails, a toast shows SplashScreen.getString and no camera is started.
        /// </summary>
        void CameraOnClick(object sender, EventArgs eventArgs)
        {
            if (SplashScreen.updateCount == "1" || SplashScreen.Dic3.Contains("carmine") || SplashScreen.Dic3.Contains("ocr"))
            {
                doTakePhotoAction();
            }
            else
            {
                Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
            }
        }

        void GalleryOnClick(object sender, EventArgs eventArgs)
        {
            if (SplashScreen.updateCount == "1" || SplashScreen.Dic3.Contains("carmine") || SplashScreen.Dic3.Contains("ocr"))
            {
                Intent intent = new Intent();
                intent.SetType("image/*");
                intent.SetAction(Intent.ActionGetContent);
                // The chooser's result returns through OnActivityResult with PICK_FROM_GALLERY.
                StartActivityForResult(Intent.CreateChooser(intent, "Select Picture"), PICK_FROM_GALLERY);
            }
            else
            {
                Toast.MakeText(this, SplashScreen.getString, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// When the gate holds, returns the shared file decoded through the content resolver, which
        /// throws if the file is missing; every caller catches that. When the gate fails, it shows
        /// a long toast and returns the asset image.
        /// </summary>
        public Bitmap ImageList()
        {
            if (SplashScreen.updateCount == "1" || SplashScreen.Dic3.Contains("carmine") || SplashScreen.Dic3.Contains("ocr"))
            {
                File file = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "Valvalia_Picture");

                picFile = new Java.IO.File(file, "Valvalia_OCR.jpg");

                Uri uri = Uri.FromFile(picFile);

                return Android.Provider.MediaStore.Images.Media.GetBitmap(ContentResolver, uri);
            }

            if (SplashScreen.Lang == "fa")
            {
                Toast.MakeText(this, "برای استفاده از این قابلیت باید نسخه کامل را تهیه کنید", ToastLength.Long).Show();
            }
            else
            {
                Toast.MakeText(this, "You need the full version to use this feature.", ToastLength.Long).Show();
            }

            return ImageList2();
        }

        /// <summary>
        /// Decodes the bundled test.jpg. If its byte count differs from the fixed value, it shows a
        /// message and calls Finish, but it still returns the bitmap, because Finish only closes
        /// the activity later.
        /// </summary>
        public Bitmap ImageList2()
        {
            Bitmap bmp = BitmapFactory.DecodeStream(Application.Context.Assets.Open("test.jpg"));

            bitSize = bmp.ByteCount;

            if (bitSize != 1954860)
            {
                if (SplashScreen.Lang == "fa")
                {
                    Toast.MakeText(this, "متاسفانه برای استفاده از این قابلیت نیاز به اپدیت نرم افزار دارید", ToastLength.Long).Show();
                }
                else
                {
                    Toast.MakeText(this, "Recognition not possible. You will need a New version to use OCR.", ToastLength.Long).Show();
                }

                Finish();
            }

            return bmp;
        }

        /// <summary>
        /// Runs each time the screen becomes visible again, for example after CropImage, so the
        /// view shows whatever the shared file holds; read errors keep the current image.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            try
            {
                imgView.SetImageBitmap(ImageList());
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// Writes at JPEG quality 100, overwriting Valvalia_OCR.jpg in the folder from getTempFile;
        /// that file is the path str that OnActivityResult reloads.
        /// </summary>
        public void Save(Bitmap bitmap)
        {
            using (var stream = new FileStream(System.IO.Path.Combine(getTempFile().ToString(), "Valvalia_OCR.jpg"), FileMode.Create))
            {
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);

                stream.Close();
            }
        }
        

        /// <summary>
        /// Decodes in two passes: first only the dimensions, then the pixels, with a sample size
        /// taken from the ratio on the image's shorter side.
        /// </summary>
        public Bitmap LoadAndResizeBitmap(string fileName, int width, int height)
        {
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };

            //Will load the width and height of image with the options-object param.
            BitmapFactory.DecodeFile(fileName, options);

            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;

            // Example: a 2000x1500 file with a 1000x750 target has outWidth > outHeight, so
            // 1500/750 = 2. When the target equals the file size, neither test passes and the size
            // stays at 1.
            int inSampleSize = 1;
            if (outHeight > height || outWidth > width)
                inSampleSize = outWidth > outHeight ? outHeight / height : outWidth / width;

            //set the sample size and unset decode bounds
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;


            //Reload resized image with options object
            return BitmapFactory.DecodeFile(fileName, options);
        }

        /// <summary>
        /// Opens the URI read-only, decodes the bitmap from the descriptor, and closes the
        /// descriptor before returning.
        /// </summary>
        private Bitmap LoadBitmap(Android.Net.Uri uri)
        {
            var parcelFileDescriptor = ContentResolver.OpenFileDescriptor(uri, "r");
            var image = BitmapFactory.DecodeFileDescriptor(parcelFileDescriptor.FileDescriptor);
            parcelFileDescriptor.Close();
            return image;
        }

        /// <summary>
        /// Returns the folder, not a file, and creates it with any missing parents first.
        /// </summary>
        private File getTempFile()
        {
            File mediaStorageDir = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "Valvalia_Picture");

            if (!mediaStorageDir.Exists())
            {
                mediaStorageDir.Mkdirs();
            }

            return mediaStorageDir;
        }


        /// <summary>
        /// The camera app writes the full photo to mImageCaptureUri instead of returning it in the
        /// result intent.
        /// </summary>
        private void doTakePhotoAction()
        {
            Intent intent = new Intent("android.media.action.IMAGE_CAPTURE");

            this.mImageCaptureUri = Uri.FromFile(new File(this.getTempFile(), "Valvalia_OCR.jpg"));

            intent.PutExtra(MediaStore.ExtraOutput, (IParcelable)this.mImageCaptureUri);

            try
            {
                intent.PutExtra("return-data", false);
                this.StartActivityForResult(intent, PICK_FROM_CAMERA);

            }
            catch (ActivityNotFoundException ex)
            {
                ex.PrintStackTrace();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Cancelled or failed picks leave the screen as it was.
            if (resultCode != Result.Ok)
            {
                return;
            }

            File file = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "Valvalia_Picture");

            picFile = new Java.IO.File(file, "Valvalia_OCR.jpg");

            string str = picFile.ToString();

            // The camera has already written the file, so it is shown at once and passed to
            // CropImage by path.
            if (requestCode == PICK_FROM_CAMERA)
            {
                imgView.SetImageBitmap(ImageList());

                Intent intent = new Intent(this, typeof(CropImage));

                intent.PutExtra("imageUri", str);
                intent.PutExtra("TakePhoto", true);

                this.StartActivity(intent);
                return;
            }

            if (requestCode != PICK_FROM_GALLERY)
            {
                return;
            }

            if (SplashScreen.Lang != "fa")
            {
                progress = ProgressDialog.Show(this, "STEP 1 of 3", "Please Wait", false);
            }
            else
            {
                progress = ProgressDialog.Show(this, "مرحله 1 از 3", "لطفا صبر کنید", false);
            }

            // Decoding, saving and resizing run on a worker thread; the views and activity start
            // are touched only through RunOnUiThread.
            new Thread(new ThreadStart(delegate
            {
              try
              {
                Bitmap origBitmap = MediaStore.Images.Media.GetBitmap(ContentResolver, data.Data);

                // The original is saved first so LoadAndResizeBitmap can read its bounds back from
                // str; the resized result then overwrites the same file.
                Save(origBitmap);

                // Width plus height picks the divisor: under 2000 keeps full size, under 4000
                // halves, under 7000 thirds, else quarters. Example: 4000x3000 sums to 7000, so
                // the target is 1000x750 and the sample size becomes 4.
                int size = origBitmap.Width + origBitmap.Height;

                if (size < 2000)
                    origBitmap = LoadAndResizeBitmap(str, origBitmap.Width, origBitmap.Height);
                else if (size < 4000)
                    origBitmap = LoadAndResizeBitmap(str, origBitmap.Width / 2, origBitmap.Height / 2);
                else if (size < 7000)
                    origBitmap = LoadAndResizeBitmap(str, origBitmap.Width / 3, origBitmap.Height / 3);
                else
                    origBitmap = LoadAndResizeBitmap(str, origBitmap.Width / 4, origBitmap.Height / 4);

                Save(origBitmap);

                RunOnUiThread(() =>
                {
                    imgView.SetImageBitmap(ImageList());

                    Intent intent = new Intent(this, typeof(CropImage));

                    intent.PutExtra("imageUri", str);
                    intent.PutExtra("TakePhoto", true);

                    StartActivity(intent);

                    progress.Dismiss();

                    origBitmap.Dispose();
                });
              }
              catch (Exception)
              {
                // Any failure while reading, saving or resizing only closes the dialog; the file
                // may already hold the first save.
                RunOnUiThread(() => progress.Dismiss());
              }
            })).Start();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Disposes the managed wrapper after the base cleanup, then forces a garbage
            // collection.
            base.Dispose();

            System.GC.Collect();
        }
    }
}
