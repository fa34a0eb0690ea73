using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public static class OpenPositionsPoolExtensions
    {
        /// <summary>
        /// The open positions of the account; the pool holds those of the account the app works on.
        /// </summary>
        public static Task<IList<IPosition>> GetPositionsAsync(this IOpenPositionsPool pool, long clientAccountId,
            CancellationToken cancellationToken = default) =>
            pool.GetOpenPositions();
    }
}
