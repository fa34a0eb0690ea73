namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public partial class GlobalLSUpdatesService
    {
        public Task SubscribeAccountOrdersV2Async()
        {
            // Listening again keeps one registration of this service, so each change is delivered once.
            StopListening();
            StartListening();
            _ordersV2DraleliaUpdatesListenerProcessor.ShouldReactOnUpdates = true;
            return Task.CompletedTask;
        }

        public void Unsubscribe()
        {
            _ordersV2DraleliaUpdatesListenerProcessor.ShouldReactOnUpdates = false;
            StopListening();
        }
    }
}
