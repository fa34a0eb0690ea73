using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public static class KnockoutMinDistancePoolExtensions
    {
        /// <summary>
        /// The market's minimum knockout distance: the pool is set on the market, which loads it from the server.
        /// </summary>
        public static async Task<decimal?> GetAsync(this IKnockoutMinDistancePool pool, IMarketPO market, CancellationToken cancellationToken = default)
        {
            await pool.SetMarket(market.Id.ToString());
            cancellationToken.ThrowIfCancellationRequested();
            return (await pool.Get())?.KnockoutMinDistance;
        }
    }
}
