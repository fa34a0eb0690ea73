/*
 * Builds a positions aggregate from a list of IPosition objects.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IPositionsAggregateFactory
    {
        /// <summary>
        /// Takes the positions that IPositionFactory returns, passed as any IList implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPositionsAggregate Create(IList<IPosition> positions);
    }
}
