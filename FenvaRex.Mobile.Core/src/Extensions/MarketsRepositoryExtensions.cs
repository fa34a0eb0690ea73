using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using Mapster;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public static class MarketsRepositoryExtensions
    {
        /// <summary>
        /// The market's row with its details from the server; the default row when the server has no such market.
        /// </summary>
        public static async Task<IMarketPO> GetMarketDetails(this IMarketsRepository repository, int marketId)
        {
            var market = await repository.GetMarketById(marketId);
            return market == null ? ConstructedMarketPO.Default : new MarketPO(market);
        }

        /// <summary>
        /// The markets of a comma-separated list of ids, as the server lists them.
        /// </summary>
        public static async Task<IPagedResult<IMarket>> GetMarkets(this IMarketsRepository repository, string marketIds)
        {
            var ids = marketIds.Split(',').Select(id => int.Parse(id.Trim())).ToList();
            var markets = await repository.GetMarketsByIds(ids);
            return markets == null ? null : new PagedResult<IMarket>(markets.GetMarkets());
        }

        /// <summary>
        /// The details row's values on a row of the listed market.
        /// </summary>
        public static IMarketPO AdaptWith(this ITypeAdapterBuilder<IMarketPO> details, IMarket listedMarket) =>
            details.AdaptTo(new MarketPO(listedMarket));
    }
}
