// Stand-in for Android.Graphics.Canvas, Paint, Rect, Format, Typeface (Mono.Android): drawing targets a Bitmap's pixels.
using System;
using Android.Content.Res;

namespace Android.Graphics
{
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
            // Any bitmap is taken here, while Android throws IllegalStateException for an
            // immutable one.
            Bitmap = bitmap;
        }

        internal Bitmap Bitmap { get; }

        public int Width => Bitmap.Width;

        public int Height => Bitmap.Height;
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }

        public float TextSize { get; set; } = 12f;
    }

    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8
    }

    public class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public Rect()
        {
        }

        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public enum Format
    {
        Unknown = 0
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1
    }

    // No text is drawn: a typeface remembers the font file it came from.
    public class Typeface : Java.Lang.Object
    {
        Typeface(string path)
        {
            Path = path;
        }

        internal string Path { get; }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            // The asset is not looked up, while Android throws for a missing one.
            return new Typeface(path);
        }
    }
}
