using System.Collections.Generic;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Base
{
    public abstract partial class ViewModelBase
    {
        /// <summary>
        /// Observers a screen adds for itself; they start, stop and are dropped with the screen's own.
        /// </summary>
        internal void AddObservers(IEnumerable<IMessageObserver> observers) => _observers.AddRange(observers);
    }
}
