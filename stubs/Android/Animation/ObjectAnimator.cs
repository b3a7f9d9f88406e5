// Stand-in for Android.Animation (Mono.Android): Animator, ObjectAnimator, AnimatorListenerAdapter, ITimeInterpolator.
// Nothing is drawn: when the duration has passed, the target's property gets the last value and listeners hear the end.
using System;
using System.Collections.Generic;
using System.Reflection;
using Android.App;

namespace Android.Animation
{
    public interface ITimeInterpolator
    {
    }

    public abstract class Animator : Java.Lang.Object
    {
        protected readonly List<IAnimatorListener> listeners = new List<IAnimatorListener>();

        public void AddListener(IAnimatorListener listener)
        {
            listeners.Add(listener);
        }

        public abstract void Start();

        /// <summary>
        /// Android's AnimatorListener also declares OnAnimationCancel and OnAnimationRepeat, but
        /// this stub's interface has only start and end.
        /// </summary>
        public interface IAnimatorListener
        {
            void OnAnimationEnd(Animator animation);

            void OnAnimationStart(Animator animation);
        }
    }

    public abstract class AnimatorListenerAdapter : Java.Lang.Object, Animator.IAnimatorListener
    {
        public virtual void OnAnimationEnd(Animator animation)
        {
        }

        public virtual void OnAnimationStart(Animator animation)
        {
        }
    }

    public class ObjectAnimator : Animator
    {
        Java.Lang.Object target;
        string propertyName;
        int[] values;
        long duration = 300;

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            return new ObjectAnimator { target = target, propertyName = propertyName, values = values };
        }

        public ObjectAnimator SetDuration(long duration)
        {
            this.duration = duration;
            return this;
        }

        /// <summary>
        /// The interpolator is ignored here, whereas Android uses it to shape the in-between
        /// values; since only the last value is ever set, it changes nothing.
        /// </summary>
        public void SetInterpolator(ITimeInterpolator value)
        {
        }

        public override void Start()
        {
            foreach (IAnimatorListener listener in listeners.ToArray())
            {
                listener.OnAnimationStart(this);
            }
            AndroidHost.Post(() =>
            {
                // "scrollY" sets ScrollY, "progress" sets Progress, as Android calls setScrollY/setProgress.
                PropertyInfo property = target.GetType().GetProperty(char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1));
                if (property != null && property.CanWrite && values.Length > 0)
                {
                    property.SetValue(target, values[values.Length - 1]);
                }
                foreach (IAnimatorListener listener in listeners.ToArray())
                {
                    listener.OnAnimationEnd(this);
                }
            }, duration, this);
        }
    }
}
