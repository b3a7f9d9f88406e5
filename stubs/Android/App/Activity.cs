// Stand-in for Android.App.Activity and the [Activity] attribute: a screen whose lifecycle AndroidHost drives and whose views come from its layout.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : ContextWrapper
    {
        ActionBar actionBar;
        string title;

        // Set and read by AndroidHost: who started this activity for a result, and the result it gives back.
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal bool finishing;
        internal bool started;
        internal bool resumed;

        public Intent Intent { get; set; }

        // The content of the screen: what SetContentView put there.
        public FrameLayout ContentRoot { get; private set; }

        public string Title
        {
            get { return title ?? AttributeLabel(); }
            set { title = value; }
        }

        /// <summary>
        /// Never null here, whereas on Android the action bar is null when the activity's theme has
        /// none.
        /// </summary>
        public ActionBar ActionBar => actionBar ?? (actionBar = new ActionBar());

        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        public IWindowManager WindowManager => (IWindowManager)GetSystemService(WindowService);

        public Application Application => Application.Instance;

        public bool IsFinishing => finishing;

        string AttributeLabel()
        {
            ActivityAttribute attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            return attribute == null ? GetType().Name : attribute.Label;
        }

        /// <summary>
        /// These bodies are empty and nothing checks overrides; Android throws
        /// SuperNotCalledException when an override of a lifecycle method skips the base call.
        /// </summary>
        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnStart()
        {
        }

        protected internal virtual void OnRestart()
        {
        }

        protected internal virtual void OnResume()
        {
        }

        protected internal virtual void OnPause()
        {
        }

        protected internal virtual void OnStop()
        {
        }

        protected internal virtual void OnDestroy()
        {
        }

        protected internal virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void SetContentView(int layoutResID)
        {
            ContentRoot = new FrameLayout(this);
            ContentRoot.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            LayoutInflater.Inflate(layoutResID, ContentRoot);
        }

        public View FindViewById(int id)
        {
            return ContentRoot?.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            AndroidHost.StartActivity(this, intent, requestCode);
        }

        public virtual void Finish()
        {
            finishing = true;
            AndroidHost.Post(() => AndroidHost.Destroy(this), 0, null);
        }

        // The media store's answer for a picked file: its path as the "_data" column, its name as "_display_name".
        public Android.Database.ICursor ManagedQuery(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            // Selection, selectionArgs and sortOrder are ignored and no provider is asked; Android
            // queries the content provider behind the uri, but here one row is built from the
            // uri's path, and every other column is null.
            Android.Database.MatrixCursor cursor = new Android.Database.MatrixCursor(projection);
            cursor.AddRow(projection.Select(column => column == "_data" ? uri.Path : column == "_display_name" ? System.IO.Path.GetFileName(uri.Path) : null).ToArray());
            return cursor;
        }

        public void RunOnUiThread(Action action)
        {
            AndroidHost.RunOnUiThread(action);
        }
    }
}
