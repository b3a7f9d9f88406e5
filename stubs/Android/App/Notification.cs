// Stand-in for Android.App.Notification(+Builder), NotificationManager, PendingIntent and TaskStackBuilder: a notification posted is recorded in AndroidHost's log.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public enum NotificationVisibility
    {
        Secret = -1,
        Private = 0,
        Public = 1
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2
    }

    [Flags]
    public enum NotificationFlags
    {
        AutoCancel = 16
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 1073741824,
        UpdateCurrent = 134217728
    }

    public class Notification : Java.Lang.Object
    {
        public const string CategoryEvent = "event";

        public string Title { get; private set; }

        public string Text { get; private set; }

        public NotificationFlags Flags { get; set; }

        public PendingIntent ContentIntent { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.Text = text;
                return this;
            }

            /// <summary>
            /// The icon, category, visibility and priority setters here drop their arguments,
            /// whereas Android's builder stores them on the notification.
            /// </summary>
            public Builder SetSmallIcon(int icon)
            {
                return this;
            }

            public Builder SetCategory(string category)
            {
                return this;
            }

            public Builder SetVisibility(NotificationVisibility visibility)
            {
                return this;
            }

            public Builder SetPriority(int pri)
            {
                return this;
            }

            public Notification Build()
            {
                return notification;
            }
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        NotificationManager()
        {
        }

        public void Notify(int id, Notification notification)
        {
            // The id goes unused: each call only adds a log line, whereas Android replaces a shown
            // notification that has the same id.
            AndroidHost.Record("notification: " + notification.Title + " | " + notification.Text);
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        internal PendingIntent(IList<Intent> intents)
        {
            Intents = intents;
        }

        // The intents started when the notification is tapped, the last one on top.
        public IList<Intent> Intents { get; }
    }

    public class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> intents = new List<Intent>();

        TaskStackBuilder()
        {
        }

        public static TaskStackBuilder Create(Context context)
        {
            return new TaskStackBuilder();
        }

        // The stand-in activities declare no parent activity, so there is nothing to add.
        public TaskStackBuilder AddParentStack(Java.Lang.Class sourceActivityClass)
        {
            return this;
        }

        public TaskStackBuilder AddNextIntent(Intent nextIntent)
        {
            intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, PendingIntentFlags flags)
        {
            // requestCode and flags are ignored here, while Android uses them to match and update
            // existing pending intents; the list is copied, so intents added later don't reach
            // this PendingIntent.
            return new PendingIntent(intents.ToArray());
        }
    }

    public class ActivityManager : Java.Lang.Object
    {
        ActivityManager()
        {
        }

        public IList<RunningServiceInfo> GetRunningServices(int maxNum)
        {
            List<RunningServiceInfo> list = new List<RunningServiceInfo>();
            foreach (Service service in AndroidHost.Services)
            {
                if (list.Count < maxNum)
                {
                    list.Add(new RunningServiceInfo(new ComponentName(service.GetType())));
                }
            }
            return list;
        }

        public class RunningServiceInfo : Java.Lang.Object
        {
            internal RunningServiceInfo(ComponentName service)
            {
                Service = service;
            }

            public ComponentName Service { get; }
        }
    }
}
