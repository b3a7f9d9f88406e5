using Android.App;

namespace English_Course
{
    // the hook CourseListSub calls before base.OnCreate; it does nothing
    public static class Typefaces
    {
        public static void Apply(Activity activity)
        {
        }
    }
}
