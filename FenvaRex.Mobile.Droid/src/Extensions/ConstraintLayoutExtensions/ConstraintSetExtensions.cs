/*
 * Connects one view's top to another view's bottom in a ConstraintSet, converting the margin from
 * dp to pixels through the current activity.
 */
using Android.App;
using AndroidX.ConstraintLayout.Widget;
using Microsoft.Maui.ApplicationModel;

namespace FenvaRex.Mobile.Droid.Extensions.ConstraintLayoutExtensions;

public static class ConstraintSetExtensions
{
    public static void ConnectTopToBottom(this ConstraintSet constraintSet, int startId, int endId, int margin)
    {
        Activity context = Platform.CurrentActivity;
        
        constraintSet.Connect(
            startId,
            ConstraintSet.Top,
            endId,
            ConstraintSet.Bottom,
            context.DpToPx(margin));
    }
}
