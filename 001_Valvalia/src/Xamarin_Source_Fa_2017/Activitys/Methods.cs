using Android.App;

namespace English_Course
{
    // the hook BestDialogsM calls before base.OnCreate; the first commit holds no body for it
    public static class Methods
    {
        public static void TransActivity(Activity activity)
        {
        }
    }
}
