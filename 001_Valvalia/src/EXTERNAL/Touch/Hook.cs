using Android.App;

namespace EXTERNAL.Touch
{
	// the touch hook Settings calls before base.OnCreate; it records nothing, since nothing reads it
	public static class Hook
	{
		/// <summary>
		/// The body is empty, so the activity passed in is neither read nor kept.
		/// </summary>
		public static void HookActivity(Activity activity)
		{
		}
	}
}
