using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public static class PositionsAggregateFactoryExtensions
    {
        public static Task<IPositionsAggregate> CreateAsync(this IPositionsAggregateFactory factory, IList<IPosition> positions,
            CancellationToken cancellationToken = default) =>
            Task.FromResult(factory.Create(positions));
    }
}
