using Android.App;

namespace English_Course
{
    // the hook MusicList calls before base.OnCreate; the first commit holds no body for it
    public static class KillApp
    {
        public static void a1(Activity activity)
        {
        }
    }
}
