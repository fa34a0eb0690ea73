/*
 * Holds a positions aggregate as a presentation item of its own. The constructor stores the
 * aggregate it is given without checking it, and Aggregate returns that same reference, so a null
 * argument comes back as null.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Positions
{
    public class PositionCollapsingItemPO : POBase, IPositionCollapsingItemPO
    {
        private readonly IPositionsAggregatePO _positionsAggregate;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionCollapsingItemPO(IPositionsAggregatePO positionsAggregate)
        {
            _positionsAggregate = positionsAggregate;
        }

        public IPositionsAggregatePO Aggregate { [MethodImpl(MethodImplOptions.NoInlining)] get => _positionsAggregate; }
    }
}
