/*
 * Handles an application state change by comparing the message's network state with the app's
 * current one. It acts only when the two differ and the response is network dependent. States in
 * the listed set invoke the message handler and mark the view model connected; any other state
 * marks it disconnected.
 */
namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    using FenvaRex.Mobile.Core.Messenger.Messages.Base;
    using FenvaRex.Mobile.Core.Messenger.Observers.Base;
    using MvvmCross.Plugin.Messenger;
    using System;
    using System.Threading.Tasks;

    public partial class ApplicationStateChangedMessageObserver : MessageObserver<ApplicationStateChangedMessage>
    {
        #region Methods

        /// <summary>
        /// Receives a given message and returns a task
        /// </summary>
        /// <param name="message">given message to be received</param>
        /// <param name="messageObservingEventNetWork">is the executed response dependent on a network connection</param>
        public override async Task Receive(ApplicationStateChangedMessage message, bool messageObservingEventNetWork)
        {
            // When this equals the message's state nothing is changed, so a repeated state leaves
            // IsConnected as it was.
            var networkState = base.AppNetworkState();
            if (networkState != message.NetworkState && messageObservingEventNetWork)
            {
                // Unknown counts as connected here, alongside Wifi and the cellular kinds.
                if (message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Fiveg ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Fourg ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Global ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Threeg ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Twog ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Wifi ||
                        message.NetworkState == SOLRIRO.FenvaRex.Common.Enums.NetworkAccess.Unknown)
                {
                    // The handler runs before IsConnected is set, so it still sees the previous
                    // connection flag.
                    this.messageHandler(message);
                    this.viewModel.IsConnected = true;
                }
                else
                {
                    this.viewModel.IsConnected = false;
                }
            }

            // No other work is awaited; this only completes the returned task.
            await Task.CompletedTask;
        }

        #endregion
    }
}
