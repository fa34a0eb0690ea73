namespace FenvaRex.Mobile.Core.Messenger.Observers
{
    using FenvaRex.Mobile.Core.Messenger.Messages.Base;
    using FenvaRex.Mobile.Core.PresentationObjects.Base;
    using System;

    public partial class ApplicationStateChangedMessageObserver
    {
        /// <summary>
        /// The screen's own answer to the app coming back connected.
        /// </summary>
        private readonly Action<ApplicationStateChangedMessage> messageHandler;

        public ApplicationStateChangedMessageObserver(IConnectionChangedReceiver viewModel, Action<ApplicationStateChangedMessage> messageHandler)
            : base(viewModel)
        {
            this.messageHandler = messageHandler;
            // Kept while the screen is covered, as the screen's connection observer is.
            ShouldStopOnDisappearing = false;
        }
    }
}
