using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    /// <summary>
    /// The observer the markets lists name for their market rows. No file says which message it
    /// handles, so it handles none, and GetCustomObservers, which builds it, is never called.
    /// </summary>
    public class MarketsPOPropertyChangedObserver : MessageObserver<MvxMessage>
    {
        public MarketsPOPropertyChangedObserver(IMvxMessenger messenger, ICiObservableCollection<IPOBase> markets, object owner)
        {
        }

        protected override Task OnMessageArrived(MvxMessage messageToHandle) => Task.CompletedTask;
    }
}
