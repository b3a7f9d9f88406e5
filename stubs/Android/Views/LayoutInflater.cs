// Stand-in for Android.Views.LayoutInflater: builds a view tree from the app's Resources/layout/<name>.axml, one view per element by its tag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater FromContext(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            XElement layout = AppResources.Layout(resource);
            // Android throws InflateException for merge unless root is set and attachToRoot is
            // true; here a false attachToRoot still adds the children, and a null root fails at
            // AddView.
            if (layout.Name.LocalName == "merge")
            {
                AddChildren(layout, root);
                return root;
            }
            View view = Create(layout);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            // Android would still give the view layout params made by root; here it keeps its own.
            return view;
        }

        View Create(XElement element)
        {
            string tag = element.Name.LocalName;
            if (tag == "include")
            {
                // An included layout whose root is merge becomes a plain ViewGroup here, where
                // Android adds its children straight to the parent.
                View included = Create(AppResources.Layout(((string)element.Attribute("layout")).Substring("@layout/".Length)));
                Apply(included, element);
                return included;
            }
            if (tag == "view")
            {
                tag = (string)element.Attribute("class");
            }
            Type type = ViewType(tag, element.HasElements);
            ConstructorInfo ctor = type.GetConstructor(new[] { typeof(Context) });
            View view = ctor != null ? (View)ctor.Invoke(new object[] { context })
                : (View)type.GetConstructor(new[] { typeof(Context), typeof(Android.Util.IAttributeSet) }).Invoke(new object[] { context, null });
            Apply(view, element);
            AddChildren(element, view as ViewGroup);
            return view;
        }

        void AddChildren(XElement element, ViewGroup parent)
        {
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName == "requestFocus")
                {
                    continue;
                }
                parent.AddView(Create(child));
            }
        }

        // A stand-in widget by its simple name (TextView, LinearLayout, ...), else a class named in full (android.support.v7.widget.CardView,
        // refractored.controls.CircleImageView, an app view); an unknown tag becomes a plain ViewGroup or View.
        static Type ViewType(string tag, bool hasChildren)
        {
            lock (types)
            {
                Type type;
                if (!types.TryGetValue(tag, out type))
                {
                    Assembly[] assemblies = { typeof(View).Assembly, AndroidHost.App };
                    type = assemblies.SelectMany(a => a.GetTypes())
                        .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract)
                        .FirstOrDefault(t => tag.Contains('.')
                            ? string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase)
                            : t.Name == tag && (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit"));
                    types[tag] = type;
                }
                return type ?? (hasChildren ? typeof(ViewGroup) : typeof(View));
            }
        }

        static void Apply(View view, XElement element)
        {
            // Attributes not handled below, such as padding, margins or textSize, are ignored
            // here, whereas Android applies them.
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == android))
            {
                string value = attribute.Value;
                switch (attribute.Name.LocalName)
                {
                    case "id":
                        int id = AppResources.Id("Id", value.Substring(value.IndexOf('/') + 1));
                        if (id != 0 && !value.StartsWith("@android:"))
                        {
                            view.Id = id;
                        }
                        break;
                    case "text":
                        if (view is TextView)
                        {
                            ((TextView)view).Text = AppResources.Text(value);
                        }
                        break;
                    case "visibility":
                        view.Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                        break;
                    case "enabled":
                        view.Enabled = value == "true";
                        break;
                    case "checked":
                        if (view is CompoundButton)
                        {
                            ((CompoundButton)view).Checked = value == "true";
                        }
                        break;
                    case "src":
                        if (view is ImageView && value.StartsWith("@drawable/"))
                        {
                            ((ImageView)view).SetImageResource(AppResources.Id("Drawable", value.Substring(10)));
                        }
                        break;
                    case "background":
                        if (value.StartsWith("@drawable/"))
                        {
                            view.SetBackgroundResource(AppResources.Id("Drawable", value.Substring(10)));
                        }
                        break;
                    case "max":
                        if (view is ProgressBar)
                        {
                            ((ProgressBar)view).Max = int.Parse(value);
                        }
                        break;
                    case "progress":
                        if (view is ProgressBar)
                        {
                            ((ProgressBar)view).Progress = int.Parse(value);
                        }
                        break;
                    case "layout_width":
                        view.LayoutParameters.Width = Size(value);
                        break;
                    case "layout_height":
                        view.LayoutParameters.Height = Size(value);
                        break;
                }
            }
        }

        // match_parent/fill_parent, wrap_content, or a size in dp/sp/px (the screen has density 3).
        static int Size(string value)
        {
            if (value == "match_parent" || value == "fill_parent")
            {
                return ViewGroup.LayoutParams.MatchParent;
            }
            Match m = Regex.Match(value, @"^(-?[0-9.]+)(dp|dip|sp|px)$");
            if (!m.Success)
            {
                // Other values, such as @dimen references or in, mm and pt sizes, become
                // wrap_content here; Android resolves them.
                return ViewGroup.LayoutParams.WrapContent;
            }
            float size = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            // Truncates, so 0.5dp gives 1 px where Android rounds to 2; sp also ignores the user's
            // font scale here.
            return (int)(m.Groups[2].Value == "px" ? size : size * 3);
        }
    }
}
