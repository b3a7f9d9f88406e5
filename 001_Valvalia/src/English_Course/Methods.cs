using Android.App;

namespace English_Course
{
    // the hook BestDialogsM calls before base.OnCreate; it does nothing
    public static class Methods
    {
        /// <summary>
        /// The activity argument is never read, so calling this changes nothing.
        /// </summary>
        public static void TransActivity(Activity activity)
        {
        }
    }
}
