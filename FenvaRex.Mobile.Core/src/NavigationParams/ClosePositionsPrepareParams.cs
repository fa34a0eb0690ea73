using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The order ids of the positions to close, all of one market.
    /// </summary>
    public class ClosePositionsPrepareParams : IClosePositionsPrepareParams
    {
        public ClosePositionsPrepareParams(IList<long> closePositions, IMarket market)
        {
            ClosePositions = closePositions;
            Market = market;

            // The positions are the market's held ones with these ids, as the open positions pool holds them;
            // the screen is opened with all of them selected, closing in the direction opposite to theirs.
            if (Mvx.IoCProvider == null
                || !Mvx.IoCProvider.CanResolve<IOpenPositionsPool>()
                || !Mvx.IoCProvider.CanResolve<IPositionsAggregateFactory>())
            {
                return;
            }

            var openPositionsPool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            var positionsAggregateFactory = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>();
            var positions = openPositionsPool.GetPositionsForMarket(market.Id.ToString())
                .Where(position => closePositions.Contains(position.OrderId))
                .ToList();
            if (positions.Count == 0)
            {
                return;
            }

            PositionPO = positions[0];
            NetPosition = positionsAggregateFactory.Create(positions);
            IsEntirePositionSelected = true;
            Direction = NetPosition.CloseOrderDirection;
        }

        public IList<long> ClosePositions { get; }

        public IMarket Market { get; }

        public IPosition PositionPO { get; set; }

        public IPositionsAggregate NetPosition { get; set; }

        public bool IsEntirePositionSelected { get; set; }

        public Direction Direction { get; set; }
    }
}
