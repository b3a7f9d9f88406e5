// Stand-in for Android.Content.Res.Resources and AssetManager: reads the app's Resources/values/*.xml and Assets/ beside the app assembly, ids by the app's Resource class.
using System;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public DisplayMetrics DisplayMetrics
        {
            get
            {
                DisplayMetrics metrics = new DisplayMetrics();
                Display.Instance.GetMetrics(metrics);
                return metrics;
            }
        }

        public string GetString(int id)
        {
            string value = AppResources.Value("string", AppResources.Name("String", id));
            if (value == null)
            {
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            }
            return value;
        }

        public Drawable GetDrawable(int id)
        {
            if (AppResources.Name("Drawable", id) == null)
            {
                throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
            }
            // The drawable keeps only its id and draws nothing, unlike Android, which loads the
            // image.
            return new ResourceDrawable(id);
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // defPackage is ignored here; Android looks the name up in that package.
            return AppResources.Id(defType, name);
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    // A drawable taken from the app's resources: nothing is drawn, it keeps its resource id.
    public class ResourceDrawable : Drawable
    {
        internal ResourceDrawable(int id)
        {
            ResourceId = id;
        }

        public int ResourceId { get; }

        public override void Draw(Canvas canvas)
        {
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();

        public Stream Open(string fileName)
        {
            return File.OpenRead(System.IO.Path.Combine(AppResources.Dir, "Assets", fileName));
        }
    }
}
