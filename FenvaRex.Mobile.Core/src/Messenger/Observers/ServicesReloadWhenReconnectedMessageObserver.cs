namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
    using FenvaRex.Mobile.Core.Messenger.Observers.Base;
    using FenvaRex.Mobile.Core.PresentationObjects.Base;
    using MvvmCross;
    using MvvmCross.Plugin.Messenger;
    using System.Threading.Tasks;
    using SOLRIRO.FenvaRex.Common.Enums;
    using SOLRIRO.FenvaRex.Common.Shared.Interfaces;

    public class ServicesReloadWhenReconnectedMessageObserver : MessageObserver<InternetConnectionChangedMessage>
    {
        public ServicesReloadWhenReconnectedMessageObserver(IConnectionChangedReceiver viewModel)
            : base(viewModel)
        {
            // Kept while the screen is covered, so every open screen hears of the connection.
            ShouldStopOnDisappearing = false;
        }

        #region Methods

        /// <summary>
        /// Receives a given message and returns a task
        /// </summary>
        /// <param name="message">given message to be received</param>
        /// <param name="messageObservingEventNetWork">is the executed response dependent on a network connection</param>
        public override async Task Receive(InternetConnectionChangedMessage message, bool messageObservingEventNetWork)
        {
            var networkState = base.AppNetworkState();
            // Repeated messages with an unchanged state, or those not tied to the network, cause
            // no reload.
            if (networkState != message.NetworkState && messageObservingEventNetWork)
            {
                // Unknown is excluded, so an unrecognised state falls to the disconnected branch
                // and triggers no reload.
                if (message.NetworkState == NetworkAccess.Internet)
                {

                    // Product feeds reload before account information; both finish before
                    // IsConnected turns true, so bound views never see connected with stale data.
                    var feedProductService = Mvx.IoCProvider.Resolve<IFeedProductService>();
                    await feedProductService.GetAllFeeproducts();
                    var ciAccountInfoService = Mvx.IoCProvider.Resolve<ICiAccountInformationService>();
                    await ciAccountInfoService.GetClientAccountInfoModel();

                    // If either reload throws, this line is never reached and the connection flag
                    // keeps its old value.
                    this.viewModel.IsConnected = true;
                    // Passes the message's flag so the sender can suppress the view refresh.
                    this.viewModel.UpdateViewModel(message.ShouldUpdateViewModel);
                }
                else
                {
                    this.viewModel.IsConnected = false;
                }
            }

            await Task.CompletedTask;
        }

        #endregion
    }
}
