using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public static class KnockoutMinDistancePoolExtensions
    {
        /// <summary>
        /// The market's minimum knockout distance: the pool (started on its first use; a started pool refuses a second
        /// start) is set on the market, which loads it from the server.
        /// </summary>
        public static async Task<decimal?> GetAsync(this IKnockoutMinDistancePool pool, IMarketPO market, CancellationToken cancellationToken = default)
        {
            if (pool is ITasksSafeOperator operation)
            {
                await operation.Initialize();
            }

            await pool.SetMarket(market.Id.ToString());
            cancellationToken.ThrowIfCancellationRequested();
            return (await pool.Get())?.KnockoutMinDistance;
        }
    }
}
