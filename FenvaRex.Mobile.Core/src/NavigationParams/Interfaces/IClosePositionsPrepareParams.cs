using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    /// <summary>
    /// What the close-position screen is opened with: the positions to close and their market.
    /// </summary>
    public interface IClosePositionsPrepareParams
    {
        IList<long> ClosePositions { get; }

        IMarket Market { get; }

        IPosition PositionPO { get; }

        IPositionsAggregate NetPosition { get; }

        bool IsEntirePositionSelected { get; }

        Direction Direction { get; }
    }
}
