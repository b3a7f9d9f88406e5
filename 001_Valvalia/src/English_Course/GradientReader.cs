using Android.App;

namespace English_Course
{
    // the hook FlashCard calls before base.OnCreate; it does nothing
    public static class GradientReader
    {
        /// <summary>
        /// The activity parameter is never read, so any value, null included, is accepted.
        /// </summary>
        public static void SetGradient(Activity activity)
        {
        }
    }
}
