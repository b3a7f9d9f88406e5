/*
 * Keeps the id of the radio button most recently checked in a RadioGroup in a public field that
 * other code can read.
 */
using System;
using Android.Widget;

namespace English_Course
{
    public class OnCheckedChangeListener : Java.Lang.Object,
        RadioGroup.IOnCheckedChangeListener
    {
        /// <summary>
        /// Holds 0 until the first change arrives, then the latest checkedId passed by the group.
        /// </summary>
        public int id;
        public OnCheckedChangeListener()
        {
        }
        public OnCheckedChangeListener(Android.App.Activity activity)
        {
        }
        public void OnCheckedChanged(RadioGroup @group, int checkedId)
        {
            id = checkedId;
        }
    }
}
