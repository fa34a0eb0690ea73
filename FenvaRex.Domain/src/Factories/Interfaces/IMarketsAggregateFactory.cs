/*
 * Builds a markets aggregate either from IMarket objects already built or from endpoint DTOs.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IMarketsAggregateFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IMarketsAggregate Create(IList<IMarket> markets);

        /// <summary>
        /// Takes ApiMarketInformationDTO items instead of the IMarket objects that IMarketFactory
        /// builds.
        /// </summary>
        IMarketsAggregate CreateNew(IList<SOLRIRO.FenvaRex.Endpoints.Market.DTO.ApiMarketInformationDTO> markets);
    }
}
