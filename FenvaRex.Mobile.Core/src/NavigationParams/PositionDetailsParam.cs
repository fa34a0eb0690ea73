/*
 * Carries a positions aggregate and a waiting-for-update flag to a position details screen, with
 * the same shape as the cash equity variant. Neither value is checked on construction.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    public class PositionDetailsParam : IPositionDetailsParam
    {
        private readonly IPositionsAggregate _positionsAggregate;
        private readonly bool _positionIsWaitingForUpdate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionDetailsParam(IPositionsAggregate positionsAggregate, bool positionIsWaitingForUpdate)
        {
            _positionsAggregate = positionsAggregate;
            _positionIsWaitingForUpdate = positionIsWaitingForUpdate;
        }

        public IPositionsAggregate PositionsAggregate { [MethodImpl(MethodImplOptions.NoInlining)] get => _positionsAggregate; }

        public bool PositionIsWaitingForUpdate { [MethodImpl(MethodImplOptions.NoInlining)] get => _positionIsWaitingForUpdate; }

        /// <summary>
        /// Not cached: each read goes to PositionsAggregate.Market, so a changed market on the
        /// aggregate shows up at once, and a null aggregate throws here rather than in the
        /// constructor.
        /// </summary>
        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get => PositionsAggregate.Market; }
    }
}
