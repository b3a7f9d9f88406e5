// Stand-in for Android.Util.Pair (Mono.Android): two Java objects; the binding's ResultIterator returns a list of them.
using Android.Runtime;

namespace Android.Util
{
	[Register("android/util/Pair", DoNotGenerateAcw = true)]
	public class Pair : Java.Lang.Object
	{
		public Pair(Java.Lang.Object first, Java.Lang.Object second)
		{
			First = first;
			Second = second;
		}

		public Java.Lang.Object First { get; }

		public Java.Lang.Object Second { get; }
	}
}
