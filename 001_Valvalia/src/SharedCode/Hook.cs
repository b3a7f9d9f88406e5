using Android.App;

namespace EXTERNAL.Touch
{
	// the touch hook Settings calls before base.OnCreate; the first commit holds no body for it, and nothing reads what it would record
	public static class Hook
	{
		public static void HookActivity(Activity activity)
		{
		}
	}
}
