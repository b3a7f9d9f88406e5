// Stand-in for Android.Widget.TextView, EditText and Button: the text (plain or spanned), typeface, gravity and colour kept in memory.
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Text views keep plain or spanned text and pass set text through a filter hook, which an edit
    /// text narrows with length filters. TextChanged is raised after each set.
    /// </summary>
    public class TextView : View
    {
        string text = "";
        Java.Lang.ICharSequence formatted;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Text
        {
            get { return formatted != null ? formatted.ToString() : text; }
            set { SetText(value, null); }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return formatted; }
            set { SetText(value == null ? "" : value.ToString(), value); }
        }

        public Typeface Typeface { get; set; }

        public GravityFlags Gravity { get; set; }

        public Color? TextColor { get; private set; }

        public float TextSize { get; private set; }

        public PaintFlags PaintFlags { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        // The text laid out in the view's width (nothing is drawn; the layout measures the lines).
        public Layout Layout => new StaticLayout(Text, new TextPaint(), Width, Layout.Alignment.AlignNormal, 1f, 0f, true);

        public bool TextIsSelectable { get; private set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        void SetText(string value, Java.Lang.ICharSequence spanned)
        {
            string before = Text;
            text = Filter(value ?? "");
            formatted = spanned;
            if (TextChanged != null)
            {
                TextChanged(this, new TextChangedEventArgs(text, 0, before.Length, text.Length));
            }
        }

        internal virtual string Filter(string value)
        {
            return value;
        }

        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        public void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            TextFormatted = text;
        }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        /// <summary>
        /// The unit is ignored: TextSize keeps the number as given, where Android converts it to
        /// pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSize = size;
        }

        public void SetTextIsSelectable(bool selectable)
        {
            TextIsSelectable = selectable;
        }

        // Nothing is drawn, so line spacing changes nothing.
        public void SetLineSpacing(float add, float mult)
        {
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2
        }
    }

    public class EditText : TextView
    {
        IInputFilter[] filters = new IInputFilter[0];

        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetFilters(IInputFilter[] filters)
        {
            this.filters = filters;
        }

        // The text as the filters let it in: a length filter keeps the first Max characters.
        internal override string Filter(string value)
        {
            // Filters of any other type are skipped, while Android runs every filter in turn.
            foreach (InputFilterLengthFilter filter in filters.OfType<InputFilterLengthFilter>())
            {
                value = value.Length > filter.Max ? value.Substring(0, filter.Max) : value;
            }
            return value;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
