// Stand-in for Android.Util: DisplayMetrics (filled by Display.GetMetrics), IAttributeSet and ComplexUnitType.
namespace Android.Util
{
    /// <summary>
    /// Android's DisplayMetrics also has ScaledDensity, Xdpi and Ydpi, which this stub lacks.
    /// </summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }

        public int DensityDpi { get; set; }
    }

    public interface IAttributeSet
    {
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5
    }
}
