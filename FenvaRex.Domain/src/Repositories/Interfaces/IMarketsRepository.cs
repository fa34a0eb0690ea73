/*
 * Declares the market queries, which return an IMarketsAggregate in every case except the
 * single-market read by id. The queries cover popular markets, markets under a tag, a search
 * driven by an IMarketSearchForm, and a batch of markets by ids. By default popular markets are
 * capped at 20 and tag results at 100.
 */
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IMarketsRepository
    {
        Task<IMarketsAggregate> GetPopularMarkets(int popularMarketsCount = 20, CancellationToken token = default);

        Task<IMarketsAggregate> GetMarketsByTagId(int tagId, int maxResult = 100, CancellationToken token = default);

        Task<IMarketsAggregate> SearchMarkets(IMarketSearchForm form, CancellationToken token = default);

        Task<IMarketsAggregate> GetMarketsByIds(IList<int> marketsIds, CancellationToken token = default);

        Task<IMarket> GetMarketById(int marketId, CancellationToken token = default);
    }
}
