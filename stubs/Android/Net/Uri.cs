// Stand-in for Android.Net.Uri (Mono.Android): parses like android.net.Uri.parse, leniently, keeping the text as given.
using System;
using System.Text.RegularExpressions;
using Android.OS;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            return new Uri("file://" + System.Uri.EscapeDataString(file.Path).Replace("%2F", "/"));
        }

        internal string Scheme
        {
            get
            {
                Match m = Regex.Match(text, "^([a-zA-Z][a-zA-Z0-9+.-]*):");
                return m.Success ? m.Groups[1].Value : null;
            }
        }

        // The decoded path: after the scheme and authority, before the query and fragment; null for an opaque Uri
        // such as "mailto:x" or "market:..." without "//".
        public string Path
        {
            get
            {
                string rest = text;
                string scheme = Scheme;
                if (scheme != null)
                {
                    rest = rest.Substring(scheme.Length + 1);
                    if (!rest.StartsWith("//"))
                    {
                        return null;
                    }
                    int slash = rest.IndexOfAny(new[] { '/', '?', '#' }, 2);
                    rest = slash < 0 ? "" : rest.Substring(slash);
                }
                int end = rest.IndexOfAny(new[] { '?', '#' });
                if (end >= 0)
                {
                    rest = rest.Substring(0, end);
                }
                return System.Uri.UnescapeDataString(rest);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
