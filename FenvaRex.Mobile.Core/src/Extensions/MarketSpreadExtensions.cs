namespace FenvaRex.Domain.Models.Interfaces
{
    public static class MarketSpreadExtensions
    {
        extension(IMarket market)
        {
            /// <summary>
            /// The spread of the market's current price; none before a price.
            /// </summary>
            public decimal? Spread => market.MarketPrice?.Spread?.Value;
        }
    }
}
