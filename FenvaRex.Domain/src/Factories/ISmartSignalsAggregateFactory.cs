/*
 * Factory contract that gathers a list of smart signals into a single smart signals aggregate.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories
{
    public interface ISmartSignalsAggregateFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISmartSignalsAggregate Create(IList<ISmartSignal> smartSignals);
    }
}
