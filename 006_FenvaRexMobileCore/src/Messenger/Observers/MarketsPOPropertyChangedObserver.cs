using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    /// <summary>
    /// The observer the markets lists name for their market rows. No file says which message it
    /// handles, and GetCustomObservers, which builds it, is never called: it only keeps its
    /// started state.
    /// </summary>
    public class MarketsPOPropertyChangedObserver : IMessageObserver
    {
        public MarketsPOPropertyChangedObserver(IMvxMessenger messenger, ICiObservableCollection<IPOBase> markets, object owner)
        {
        }

        public bool IsObserving { get; private set; }

        public bool ShouldStopOnDisappearing { get; set; } = true;

        public bool ShouldStopOnDestroy => true;

        public void Start(IMvxMessenger messenger) => IsObserving = true;

        public void Stop() => IsObserving = false;

        public void Dispose() => Stop();

        public bool HasOption(MessageObserverOptions options) =>
            !options.HasFlag(MessageObserverOptions.UnsubscribeOnDisappearing) || ShouldStopOnDisappearing;
    }
}
