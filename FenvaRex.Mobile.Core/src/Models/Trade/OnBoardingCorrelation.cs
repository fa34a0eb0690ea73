namespace FenvaRex.Mobile.Core.Models.Trade
{
    /// <summary>
    /// The trading account and market an order request is made on.
    /// </summary>
    public class OnBoardingCorrelation
    {
        public OnBoardingCorrelation(int tradingAccountId, int marketId)
        {
            TradingAccountId = tradingAccountId;
            MarketId = marketId;
        }

        public int TradingAccountId { get; }

        public int MarketId { get; }
    }
}
