// Stand-in plumbing (no Android counterpart): the app's resource ids by reflection on its Resource class, and its
// Resources/values/*.xml and Resources/layout/*.axml files read from the folder holding the app assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.Res
{
    public static class AppResources
    {
        static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
        static Dictionary<string, XElement> values;

        public static string Dir => AppContext.BaseDirectory;

        static Dictionary<string, int> Kind(string kind)
        {
            lock (ids)
            {
                Dictionary<string, int> map;
                if (!ids.TryGetValue(kind, out map))
                {
                    map = new Dictionary<string, int>();
                    Type resource = AndroidHost.App.GetType(AndroidHost.App.GetName().Name + ".Resource");
                    Type nested = resource?.GetNestedTypes().FirstOrDefault(t => string.Equals(t.Name, kind, StringComparison.OrdinalIgnoreCase));
                    if (nested != null)
                    {
                        foreach (FieldInfo field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (field.FieldType == typeof(int))
                            {
                                map[field.Name] = (int)field.GetValue(null);
                            }
                        }
                    }
                    ids[kind] = map;
                }
                return map;
            }
        }

        // The id of Resource.<kind>.<name>, 0 when there is none.
        public static int Id(string kind, string name)
        {
            int id;
            return name != null && Kind(kind).TryGetValue(name, out id) ? id : 0;
        }

        // The name of the field of Resource.<kind> holding id, null when there is none.
        public static string Name(string kind, int id)
        {
            foreach (var pair in Kind(kind))
            {
                if (pair.Value == id)
                {
                    return pair.Key;
                }
            }
            return null;
        }

        // The element <tag name="name"> of Resources/values/*.xml.
        public static XElement Element(string tag, string name)
        {
            lock (ids)
            {
                if (values == null)
                {
                    values = new Dictionary<string, XElement>();
                    string dir = Path.Combine(Dir, "Resources", "values");
                    if (Directory.Exists(dir))
                    {
                        foreach (string file in Directory.GetFiles(dir, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                        {
                            foreach (XElement e in XDocument.Load(file).Root.Elements())
                            {
                                // A later file or element with the same tag and name replaces an
                                // earlier one, with files read in ordinal order, whereas an
                                // Android build rejects such duplicate resources.
                                values[e.Name.LocalName + "/" + (string)e.Attribute("name")] = e;
                            }
                        }
                    }
                }
            }
            XElement element;
            return name != null && values.TryGetValue(tag + "/" + name, out element) ? element : null;
        }

        public static string Value(string tag, string name)
        {
            XElement e = Element(tag, name);
            return e == null ? null : Unescape(e.Value);
        }

        // A reference like "@string/title" resolved to its text; any other text as it is.
        public static string Text(string text)
        {
            if (text != null && text.StartsWith("@string/"))
            {
                return Value("string", text.Substring(8));
            }
            // Only @string/ references are resolved here; any other reference, such as @color/,
            // comes back unchanged, whereas Android resolves it to its resource value.
            return text != null && text.StartsWith("\\@") ? text.Substring(1) : text;
        }

        static string Unescape(string s)
        {
            s = s.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }
            return s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\t", "\t").Replace("\\\\", "\\");
        }

        public static XElement Layout(int id)
        {
            string name = Name("Layout", id);
            if (name == null)
            {
                throw new Resources.NotFoundException("Layout resource ID #0x" + id.ToString("x"));
            }
            return Layout(name);
        }

        public static XElement Layout(string name)
        {
            string dir = Path.Combine(Dir, "Resources", "layout");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
            if (file == null)
            {
                throw new Resources.NotFoundException("Layout file Resources/layout/" + name + ".axml");
            }
            return XDocument.Load(file).Root;
        }
    }
}
