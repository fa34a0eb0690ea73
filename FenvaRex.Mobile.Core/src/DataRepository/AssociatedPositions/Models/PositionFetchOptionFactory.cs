using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.DataRepository.AssociatedPosition;
using MvvmCross;

namespace FenvaRex.Mobile.Core.DataRepository.AssociatedPositions.Models
{
    /// <summary>
    /// Builds the fetch of the open positions a new trade or an edited position is associated with,
    /// on one market of the logged-in account.
    /// </summary>
    public class PositionFetchOptionFactory
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private int _marketId;

        private PositionFetchOptionFactory(IOpenPositionsPool openPositionsPool)
        {
            _openPositionsPool = openPositionsPool;
        }

        /// <summary>
        /// The positions are those the pool holds for the user's trading accounts.
        /// </summary>
        public static Task<PositionFetchOptionFactory> Build(IUserRepository userRepository) =>
            Task.FromResult(new PositionFetchOptionFactory(Mvx.IoCProvider.Resolve<IOpenPositionsPool>()));

        public void SetMarket(string marketId) =>
            _marketId = int.TryParse(marketId, out var id) ? id : 0;

        /// <summary>
        /// The market's positions a stop/limit of a buy (or sell) quote is associated with: an opened
        /// position's own side is held alongside the other, a new position only meets the opposite side.
        /// </summary>
        public PositionFetchOption BuildActiveStopLimitOrder(bool isBuy, bool includeSameDirection) =>
            new PositionFetchOption(_openPositionsPool, _marketId, isBuy ? Direction.Sell : Direction.Buy, includeSameDirection);

        /// <summary>
        /// The stop/limit orders of the market's positions on the quote's side: limits always, stops too
        /// when asked.
        /// </summary>
        public AssociatedOrderFetchOption BuildAssociatedOrder(bool isBuy, bool includeStops) =>
            new AssociatedOrderFetchOption(_openPositionsPool, _marketId, isBuy ? Direction.Buy : Direction.Sell, includeStops);
    }

    public class AssociatedOrderFetchOption
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly int _marketId;
        private readonly Direction _direction;
        private readonly bool _includeStops;

        public AssociatedOrderFetchOption(IOpenPositionsPool openPositionsPool, int marketId, Direction direction, bool includeStops)
        {
            _openPositionsPool = openPositionsPool;
            _marketId = marketId;
            _direction = direction;
            _includeStops = includeStops;
        }

        public async Task<IEnumerable<AssociatedOrder>> GetPositionsAsync()
        {
            var tradingAccountsService = Mvx.IoCProvider.Resolve<ITradingAccountsService>();
            return (await _openPositionsPool.GetOpenPositionsForMarket(_marketId))
                .Where(position => position.Direction == _direction)
                .SelectMany(position => new[] { _includeStops ? position.StopOrder : null, position.LimitOrder })
                .Where(order => order != null)
                .Select(order => new AssociatedOrder(order, tradingAccountsService.GetTradingAccountIdFor(order.Market.MarketSettingsType)))
                .ToList();
        }
    }

    public class PositionFetchOption
    {
        private readonly IOpenPositionsPool _openPositionsPool;
        private readonly int _marketId;
        private readonly Direction _oppositeDirection;
        private readonly bool _includeSameDirection;

        public PositionFetchOption(IOpenPositionsPool openPositionsPool, int marketId, Direction oppositeDirection, bool includeSameDirection)
        {
            _openPositionsPool = openPositionsPool;
            _marketId = marketId;
            _oppositeDirection = oppositeDirection;
            _includeSameDirection = includeSameDirection;
        }

        public async Task<IEnumerable<IPosition>> GetPositionsAsync() =>
            (await _openPositionsPool.GetOpenPositionsForMarket(_marketId))
                .Where(position => _includeSameDirection || position.Direction == _oppositeDirection);
    }

    public static class PositionsDirectionExtensions
    {
        /// <summary>
        /// The side the positions hold on balance (buys against sells by quantity); Buy when they even out.
        /// </summary>
        public static Direction DetermineDirection(this IEnumerable<IPosition> positions) =>
            positions.Sum(position => position.Direction == Direction.Sell ? -position.Quantity.Value : position.Quantity.Value) < 0
                ? Direction.Sell
                : Direction.Buy;
    }
}
