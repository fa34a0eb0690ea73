/*
 * Adds Activity helpers for casting to IActivityBase and for setting the window's soft input mode,
 * with adjust-resize as the default mode.
 */
using FenvaRex.Mobile.Droid.Interfaces;
using Android.App;
using Android.Views;

namespace FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions;

public static class CurrentActivityExtensions
{
    public static IActivityBase GetBaseActivity(this Activity currentActivity)
    {
        // A null activity is only logged, and the method still returns null. A non-null activity
        // that does not implement IActivityBase also returns null, without logging.
        if (currentActivity is null)
        {
            var exMessage = $"Current activity is null in {nameof(GetBaseActivity)} extension";
            
            AnotarLogger.Error("Method: 'IActivityBase GetBaseActivity(Activity)'. Line: ~14. " + exMessage);
        }
        
        return currentActivity as IActivityBase;
    }
    
    public static void ChangeSoftInputMode(this Activity activity, SoftInput softInput)
    {
        activity.Window?.SetSoftInputMode(softInput);
    }

    public static void SetDefaultSoftInputMode(this Activity activity)
    {
        activity.ChangeSoftInputMode(SoftInput.AdjustResize);
    }

    private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Extensions.CurrentActivityExtensions.CurrentActivityExtensions");
}
