/*
 * Factory contract that wraps a list of price alerts into a single price alerts aggregate.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories
{
    public interface IPriceAlertAggregateFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPriceAlertsAggregate Create(IList<IPriceAlert> priceAlerts);
    }
}
