// Stand-in for Android.Widget.ImageView and ImageButton: remembers the image as a resource id, bitmap or drawable.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Widget
{
    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ImageResourceId { get; private set; }

        public Bitmap ImageBitmap { get; private set; }

        public Drawable Drawable { get; private set; }

        /// <summary>
        /// In this stub, Drawable becomes null after SetImageResource or SetImageBitmap, unlike
        /// Android, where Drawable then returns the newly set image as a drawable.
        /// </summary>
        public void SetImageResource(int resId)
        {
            ImageResourceId = resId;
            ImageBitmap = null;
            Drawable = null;
        }

        public void SetImageBitmap(Bitmap bm)
        {
            ImageBitmap = bm;
            ImageResourceId = 0;
            Drawable = null;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
            ImageResourceId = 0;
            ImageBitmap = null;
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
