namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
    using FenvaRex.Mobile.Core.Messenger.Observers.Base;
    using FenvaRex.Mobile.Core.PresentationObjects.Base;
    using MvvmCross.Plugin.Messenger;
    using System.Threading.Tasks;
    using SOLRIRO.FenvaRex.Common.Enums;

    public class ServicesReloadWhenReconnectedMessageObserver : MessageObserver<InternetConnectionChangedMessage>
    {
        private readonly IConnectionChangedReceiver viewModel;

        private NetworkAccess networkState = NetworkAccess.Internet;

        public ServicesReloadWhenReconnectedMessageObserver(IConnectionChangedReceiver viewModel)
        {
            this.viewModel = viewModel;
            // Kept while the screen is covered, so every open screen hears of the connection.
            ShouldStopOnDisappearing = false;
        }

        #region Methods

        /// <summary>
        /// Receives a given message and returns a task
        /// </summary>
        /// <param name="message">given message to be received</param>
        protected override async Task OnMessageArrived(InternetConnectionChangedMessage message)
        {
            var networkState = this.networkState;
            this.networkState = message.NetworkState;
            // Repeated messages with an unchanged state cause no reload.
            if (networkState != message.NetworkState)
            {
                // Unknown is excluded, so an unrecognised state falls to the disconnected branch
                // and triggers no reload.
                if (message.NetworkState == NetworkAccess.Internet)
                {
                    this.viewModel.OnConnectionRestored();
                }
                else if (networkState == NetworkAccess.Internet)
                {
                    this.viewModel.OnConnectionLost();
                }
            }

            await Task.CompletedTask;
        }

        #endregion
    }
}
