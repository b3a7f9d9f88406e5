using Android.App;

namespace English_Course
{
    // the hook MusicList calls before base.OnCreate; it does nothing
    public static class KillApp
    {
        /// <summary>
        /// The activity parameter is never read, so any value, null included, is accepted.
        /// </summary>
        public static void a1(Activity activity)
        {
        }
    }
}
