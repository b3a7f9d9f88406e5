using Android.App;

namespace English_Course
{
    // the analytics hook FlashCardStudy2 calls before base.OnCreate; the first commit holds no body for it, and nothing reads what it would record
    public static class analytics
    {
        public static void analytics4(Activity activity)
        {
        }
    }
}
