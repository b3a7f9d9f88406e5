// Stand-in for Android.Content.Intent: the activity or service class, an action, data and a Bundle of extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        // The activity or service class this intent names (null for an action the device answers).
        public Type ComponentType { get; set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Extras gives out the intent's own Bundle, so changes to it reach the intent; Android's
        /// getExtras returns a copy.
        /// </summary>
        public Bundle Extras { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            // Setting Type leaves Data untouched here (and setting Data leaves Type), whereas
            // Android's setType clears the data and setData clears the type.
            Type = type;
            return this;
        }

        Intent Put(string name, object value)
        {
            if (Extras == null)
            {
                Extras = new Bundle();
            }
            Extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, int value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, long value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, bool value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            return Put(name, value);
        }

        public Intent PutExtra(string name, Java.IO.ISerializable value)
        {
            return Put(name, value);
        }

        public Intent PutStringArrayListExtra(string name, IList<string> value)
        {
            return Put(name, value);
        }

        public string GetStringExtra(string name)
        {
            return Extras == null ? null : Extras.GetString(name);
        }

        public IList<string> GetStringArrayListExtra(string name)
        {
            return Extras == null ? null : Extras.Get(name) as IList<string>;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            Intent chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public override string ToString()
        {
            return ComponentType != null ? ComponentType.Name : Action + (Data != null ? " " + Data : "");
        }
    }
}
