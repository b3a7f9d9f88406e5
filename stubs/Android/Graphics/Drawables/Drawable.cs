// Stand-in for Android.Graphics.Drawables(.Shapes) (Mono.Android): Drawable, ColorDrawable, BitmapDrawable, Shape. Drawing fills
// or copies pixels into the Canvas's Bitmap within the drawable's bounds.
using System.IO;
using SkiaSharp;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        internal Rect Bounds { get; } = new Rect();

        public static Drawable CreateFromStream(Stream @is, string srcName)
        {
            Bitmap bitmap = BitmapFactory.DecodeStream(@is);
            return bitmap == null ? null : new BitmapDrawable(bitmap);
        }

        public static Drawable CreateFromPath(string pathName)
        {
            if (pathName == null || !File.Exists(pathName))
            {
                return null;
            }
            using (FileStream stream = File.OpenRead(pathName))
            {
                return CreateFromStream(stream, pathName);
            }
        }

        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds.Left = left;
            Bounds.Top = top;
            Bounds.Right = right;
            Bounds.Bottom = bottom;
        }

        public abstract void Draw(Canvas canvas);
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable()
        {
        }

        public ColorDrawable(Color color)
        {
            this.color = color;
        }

        Color color;

        public override void Draw(Canvas canvas)
        {
            Bitmap target = canvas.Bitmap;
            for (int y = System.Math.Max(0, Bounds.Top); y < System.Math.Min(target.Height, Bounds.Bottom); y++)
            {
                for (int x = System.Math.Max(0, Bounds.Left); x < System.Math.Min(target.Width, Bounds.Right); x++)
                {
                    // Android's ColorDrawable draws over the canvas, blending a translucent colour
                    // and drawing nothing when alpha is 0; this stub overwrites each pixel, so a
                    // transparent colour clears the area.
                    target.Pixels[y * target.Width + x] = color;
                }
            }
        }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        internal Bitmap Bitmap { get; }

        // Scales the bitmap into the bounds, drawn over what the canvas holds.
        public override void Draw(Canvas canvas)
        {
            using (SKBitmap target = canvas.Bitmap.ToSKBitmap())
            using (SKBitmap source = Bitmap.ToSKBitmap())
            {
                using (SKCanvas sk = new SKCanvas(target))
                using (SKImage image = SKImage.FromBitmap(source))
                {
                    sk.DrawImage(image, new SKRect(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Bottom), new SKSamplingOptions(SKFilterMode.Linear));
                }
                Bitmap drawn = Bitmap.FromSKBitmap(target);
                System.Array.Copy(drawn.Pixels, canvas.Bitmap.Pixels, drawn.Pixels.Length);
            }
        }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }
}
