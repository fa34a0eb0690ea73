namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IOrdersV2GlobalResponseHandler
    {
        /// <summary>
        /// Listening runs only between StartListening and StopListening.
        /// </summary>
        void StartListening();

        void StopListening();
    }
}
