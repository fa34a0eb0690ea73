using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// The positions as they stand: the tree's positions carry no trade day of their own to set.
        /// </summary>
        public static IPosition SetTradeDay(this IPositionsAggregateFactory factory, IPosition position) => position;

        public static IPositionsAggregate Aggregate(this IPositionsAggregateFactory factory, IEnumerable<IPosition> positions) =>
            factory.Create(positions.ToList());
    }
}
