/*
 * Hides the soft keyboard of one Android activity whenever a HideKeyboardRequestMessage arrives,
 * and holds that activity only weakly.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Common;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Droid.Extensions;
using Android.App;
using System;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Droid.Messenger.Observers.Shell;
public class HideActivityKeyboardMessageObserver : MessageObserver<HideKeyboardRequestMessage>
{
    /// <summary>
    /// Because this reference is weak, the observer does not keep the activity from being collected
    /// after it is destroyed.
    /// </summary>
    private readonly WeakReference<Activity> _activity;
    public HideActivityKeyboardMessageObserver(Activity activity) : base(false)
        => _activity = new WeakReference<Activity>(activity);

    protected override Task OnMessageArrived(HideKeyboardRequestMessage messageToHandle)
    {
        // If the activity has already been collected, the message is ignored and a completed task
        // is still returned.
        if (_activity.TryGetTarget(out Activity target))
        {
            target.HideSoftKeyboard();
        }

        return Task.CompletedTask;
    }
}
