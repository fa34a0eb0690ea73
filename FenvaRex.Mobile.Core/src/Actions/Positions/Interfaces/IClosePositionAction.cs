using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Actions.Positions.Interfaces
{
    /// <summary>
    /// What callers of ClosePositionAction use of it.
    /// </summary>
    public interface IClosePositionAction : IGuardedResultAction<IPositionsAggregate, IEnumerable<ITradeOrder>>
    {
    }
}
