using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;
using SOLRIRO.FenvaRex.Endpoints.Market.DTO;
namespace FenvaRex.Domain.Factories
{
    using System.Runtime.CompilerServices;
    
    using FenvaRex.Domain.Factories.Interfaces;

    /// <summary>
    /// Implements IMarketsAggregateFactory although its name is MarketsFactory.
    /// </summary>
    public class MarketsFactory : IMarketsAggregateFactory
    {
        private readonly IMarketFactory _marketFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarketsFactory(IMarketFactory marketFactory)
        {
            _marketFactory = marketFactory;
        }
    

        public IMarketsAggregate Create(IList<IMarket> markets)
        {
            return new MarketsAggregate(markets);
        }

        /// <summary>
        /// Markets made from the market information the endpoints return.
        /// </summary>
        public IMarketsAggregate CreateNew(IList<ApiMarketInformationDTO> markets)
        {
            return Create(markets.Select(marketInformation =>
            {
                var market = (Market)_marketFactory.Create(marketInformation.MarketId, marketInformation.Name);
                market.LimitOrderRange = marketInformation.LimitOrderRange;
                return (IMarket)market;
            }).ToList());
        }
    }
}
