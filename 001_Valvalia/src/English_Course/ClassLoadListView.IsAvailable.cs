/*
 * Gives the partial ClassLoadListView activity a static availability check that always returns
 * false.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using static Android.Widget.AbsListView;

namespace English_Course
{
    public partial class ClassLoadListView : Activity
    {
    /// <summary>
    /// Takes no input and touches no state, so every call returns the same result.
    /// </summary>
    internal static bool IsAvailable() 
    { 
        return false; 
    }
 
    }
}
