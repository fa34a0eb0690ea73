/*
 * Runs the optional action each time the view tree reports a global layout pass.
 */
using Android.Views;

namespace FenvaRex.Mobile.Droid.Listeners;

public class OnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
{
    public Action OnGlobalLayoutAction { get; set; }
    
    public void OnGlobalLayout()
    {
        OnGlobalLayoutAction?.Invoke();
    }
}
