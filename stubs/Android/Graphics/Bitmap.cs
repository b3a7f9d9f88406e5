// Stand-in for Android.Graphics.Bitmap and BitmapFactory (Mono.Android): pixels in memory (ARGB_8888, 4 bytes a
// pixel), decoded from and encoded to real PNG/JPEG/BMP files through SkiaSharp.
using System;
using System.IO;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        // One int a pixel, 0xAARRGGBB (Android's Color int), row by row.
        int[] pixels;

        Bitmap(int width, int height, int[] pixels)
        {
            Width = width;
            Height = height;
            this.pixels = pixels;
        }

        public int Width { get; }

        public int Height { get; }

        public int ByteCount => Width * Height * 4;

        internal int[] Pixels => pixels;

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            // config is ignored: every bitmap here holds one int a pixel, whereas Android's
            // RGB_565 or ALPHA_8 configs use fewer bytes.
            return new Bitmap(width, height, new int[width * height]);
        }

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            if (x < 0 || y < 0 || width <= 0 || height <= 0 || x + width > source.Width || y + height > source.Height)
            {
                throw new Java.Lang.IllegalArgumentException("x + width must be <= bitmap.width() and y + height must be <= bitmap.height()");
            }
            // A crop covering the whole source still makes a new copy here, while Android may
            // return the source bitmap itself.
            int[] cropped = new int[width * height];
            source.GetPixels(cropped, 0, width, x, y, width, height);
            return new Bitmap(width, height, cropped);
        }

        public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (int row = 0; row < height; row++)
            {
                Array.Copy(this.pixels, (y + row) * Width + x, pixels, offset + row * stride, width);
            }
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using (SKBitmap sk = ToSKBitmap())
            using (SKData data = sk.Encode(format.SkFormat, quality))
            {
                if (data == null)
                {
                    return false;
                }
                data.SaveTo(stream);
            }
            return true;
        }

        internal static Bitmap FromSKBitmap(SKBitmap source)
        {
            SKImageInfo info = new SKImageInfo(source.Width, source.Height, SKColorType.Bgra8888, SKAlphaType.Unpremul);
            int[] data = new int[source.Width * source.Height];
            // Bgra8888 in little-endian memory is the int 0xAARRGGBB.
            GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                using (SKPixmap pixmap = source.PeekPixels())
                {
                    pixmap.ReadPixels(info, pin.AddrOfPinnedObject(), source.Width * 4, 0, 0);
                }
            }
            finally
            {
                pin.Free();
            }
            return new Bitmap(source.Width, source.Height, data);
        }

        internal SKBitmap ToSKBitmap()
        {
            SKBitmap sk = new SKBitmap(new SKImageInfo(Width, Height, SKColorType.Bgra8888, SKAlphaType.Unpremul));
            for (int row = 0; row < Height; row++)
            {
                Marshal.Copy(pixels, row * Width, sk.GetPixels() + row * sk.RowBytes, Width);
            }
            return sk;
        }

        public class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config();
        }

        public class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Jpeg = new CompressFormat(SKEncodedImageFormat.Jpeg);
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);

            CompressFormat(SKEncodedImageFormat skFormat)
            {
                SkFormat = skFormat;
            }

            internal SKEncodedImageFormat SkFormat { get; }
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeStream(Stream stream)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return Decode(ms.ToArray(), null);
            }
        }

        public static Bitmap DecodeFile(string pathName)
        {
            return DecodeFile(pathName, null);
        }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
            {
                return null;
            }
            return Decode(File.ReadAllBytes(pathName), opts);
        }

        public static Bitmap DecodeFileDescriptor(Java.IO.FileDescriptor fd)
        {
            return DecodeFile(fd.Path, null);
        }

        // Like Android: null when the data can't be decoded, or when only the bounds are asked for.
        static Bitmap Decode(byte[] data, Options opts)
        {
            if (opts != null)
            {
                opts.OutWidth = -1;
                opts.OutHeight = -1;
            }
            using (SKCodec codec = SKCodec.Create(new SKMemoryStream(data)))
            {
                if (codec == null)
                {
                    return null;
                }
                if (opts != null)
                {
                    // Any sample size above 1 is used as given, whereas Android rounds it down to
                    // the nearest power of 2; here the bounds are rounded up, so width 101 with
                    // sample 3 gives (101 + 2) / 3 = 34.
                    int sample = Math.Max(1, opts.InSampleSize);
                    opts.OutWidth = (codec.Info.Width + sample - 1) / sample;
                    opts.OutHeight = (codec.Info.Height + sample - 1) / sample;
                    if (opts.InJustDecodeBounds)
                    {
                        return null;
                    }
                }
            }
            using (SKBitmap sk = SKBitmap.Decode(data))
            {
                if (sk == null)
                {
                    return null;
                }
                if (opts != null && opts.InSampleSize > 1)
                {
                    using (SKBitmap scaled = sk.Resize(new SKImageInfo(opts.OutWidth, opts.OutHeight, sk.ColorType, sk.AlphaType), SKSamplingOptions.Default))
                    {
                        return Bitmap.FromSKBitmap(scaled);
                    }
                }
                return Bitmap.FromSKBitmap(sk);
            }
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}
