using System;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    /// <summary>
    /// When a view model stops an observer, and whether it keeps it afterwards.
    /// </summary>
    [Flags]
    public enum MessageObserverOptions
    {
        None = 0,
        UnsubscribeOnDisappearing = 1,
        UnsubscribeOnDestroying = 2,
        DoNotKeepAfterStoppping = 4
    }
}
