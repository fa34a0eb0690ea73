using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;
    
    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Implements IMarketsAggregateFactory although its name is MarketsFactory.
    /// </summary>
    public class MarketsFactory : IMarketsAggregateFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsFactory()
        {
            
        }
    

        public IMarketsAggregate Create(IList<IMarket> markets)
        {
            return new MarketsAggregate(markets);
        }
    }
}
