/*
 * Immutable holder that pairs a positions aggregate with a flag saying whether it needs updating.
 * Both values are fixed in the constructor and exposed only through read-only properties.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads
{
    public class PositionDetailsPayload : IPositionDetailsPayload
    {
        private readonly IPositionsAggregate _positionsAggregate;
        /// <summary>
        /// Neither argument is checked, so a null aggregate is stored and later returned exactly as
        /// given.
        /// </summary>
        private readonly bool _needsUpdating;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionDetailsPayload(IPositionsAggregate positionsAggregate, bool needsUpdating)
        {
            _positionsAggregate = positionsAggregate;
            _needsUpdating = needsUpdating;
        }

        public IPositionsAggregate PositionsAggregate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _positionsAggregate;
        }

        public bool NeedsUpdating
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _needsUpdating;
        }
    }
}
