// Stand-in plumbing (no Android counterpart): the phone's part for the launcher and the tests. One UI queue, the activity stack and its
// lifecycle, services, shown dialogs and popups, answers to device requests (speech, camera, gallery), a log, and a text dump of the screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Speech;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static class AndroidHost
    {
        class Work
        {
            public long Due;
            public long Seq;
            public Action Run;
            public object Token;
        }

        class Request
        {
            public Activity From;
            public int Code;
            public Intent Intent;
        }

        static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly List<Work> queue = new List<Work>();
        static readonly List<Activity> stack = new List<Activity>();
        static readonly List<Service> services = new List<Service>();
        static readonly List<Request> requests = new List<Request>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<PopupWindow> popups = new List<PopupWindow>();
        static readonly List<string> log = new List<string>();
        static long seq;
        static int startId;
        static Thread uiThread;
        static Assembly app;

        // Each line recorded (toast, dialog, popup, notification, started screen, TTS, clipboard, ...), as it happens.
        public static event Action<string> Logged;

        // The app's assembly (English_Course unless Start was given another).
        public static Assembly App
        {
            get { return app ?? (app = Assembly.Load("English_Course")); }
            set { app = value; }
        }

        public static string PackageName
        {
            get
            {
                string manifest = Path.Combine(AppResources.Dir, "AndroidManifest.xml");
                return File.Exists(manifest) ? (string)XDocument.Load(manifest).Root.Attribute("package") : App.GetName().Name;
            }
        }

        // Milliseconds since the host started: the clock of delayed posts.
        public static long Now => clock.ElapsedMilliseconds;

        public static IReadOnlyList<string> Log
        {
            get { lock (log) { return log.ToArray(); } }
        }

        public static IReadOnlyList<Activity> Activities
        {
            get { lock (stack) { return stack.ToArray(); } }
        }

        public static Activity Current
        {
            get { lock (stack) { return stack.LastOrDefault(); } }
        }

        public static IReadOnlyList<Service> Services
        {
            get { lock (services) { return services.ToArray(); } }
        }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get { lock (dialogs) { return dialogs.ToArray(); } }
        }

        public static IReadOnlyList<PopupWindow> Popups
        {
            get { lock (popups) { return popups.ToArray(); } }
        }

        public static void Record(string line)
        {
            lock (log)
            {
                log.Add(line);
            }
            Logged?.Invoke(line);
        }

        // Forgets every activity, service, dialog, popup, request, post and log line (a test's fresh start).
        public static void Reset()
        {
            lock (queue) { queue.Clear(); }
            lock (stack) { stack.Clear(); }
            lock (services) { services.Clear(); }
            lock (requests) { requests.Clear(); }
            lock (dialogs) { dialogs.Clear(); }
            lock (popups) { popups.Clear(); }
            lock (log) { log.Clear(); }
        }

        // ---- the UI queue ----

        public static void Post(Action action, long delayMillis, object token)
        {
            lock (queue)
            {
                queue.Add(new Work { Due = Now + Math.Max(0, delayMillis), Seq = seq++, Run = action, Token = token });
            }
        }

        public static void RemovePosts(object token)
        {
            lock (queue)
            {
                queue.RemoveAll(w => w.Token == token);
            }
        }

        // On the UI thread it runs now, from any other thread it is queued.
        public static void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == uiThread)
            {
                action();
            }
            else
            {
                Post(action, 0, null);
            }
        }

        // Runs every queued action that is due, including those they queue, until none is; the caller's thread is the UI thread.
        // Counts the actions run; given ran, only those not in it yet (the same method on the same object: a repeating timer's next ticks).
        public static int RunUntilIdle(HashSet<Action> ran = null)
        {
            uiThread = Thread.CurrentThread;
            int count = 0;
            while (true)
            {
                Work next;
                lock (queue)
                {
                    long now = Now;
                    next = queue.Where(w => w.Due <= now).OrderBy(w => w.Due).ThenBy(w => w.Seq).FirstOrDefault();
                    if (next == null)
                    {
                        return count;
                    }
                    queue.Remove(next);
                }
                next.Run();
                if (ran == null || ran.Add(next.Run))
                {
                    count++;
                }
            }
        }

        // Lets time pass for ms, running the queue as posts come due (worker threads keep running).
        public static void Wait(int ms)
        {
            long end = Now + ms;
            do
            {
                RunUntilIdle();
                Thread.Sleep((int)Math.Max(0, Math.Min(10, end - Now)));
            }
            while (Now < end);
            RunUntilIdle();
        }

        // Runs the queue until condition holds or timeoutMs has passed; tells which.
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            long end = Now + timeoutMs;
            while (true)
            {
                RunUntilIdle();
                if (condition())
                {
                    return true;
                }
                if (Now >= end)
                {
                    return false;
                }
                Thread.Sleep(10);
            }
        }

        // ---- activities ----

        // Starts the activity marked [Activity(MainLauncher = true)] of the app, as the phone's launcher does.
        public static Activity Start(Assembly appAssembly)
        {
            App = appAssembly;
            Type main = appAssembly.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t)
                && ((ActivityAttribute)Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)))?.MainLauncher == true);
            StartActivity(main, null);
            RunUntilIdle();
            return Current;
        }

        public static void StartActivity(Type type, Intent intent)
        {
            intent = intent ?? new Intent();
            intent.ComponentType = type;
            StartActivity(null, intent, -1);
        }

        internal static void StartActivity(Activity from, Intent intent, int requestCode)
        {
            if (intent.ComponentType == null)
            {
                // An action for the device (browser, speech recognizer, camera, gallery, chooser): answered by Say/Pick/Back.
                if (requestCode >= 0)
                {
                    lock (requests)
                    {
                        requests.Add(new Request { From = from, Code = requestCode, Intent = intent });
                    }
                }
                Record("device: " + Describe(intent));
                return;
            }
            Post(() => Launch(from, intent, requestCode), 0, null);
        }

        static string Describe(Intent intent)
        {
            Intent target = intent.Extras?.Get(Intent.ExtraIntent) as Intent;
            return target != null ? intent.Action + " " + Describe(target) : intent.ToString() + (intent.Type != null ? " " + intent.Type : "");
        }

        static void Launch(Activity from, Intent intent, int requestCode)
        {
            Activity previous = Current;
            Activity activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            activity.caller = from;
            activity.requestCode = requestCode;
            lock (stack)
            {
                stack.Add(activity);
            }
            Record("screen: " + intent.ComponentType.Name);
            if (previous != null && previous.resumed)
            {
                previous.resumed = false;
                previous.OnPause();
            }
            activity.OnCreate(null);
            if (activity.finishing)
            {
                return;
            }
            activity.started = true;
            activity.OnStart();
            activity.resumed = true;
            activity.OnResume();
            Laid(activity);
            if (previous != null && previous.started && stack.Contains(previous))
            {
                previous.started = false;
                previous.OnStop();
                ActivityAttribute attribute = (ActivityAttribute)Attribute.GetCustomAttribute(previous.GetType(), typeof(ActivityAttribute));
                if (attribute != null && attribute.NoHistory)
                {
                    lock (stack)
                    {
                        stack.Remove(previous);
                    }
                    previous.OnDestroy();
                }
            }
        }

        // After a screen is shown, its views hear that they were laid out.
        static void Laid(Activity activity)
        {
            Post(() =>
            {
                foreach (View view in Tree(activity.ContentRoot).Concat(Tree(activity.ActionBar.CustomView)))
                {
                    view.ViewTreeObserver.DispatchGlobalLayout(view);
                }
            }, 0, null);
        }

        // Finish: the activity goes with its dialogs and popups; the one below gets its result (if it asked for one) and comes back.
        internal static void Destroy(Activity activity)
        {
            bool wasTop;
            lock (stack)
            {
                if (!stack.Contains(activity))
                {
                    return;
                }
                wasTop = stack.Last() == activity;
                stack.Remove(activity);
            }
            lock (dialogs) { dialogs.RemoveAll(d => d.Context == activity); }
            lock (popups) { popups.RemoveAll(p => p.ContentView.Context == activity); }
            if (activity.resumed)
            {
                activity.resumed = false;
                activity.OnPause();
            }
            Activity below = Current;
            if (activity.caller != null && activity.requestCode >= 0 && Activities.Contains(activity.caller))
            {
                activity.caller.OnActivityResult(activity.requestCode, activity.resultCode, activity.resultData);
            }
            if (wasTop && below != null)
            {
                Resume(below);
            }
            if (activity.started)
            {
                activity.started = false;
                activity.OnStop();
            }
            activity.OnDestroy();
            if (Current == null)
            {
                Record("closed");
            }
            else if (wasTop)
            {
                Record("screen: " + Current.GetType().Name);
            }
        }

        static void Resume(Activity activity)
        {
            if (!activity.started)
            {
                activity.started = true;
                activity.OnRestart();
                activity.OnStart();
            }
            if (!activity.resumed)
            {
                activity.resumed = true;
                activity.OnResume();
            }
        }

        // The phone's home key: the app goes to the background, its top activity pauses and stops (it stays on the stack).
        public static void Home()
        {
            Activity activity = Current;
            if (activity != null && activity.resumed)
            {
                activity.resumed = false;
                activity.OnPause();
            }
            if (activity != null && activity.started)
            {
                activity.started = false;
                activity.OnStop();
            }
            RunUntilIdle();
        }

        // The phone's back key: a cancelable dialog or focusable popup goes first, then a pending device request is cancelled,
        // else the top activity hears OnBackPressed.
        public static void Back()
        {
            Dialog dialog = Dialogs.LastOrDefault(d => d.Cancelable);
            PopupWindow popup = Popups.LastOrDefault(p => p.Focusable);
            Request request;
            lock (requests)
            {
                request = requests.LastOrDefault(r => r.From == Current);
            }
            if (dialog != null)
            {
                dialog.Dismiss();
            }
            else if (popup != null)
            {
                popup.Dismiss();
            }
            else if (request != null)
            {
                Answer(request, Result.Canceled, null);
            }
            else if (Current != null)
            {
                Current.OnBackPressed();
            }
            RunUntilIdle();
        }

        // ---- device requests ----

        static void Answer(Request request, Result result, Intent data)
        {
            lock (requests)
            {
                requests.Remove(request);
            }
            Post(() => request.From.OnActivityResult(request.Code, result, data), 0, null);
        }

        static Request Pending(Func<Request, bool> match)
        {
            lock (requests)
            {
                return requests.LastOrDefault(match);
            }
        }

        // Answers the pending speech recognizer request with the words heard; false when none is pending.
        public static bool Say(string words)
        {
            Request request = Pending(r => r.Intent.Action == RecognizerIntent.ActionRecognizeSpeech);
            if (request == null)
            {
                return false;
            }
            Intent data = new Intent();
            data.PutStringArrayListExtra(RecognizerIntent.ExtraResults, new List<string> { words });
            Answer(request, Result.Ok, data);
            RunUntilIdle();
            return true;
        }

        // Answers the pending camera, gallery or file chooser request with the file at path: the camera writes it where the app
        // asked (MediaStore.ExtraOutput), a picker returns its Uri as the result's Data. False when none is pending.
        public static bool Pick(string path)
        {
            Request request = Pending(r => r.Intent.Action != RecognizerIntent.ActionRecognizeSpeech);
            if (request == null)
            {
                return false;
            }
            Android.Net.Uri uri = Android.Net.Uri.FromFile(new Java.IO.File(Path.GetFullPath(path)));
            Android.Net.Uri output = request.Intent.Extras?.Get(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
            if (output != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(output.Path));
                File.Copy(path, output.Path, true);
                uri = output;
            }
            Answer(request, Result.Ok, new Intent { Data = uri });
            RunUntilIdle();
            return true;
        }

        // ---- services ----

        internal static void StartService(Intent intent)
        {
            Post(() =>
            {
                Service service;
                lock (services)
                {
                    service = services.FirstOrDefault(s => s.GetType() == intent.ComponentType);
                }
                if (service == null)
                {
                    service = (Service)Activator.CreateInstance(intent.ComponentType);
                    lock (services)
                    {
                        services.Add(service);
                    }
                    Record("service: " + intent.ComponentType.Name);
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, Interlocked.Increment(ref startId));
            }, 0, null);
        }

        internal static bool StopService(Intent intent)
        {
            Service service;
            lock (services)
            {
                service = services.FirstOrDefault(s => s.GetType() == intent.ComponentType);
                services.Remove(service);
            }
            if (service != null)
            {
                Post(service.OnDestroy, 0, null);
            }
            return service != null;
        }

        // ---- dialogs and popups ----

        internal static void Show(Dialog dialog)
        {
            lock (dialogs)
            {
                if (dialogs.Contains(dialog))
                {
                    return;
                }
                dialogs.Add(dialog);
            }
            AlertDialog alert = dialog as AlertDialog;
            Record("dialog: " + dialog.Title + " | " + dialog.Message + (alert != null && alert.ButtonTexts.Any() ? " [" + string.Join(", ", alert.ButtonTexts) + "]" : ""));
        }

        internal static void Hide(Dialog dialog)
        {
            lock (dialogs)
            {
                dialogs.Remove(dialog);
            }
        }

        internal static void Show(PopupWindow popup)
        {
            lock (popups)
            {
                if (popups.Contains(popup))
                {
                    return;
                }
                popups.Add(popup);
            }
            Record("popup: " + string.Join(" | ", Tree(popup.ContentView).OfType<TextView>().Where(t => t.Text != "").Select(t => t.Text)));
        }

        internal static void Hide(PopupWindow popup)
        {
            lock (popups)
            {
                popups.Remove(popup);
            }
        }

        // Answers the top dialog with the button of that text (or "positive", "negative", "neutral").
        public static bool Dialog(string button)
        {
            AlertDialog dialog = Dialogs.OfType<AlertDialog>().LastOrDefault(d => d.Press(button));
            RunUntilIdle();
            return dialog != null;
        }

        // ---- views by id name ----

        public static int Id(string idName)
        {
            return AppResources.Id("Id", idName);
        }

        public static string IdName(int id)
        {
            return AppResources.Name("Id", id);
        }

        // What the user sees, top first: popups, dialogs, then the activity's action bar and content.
        static IEnumerable<View> Screen()
        {
            Activity current = Current;
            return Popups.Reverse().Select(p => p.ContentView)
                .Concat(current == null ? new View[0] : new[] { current.ActionBar.CustomView, current.ContentRoot });
        }

        // The visible view of that id name on the screen, null if none.
        public static View Find(string idName)
        {
            int id = Id(idName);
            return Screen().SelectMany(Tree).FirstOrDefault(v => v.Id == id && Shown(v));
        }

        // Why a finger can't reach the view of that id name (not shown, or disabled); null when it can.
        public static string Unreachable(string idName)
        {
            View view = Find(idName);
            return view == null ? "no view '" + idName + "' on the screen" : !view.Enabled ? "view '" + idName + "' is disabled" : null;
        }

        // The view a tap reaches: shown and enabled, else the tap is refused.
        static View Must(string idName)
        {
            string why = Unreachable(idName);
            if (why != null)
            {
                throw new InvalidOperationException(why);
            }
            return Find(idName);
        }

        public static bool Click(string idName)
        {
            bool done = Must(idName).PerformClick();
            RunUntilIdle();
            return done;
        }

        // Taps the word in the text view: the clickable span over it hears OnClick (false when no span covers it).
        public static bool ClickText(string idName, string word)
        {
            TextView view = (TextView)Must(idName);
            SpannableString text = view.TextFormatted as SpannableString;
            int at = view.Text.IndexOf(word, StringComparison.Ordinal);
            var span = text == null || at < 0 ? null : text.Spans.FirstOrDefault(x => x.What is ClickableSpan && x.Start <= at && at < x.End);
            if (span != null)
            {
                ((ClickableSpan)span.What).OnClick(view);
            }
            RunUntilIdle();
            return span != null;
        }

        public static bool LongClick(string idName)
        {
            bool done = Must(idName).PerformLongClick();
            RunUntilIdle();
            return done;
        }

        // Types value into the text field (replacing its text).
        public static void SetText(string idName, string value)
        {
            ((TextView)Must(idName)).Text = value;
            RunUntilIdle();
        }

        // Taps row n of the list (its row view is built by the adapter).
        public static bool Item(string listIdName, int n)
        {
            AdapterView list = (AdapterView)Must(listIdName);
            IAdapter adapter = list.RawAdapter;
            bool done = list.PerformItemClick(adapter.GetView(n, null, list), n, adapter.GetItemId(n));
            RunUntilIdle();
            return done;
        }

        // Drags the seek bar's thumb to progress.
        public static void Seek(string idName, int progress)
        {
            ((SeekBar)Must(idName)).Drag(progress);
            RunUntilIdle();
        }

        public static bool LongItem(string listIdName, int n)
        {
            AdapterView list = (AdapterView)Must(listIdName);
            IAdapter adapter = list.RawAdapter;
            bool done = list.PerformItemLongClick(adapter.GetView(n, null, list), n, adapter.GetItemId(n));
            RunUntilIdle();
            return done;
        }

        // ---- the screen as text ----

        static IEnumerable<View> Tree(View root)
        {
            if (root == null)
            {
                yield break;
            }
            yield return root;
            ViewGroup group = root as ViewGroup;
            for (int i = 0; group != null && !(group is AdapterView) && i < group.ChildCount; i++)
            {
                foreach (View view in Tree(group.GetChildAt(i)))
                {
                    yield return view;
                }
            }
        }

        static bool Shown(View view)
        {
            for (View v = view; v != null; v = v.Parent as View)
            {
                if (v.Visibility != ViewStates.Visible)
                {
                    return false;
                }
            }
            return true;
        }

        // The screen: activity name and title, then each visible view (id name, type, text, state; list rows through the adapter),
        // then the shown popups and dialogs.
        public static string Describe(Activity activity)
        {
            StringBuilder text = new StringBuilder();
            if (activity == null)
            {
                return "(no activity)\n";
            }
            text.Append("== ").Append(activity.GetType().Name).Append(" \"").Append(activity.Title).Append("\"\n");
            if ((activity.ActionBar.DisplayOptions & ActionBarDisplayOptions.ShowCustom) != 0)
            {
                Dump(text, activity.ActionBar.CustomView, 1);
            }
            Dump(text, activity.ContentRoot, 1);
            if (activity == Current)
            {
                foreach (PopupWindow popup in Popups)
                {
                    text.Append("  -- popup\n");
                    Dump(text, popup.ContentView, 2);
                }
                foreach (Dialog dialog in Dialogs)
                {
                    AlertDialog alert = dialog as AlertDialog;
                    text.Append("  -- dialog \"").Append(dialog.Title).Append("\" \"").Append(dialog.Message).Append("\"");
                    text.Append(alert == null ? "" : " [" + string.Join(", ", alert.ButtonTexts) + "]").Append('\n');
                }
            }
            return text.ToString();
        }

        static void Dump(StringBuilder text, View view, int depth)
        {
            if (view == null || view.Visibility == ViewStates.Gone)
            {
                return;
            }
            string line = Line(view);
            if (line != null)
            {
                text.Append(new string(' ', depth * 2)).Append(line).Append('\n');
            }
            AdapterView list = view as AdapterView;
            if (list != null)
            {
                IList<View> rows = list.Rows();
                for (int i = 0; i < rows.Count; i++)
                {
                    text.Append(new string(' ', depth * 2 + 2)).Append('[').Append(i).Append("] ");
                    text.Append(string.Join(" | ", Tree(rows[i]).Where(Shown).OfType<TextView>().Where(t => t.Text != "").Select(t => t.Text))).Append('\n');
                }
                return;
            }
            ViewGroup group = view as ViewGroup;
            for (int i = 0; group != null && i < group.ChildCount; i++)
            {
                Dump(text, group.GetChildAt(i), line != null ? depth + 1 : depth);
            }
        }

        // One view: "#id Type "text" (state)"; views without an id are left out unless they show text.
        static string Line(View view)
        {
            string id = view.Id != View.NoId ? IdName(view.Id) : null;
            TextView textView = view as TextView;
            if (id == null && textView == null && !(view is AdapterView))
            {
                return null;
            }
            StringBuilder line = new StringBuilder();
            if (id != null)
            {
                line.Append('#').Append(id).Append(' ');
            }
            line.Append(view.GetType().Name);
            if (textView != null && textView.Text != "")
            {
                line.Append(" \"").Append(textView.Text.Replace("\n", "\\n")).Append('"');
            }
            CompoundButton button = view as CompoundButton;
            if (button != null)
            {
                line.Append(button.Checked ? " [x]" : " [ ]");
            }
            ProgressBar bar = view as ProgressBar;
            if (bar != null)
            {
                line.Append(' ').Append(bar.Progress).Append('/').Append(bar.Max);
            }
            if (view.Visibility == ViewStates.Invisible)
            {
                line.Append(" (invisible)");
            }
            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }
            string background = AppResources.Name("Drawable", view.BackgroundResourceId);
            if (view.BackgroundResourceId != 0 && background != null)
            {
                line.Append(" bg=").Append(background);
            }
            ImageView image = view as ImageView;
            string source = image == null || image.ImageResourceId == 0 ? null : AppResources.Name("Drawable", image.ImageResourceId);
            if (source != null)
            {
                line.Append(" src=").Append(source);
            }
            return line.ToString();
        }
    }
}
