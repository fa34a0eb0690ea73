/*
 * Set-only inputs of a close-positions action, on top of the guarded result action that takes a
 * ClosePositionsParameter and yields the response type given.
 */
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Models.Trade;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Interfaces
{
    /// <summary>
    /// What callers of ClosePositionsActionBase use of it.
    /// </summary>
    public interface IClosePositionsActionBase<TClosePositionResponse> : IGuardedResultAction<ClosePositionsParameter, TClosePositionResponse>
    {
        /// <summary>
        /// Callers can only write these members, never read back what they set.
        /// </summary>
        ClosePositionsParameter ClosePositionsParameter { set; }

        IList<IPosition> PositionPos { set; }

        Route Route { set; }

        ActionSource ActionSource { set; }

        InvocationOrigin InvocationOrigin { set; }
    }
}
