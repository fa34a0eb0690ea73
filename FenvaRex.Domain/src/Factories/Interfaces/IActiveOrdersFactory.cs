/*
 * Builds the active orders aggregate from two lists given together, the orders and the positions,
 * in that parameter order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IActiveOrdersFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IActiveOrdersAggregate Create(IList<IOrder> orders, IList<IPosition> positions);
    }
}
