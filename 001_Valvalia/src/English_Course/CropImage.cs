/*
 * Shows a picture decoded from the imageUri path and lets the user cut a margin from each side,
 * typed as a percentage in four fields. OnCreate decodes the file once into the bitmap field. The
 * crop handler turns the percentages into pixels of that bitmap and builds the cropped copy. Only
 * when the TakePhoto extra is true is the copy written over the original file as JPEG before the
 * page closes. Cancel closes without writing.
 */
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace English_Course
{
    [Activity(Label = "برش تصویر", Theme = "@android:style/Theme.DeviceDefault.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class CropImage : Activity
    {
        ImageView imgCrop;
        EditText txtLeft, txtTop, txtRight, txtBottom;
        Button btnCrop, btnCancel;

        string imagePath;
        bool takePhoto;
        Bitmap bitmap;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.CropImage);

            imgCrop = FindViewById<ImageView>(Resource.Id.imgCrop);
            txtLeft = FindViewById<EditText>(Resource.Id.txtLeft);
            txtTop = FindViewById<EditText>(Resource.Id.txtTop);
            txtRight = FindViewById<EditText>(Resource.Id.txtRight);
            txtBottom = FindViewById<EditText>(Resource.Id.txtBottom);
            btnCrop = FindViewById<Button>(Resource.Id.btnCrop);
            btnCancel = FindViewById<Button>(Resource.Id.btnCancel);

            // Both extras must be present: a missing TakePhoto gives null, and casting null to
            // bool throws.
            imagePath = (string)Intent.Extras.Get("imageUri");
            takePhoto = (bool)Intent.Extras.Get("TakePhoto");

            // Any language other than fa gets English captions; Persian keeps the layout's texts
            // and takes the shared font.
            if (SplashScreen.Lang != "fa")
            {
                Title = "Crop image";
                btnCrop.Text = "Crop";
                btnCancel.Text = "Cancel";
            }
            else
            {
                btnCrop.Typeface = SplashScreen.font;
                btnCancel.Typeface = SplashScreen.font;
            }

            bitmap = BitmapFactory.DecodeFile(imagePath);
            imgCrop.SetImageBitmap(bitmap);

            btnCrop.Click += BtnCrop_Click;
            btnCancel.Click += BtnCancel_Click;
        }

        // margins are given in percent of the picture's width and height
        int ReadMargin(EditText txt)
        {
            int value;
            // Text that is not a whole number, or a negative number, counts as no margin. Values
            // over 45 are held at 45, so opposite margins total at most 90% and the cropped width
            // and height stay positive.
            if (!int.TryParse(txt.Text, out value) || value < 0)
            {
                return 0;
            }
            return Math.Min(value, 45);
        }

        private void BtnCrop_Click(object sender, EventArgs e)
        {
            // Integer division rounds down: a 1000×600 picture with left 10 and top 5 gives 100
            // and 30 pixels.
            int left = bitmap.Width * ReadMargin(txtLeft) / 100;
            int right = bitmap.Width * ReadMargin(txtRight) / 100;
            int top = bitmap.Height * ReadMargin(txtTop) / 100;
            int bottom = bitmap.Height * ReadMargin(txtBottom) / 100;

            // The size is what lies between the margins: 10% on each side of 1000 pixels leaves a
            // crop 800 wide, starting at x = 100.
            Bitmap cropped = Bitmap.CreateBitmap(bitmap, left, top, bitmap.Width - left - right, bitmap.Height - top - bottom);

            // When TakePhoto is false the crop is made and then dropped, and the file stays as it
            // was.
            if (takePhoto)
            {
                using (var stream = new FileStream(imagePath, FileMode.Create))
                {
                    // FileMode.Create truncates the file first, so the old picture is replaced;
                    // 100 is the highest JPEG quality.
                    cropped.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                }
            }

            // Only the cropped copy is freed here; the decoded original stays in the field.
            cropped.Dispose();
            Finish();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Finish();
        }
    }
}
