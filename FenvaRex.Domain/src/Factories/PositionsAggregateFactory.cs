/*
 * Groups a list of positions into a single aggregate. The aggregate is given the injected
 * formatted-decimal factory, the list itself and one market taken from the list.
 */
using System.Linq;
using System.Collections.Generic;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Aggregates;
namespace FenvaRex.Domain.Factories
{
    #region

    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.Factories.Interfaces;
    using FenvaRex.Domain.Models.Interfaces.Aggregates;

    #endregion

    public class PositionsAggregateFactory : IPositionsAggregateFactory
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionsAggregateFactory(IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    

        /// <summary>
        /// The positions are all on one market, the first one's.
        /// </summary>
        public IPositionsAggregate Create(IList<IPosition> positions)
        {
            // First() throws InvalidOperationException on an empty list, so callers must pass at
            // least one position.
            return new PositionsAggregate(_formattedDecimalFactory, positions.First().Market, positions);
        }
    }
}
