/*
 * Restarting always unsubscribes before listening again. HandleResponses ignores
 * afterAccountSwitch and restarts the same way.
 */
namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class OrdersV2GlobalResponseHandler
    {
        private OrderV2ChangesDelivery Delivered => new OrderV2ChangesDelivery(_globalLSUpdatesService);

        public void StartResponseListenering()
        {
            Unsubscribe();
            StartListening();
        }

        public void HandleResponses(bool afterAccountSwitch) => StartResponseListenering();
    }
}
