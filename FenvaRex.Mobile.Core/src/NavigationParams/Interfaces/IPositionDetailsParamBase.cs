/*
 * Base parameters for position details: the positions aggregate and a pending-update flag, on top
 * of IMarketHolder.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface IPositionDetailsParamBase : IMarketHolder
    {
        IPositionsAggregate PositionsAggregate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Tells the details screen whether the position is marked as waiting for an update.
        /// </summary>
        bool PositionIsWaitingForUpdate { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
