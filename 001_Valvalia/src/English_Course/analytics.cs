using Android.App;

namespace English_Course
{
    // the analytics hook FlashCardStudy2 calls before base.OnCreate; it records nothing, since nothing reads it
    public static class analytics
    {
        public static void analytics4(Activity activity)
        {
        }
    }
}
