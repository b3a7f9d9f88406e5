// Stand-in for Android.Views.InputMethods.InputMethodManager: there is no soft keyboard to hide.
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            // Always false: nothing was hidden.
            return false;
        }
    }
}
