// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            argb = ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
        }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color LightGray => new Color(unchecked((int)0xFFD3D3D3));
        public static Color Transparent => new Color(0);

        public int ToArgb()
        {
            return argb;
        }

        // Android's Color.parseColor: #RRGGBB, #AARRGGBB or a colour name.
        public static Color ParseColor(string colorString)
        {
            if (colorString.StartsWith("#"))
            {
                string hex = colorString.Substring(1);
                if (hex.Length != 6 && hex.Length != 8)
                {
                    // Here, as at the end for an unknown name, this stub throws
                    // System.ArgumentException where Android throws
                    // Java.Lang.IllegalArgumentException; a bad hex digit instead gives the
                    // FormatException of uint.Parse.
                    throw new ArgumentException("Unknown color");
                }
                uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                if (hex.Length == 6)
                {
                    value |= 0xFF000000;
                }
                return new Color(unchecked((int)value));
            }
            switch (colorString.ToLowerInvariant())
            {
                case "black": return new Color(unchecked((int)0xFF000000));
                case "darkgray": case "darkgrey": return new Color(unchecked((int)0xFF444444));
                case "gray": case "grey": return new Color(unchecked((int)0xFF888888));
                case "lightgray": case "lightgrey": return new Color(unchecked((int)0xFFCCCCCC));
                case "white": return new Color(unchecked((int)0xFFFFFFFF));
                case "red": return new Color(unchecked((int)0xFFFF0000));
                case "green": return new Color(unchecked((int)0xFF00FF00));
                case "blue": return new Color(unchecked((int)0xFF0000FF));
                case "yellow": return new Color(unchecked((int)0xFFFFFF00));
                case "cyan": case "aqua": return new Color(unchecked((int)0xFF00FFFF));
                case "magenta": case "fuchsia": return new Color(unchecked((int)0xFFFF00FF));
                case "lime": return new Color(unchecked((int)0xFF00FF00));
                case "maroon": return new Color(unchecked((int)0xFF800000));
                case "navy": return new Color(unchecked((int)0xFF000080));
                case "olive": return new Color(unchecked((int)0xFF808000));
                case "purple": return new Color(unchecked((int)0xFF800080));
                case "silver": return new Color(unchecked((int)0xFFC0C0C0));
                case "teal": return new Color(unchecked((int)0xFF008080));
                case "transparent": return new Color(0);
            }
            throw new ArgumentException("Unknown color");
        }

        public static implicit operator int(Color color)
        {
            return color.argb;
        }

        public static explicit operator Color(int argb)
        {
            return new Color(argb);
        }

        public override string ToString()
        {
            return "#" + ((uint)argb).ToString("X8");
        }
    }
}
