using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// A trade's simulation asked for by its screen: the market, the side and the quantity.
    /// </summary>
    public class TradeSimulationParams : ITradeSimulationParams
    {
        public TradeSimulationParams(IMarket market, Direction direction, decimal? quantity, bool isLimitOrder = false)
        {
            MarketData = market;
            Direction = direction;
            OrderQuantity = quantity;
            IsLimitOrder = isLimitOrder;
        }

        public IMarket MarketData { get; }

        public Direction Direction { get; }

        public bool IsLimitOrder { get; }

        public decimal? OrderQuantity { get; }

        public MarketOption MarketOption => MarketOption.None;
    }
}
