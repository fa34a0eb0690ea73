using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// What a trade simulation is asked for: the market, the side and, for a limit order, its quantity.
    /// </summary>
    public interface ITradeSimulationParams
    {
        IMarket MarketData { get; }

        Direction Direction { get; }

        bool IsLimitOrder { get; }

        decimal? OrderQuantity { get; }

        /// <summary>
        /// The knockout level the trade is simulated on.
        /// </summary>
        MarketOption MarketOption { get; }
    }
}
