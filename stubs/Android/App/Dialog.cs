// Stand-in for Android.App.Dialog, AlertDialog(+Builder) and ProgressDialog: a shown dialog sits on AndroidHost's screen until a button
// is answered (AndroidHost.Dialog), it is dismissed or its activity (the context) finishes.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public string Title { get; set; }

        public string Message { get; set; }

        public bool Cancelable { get; set; } = true;

        public void Show()
        {
            AndroidHost.Show(this);
        }

        public void Dismiss()
        {
            AndroidHost.Hide(this);
        }
    }

    public class AlertDialog : Dialog
    {
        // Button texts and their handlers by which (Positive -1, Negative -2, Neutral -3).
        internal readonly SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> buttons =
            new SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();

        public AlertDialog(Context context) : base(context)
        {
        }

        public IEnumerable<string> ButtonTexts
        {
            get
            {
                foreach (var button in buttons.Values)
                {
                    yield return button.Item1;
                }
            }
        }

        // What a tap on a button does: its handler runs and the dialog goes.
        public bool Press(string text)
        {
            foreach (var button in buttons)
            {
                if (string.Equals(button.Value.Item1, text, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(((DialogButtonType)button.Key).ToString(), text, StringComparison.OrdinalIgnoreCase))
                {
                    // Here the dialog is dismissed before the button's handler runs, whereas
                    // Android calls the click listener first and dismisses afterwards.
                    Dismiss();
                    button.Value.Item2?.Invoke(this, new DialogClickEventArgs(button.Key));
                    return true;
                }
            }
            return false;
        }

        public class Builder
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                dialog.Cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons[(int)DialogButtonType.Positive] = Tuple.Create(text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons[(int)DialogButtonType.Negative] = Tuple.Create(text, handler);
                return this;
            }

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons[(int)DialogButtonType.Neutral] = Tuple.Create(text, handler);
                return this;
            }

            /// <summary>
            /// Create and Show hand back the one dialog the builder made, so repeated calls give
            /// the same object; Android's create builds a new dialog on each call.
            /// </summary>
            public AlertDialog Create()
            {
                return dialog;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context)
        {
        }

        /// <summary>
        /// indeterminate is ignored in this stub, unlike Android's ProgressDialog.show, which
        /// applies it to the dialog.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            ProgressDialog dialog = new ProgressDialog(context) { Title = title, Message = message };
            dialog.Show();
            return dialog;
        }
    }
}
