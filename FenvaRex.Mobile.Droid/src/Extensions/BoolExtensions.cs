/*
 * Maps booleans to Android view visibility: true shows the view under ToViewState and hides it
 * under ToRevertedViewState. Hiding yields Gone by default, or Invisible when
 * shouldUseGoneViewState is false; for example, false.ToViewState(false) gives Invisible.
 */
using Android.Views;
using FenvaRex.Mobile.Droid.UILibrary;

namespace FenvaRex.Mobile.Droid.Extensions;

public static class BoolExtensions
{
    public static ViewStates ToViewState(this bool value, bool shouldUseGoneViewState = true)
    {
        return !value
            ? GetNotVisibleViewState(in shouldUseGoneViewState)
            : ViewStates.Visible;
    }
    
    public static ViewStates ToRevertedViewState(this bool value, bool shouldUseGoneViewState = true)
    {
        return value
            ? GetNotVisibleViewState(in shouldUseGoneViewState)
            : ViewStates.Visible;
    }
    
    private static ViewStates GetNotVisibleViewState(in bool shouldUseGoneViewState)
        => shouldUseGoneViewState ? ViewStates.Gone : ViewStates.Invisible;
}
