/*
 * Records which of six radio buttons the player picked on the game page. Each click handler checks
 * its own button, clears the other five, and writes that button's position, 1 to 6, into the
 * page's HoldClicked. The buttons and the page must be assigned before any handler fires, since
 * every handler touches all seven references.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Java.IO;
using Newtonsoft.Json;
using System;

namespace English_Course
{
    public partial class GamePage : Activity

    {
        class IconChoice
        {
            /// <summary>
            /// The owning page whose HoldClicked receives the choice; if this is null, a handler
            /// throws only after it has already changed the buttons.
            /// </summary>
            public GamePage Page;
            public RadioButton radio1, radio2, radio3, radio4, radio5, radio6;

            /// <summary>
            /// After any handler returns, exactly one button is checked whatever the earlier state
            /// was, so the six act as a single-choice group.
            /// </summary>
            public void Radio1_Click(object sender, EventArgs e)
            {
                radio1.Checked = true;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                // The index is 1-based and matches the button number; each click overwrites it, so
                // HoldClicked holds the latest choice.
                Page.HoldClicked = 1;
            }

            public void Radio2_Click(object sender, EventArgs e)
            {
                radio1.Checked = false;
                radio2.Checked = true;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                Page.HoldClicked = 2;
            }

            public void Radio3_Click(object sender, EventArgs e)
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = true;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = false;
                Page.HoldClicked = 3;
            }

            public void Radio4_Click(object sender, EventArgs e)
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = true;
                radio5.Checked = false;
                radio6.Checked = false;
                Page.HoldClicked = 4;
            }

            public void Radio5_Click(object sender, EventArgs e)
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = true;
                radio6.Checked = false;
                Page.HoldClicked = 5;
            }

            public void Radio6_Click(object sender, EventArgs e)
            {
                radio1.Checked = false;
                radio2.Checked = false;
                radio3.Checked = false;
                radio4.Checked = false;
                radio5.Checked = false;
                radio6.Checked = true;
                // Adding a seventh button would need a new field, a new handler, and an extra
                // unchecking line in each existing handler.
                Page.HoldClicked = 6;
            }
        }
    }
}
