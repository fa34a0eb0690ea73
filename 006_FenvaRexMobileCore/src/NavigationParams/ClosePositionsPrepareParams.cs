using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;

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
        }

        public IList<long> ClosePositions { get; }

        public IMarket Market { get; }

        public IPosition PositionPO { get; set; }

        public IPositionsAggregate NetPosition { get; set; }

        public bool IsEntirePositionSelected { get; set; }

        public Direction Direction { get; set; }
    }
}
