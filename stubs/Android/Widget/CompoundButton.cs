// Stand-in for Android.Widget.CompoundButton, CheckBox, RadioButton, ToggleButton and RadioGroup: checked state, toggled by a tap, one radio button per group.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Checkable buttons raise CheckedChange from the Checked setter and then tell a RadioGroup
    /// parent. The group unchecks its other radio buttons and reports the new id. A tap toggles
    /// before raising Click.
    /// </summary>
    public abstract class CompoundButton : Button
    {
        bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                (Parent as RadioGroup)?.ChildChanged(this);
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        // A tap checks a radio button; it is unchecked only by another one of its group.
        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string TextOn { get; set; }

        public string TextOff { get; set; }

        /// <summary>
        /// Text follows TextOn or TextOff only once Checked is set, while Android's constructor
        /// already shows the off text.
        /// </summary>
        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                base.Checked = value;
                Text = value ? TextOn : TextOff;
            }
        }
    }

    public class RadioGroup : LinearLayout
    {
        IOnCheckedChangeListener listener;

        public RadioGroup(Context context) : base(context)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int CheckedRadioButtonId
        {
            get
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    RadioButton button = GetChildAt(i) as RadioButton;
                    if (button != null && button.Checked)
                    {
                        return button.Id;
                    }
                }
                return -1;
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener)
        {
            this.listener = listener;
        }

        public void ClearCheck()
        {
            bool had = CheckedRadioButtonId != -1;
            for (int i = 0; i < ChildCount; i++)
            {
                RadioButton button = GetChildAt(i) as RadioButton;
                if (button != null)
                {
                    button.Checked = false;
                }
            }
            if (had)
            {
                Changed(-1);
            }
        }

        internal void ChildChanged(CompoundButton child)
        {
            if (!child.Checked)
            {
                return;
            }
            for (int i = 0; i < ChildCount; i++)
            {
                RadioButton button = GetChildAt(i) as RadioButton;
                if (button != null && button != child)
                {
                    button.Checked = false;
                }
            }
            Changed(child.Id);
        }

        void Changed(int checkedId)
        {
            listener?.OnCheckedChanged(this, checkedId);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(checkedId));
        }

        public interface IOnCheckedChangeListener
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }
}
