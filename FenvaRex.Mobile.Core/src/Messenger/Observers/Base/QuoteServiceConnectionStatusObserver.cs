/*
 * Forwards each InternetConnectionChangedMessage to a refresh callback the screen supplies;
 * because performWhileComposed is false, the base subscribes on the main thread and the publisher
 * does not wait for the refresh.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.PresentationObjects.Base;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Base
{
    /// <summary>
    /// Hands each change of the connection the quotes stream over to the screen's refresh.
    /// </summary>
    public class QuoteServiceConnectionStatusObserver : MessageObserver<InternetConnectionChangedMessage>
    {
        private readonly Func<InternetConnectionChangedMessage, Task> _refreshAndUpdateStatusInfo;

        public QuoteServiceConnectionStatusObserver(IConnectionChangedReceiver viewModel,
            Func<InternetConnectionChangedMessage, Task> refreshAndUpdateStatusInfo) : base(viewModel, performWhileComposed: false)
        {
            _refreshAndUpdateStatusInfo = refreshAndUpdateStatusInfo;
        }

        /// <summary>
        /// The callback's task is returned, so the base awaits it inside Task.Run and logs any
        /// failure; the network flag is ignored.
        /// </summary>
        public override Task Receive(InternetConnectionChangedMessage message, bool messageObservingEventNetWork) =>
            _refreshAndUpdateStatusInfo(message);
    }
}
