/*
 * Declares the start and stop of listening for removed V2 order responses.
 */
namespace FenvaRex.Mobile.Core.Services.TradeV2.Interfaces
{
    public interface IOrderV2RemovedResponseHandler
    {
        void StartListening();

        void StopListening();
    }
}
