using Android.App;

namespace English_Course
{
    // the hook FlashCard calls before base.OnCreate; the first commit holds no body for it
    public static class GradientReader
    {
        public static void SetGradient(Activity activity)
        {
        }
    }
}
