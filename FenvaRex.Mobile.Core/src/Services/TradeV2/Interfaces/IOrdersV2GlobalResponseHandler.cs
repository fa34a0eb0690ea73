namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IOrdersV2GlobalResponseHandler
    {
        /// <summary>
        /// Listening runs only between StartListening and StopListening.
        /// </summary>
        void StartListening();

        void StopListening();

        /// <summary>
        /// Starts listening as the log-in does; a second start keeps one subscription.
        /// </summary>
        void StartResponseListenering();

        /// <summary>
        /// Listens again on the account's stream after an account switch.
        /// </summary>
        void HandleResponses(bool afterAccountSwitch);
    }
}
