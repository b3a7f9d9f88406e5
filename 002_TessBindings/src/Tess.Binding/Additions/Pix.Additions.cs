/*
 * Adds three integer constants with the values 0, 1 and 2 to Pix, each registered under a Java
 * field name.
 */
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
    public partial class Pix
    {
        [Register("INDEX_W")]
        public const int IndexW = 0;
        [Register("INDEX_H")]
        public const int IndexH = 1;
        [Register("INDEX_D")]
        public const int IndexD = 2;

    }
}
