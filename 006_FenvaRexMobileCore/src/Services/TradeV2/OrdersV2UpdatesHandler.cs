using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// Starts and stops the account's streamed V2 order updates for the app. (OrdersV2GlobalResponseHandler, held
    /// out, is another version that also answers each update over a richer order-change model.)
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrdersV2UpdatesHandler : IOrdersV2GlobalResponseHandler
    {
        private readonly IGlobalLSUpdatesService _globalLSUpdatesService;

        public OrdersV2UpdatesHandler(IGlobalLSUpdatesService globalLSUpdatesService)
        {
            _globalLSUpdatesService = globalLSUpdatesService;
        }

        public void StartListening() => _globalLSUpdatesService.StartListening();

        public void StopListening() => _globalLSUpdatesService.StopListening();
    }
}
