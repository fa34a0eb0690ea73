namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// The quotes stream of one market's row: its price changes are followed only while connected.
    /// </summary>
    public class MarketQuoteService
    {
        private readonly IMarketPO _marketPO;

        public MarketQuoteService(IMarketPO marketPO)
        {
            _marketPO = marketPO;
        }

        public void ConnectDraleliaIfNeeded() => _marketPO?.Subscribe();

        public void DisconnectDralelia() => _marketPO?.Unsubscribe();
    }
}
