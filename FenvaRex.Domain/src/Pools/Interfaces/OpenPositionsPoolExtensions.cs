using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public static class OpenPositionsPoolExtensions
    {
        /// <summary>
        /// The open positions of the account as the server has them now: the pool, which holds
        /// those of the account the app works on, reloads them first.
        /// </summary>
        public static async Task<IList<IPosition>> GetPositionsAsync(this IOpenPositionsPool pool, long clientAccountId,
            CancellationToken cancellationToken = default)
        {
            await pool.Restart();
            return await pool.GetOpenPositions();
        }

        /// <summary>
        /// The open positions on the parameters' market in their direction.
        /// </summary>
        public static async Task<IEnumerable<IPosition>> GetByParameters(this IOpenPositionsPool pool, PositionsQueryParameters parameters) =>
            (await pool.GetOpenPositionsForMarket(parameters.MarketId).ConfigureAwait(false))
                .Where(position => position.Direction == parameters.Direction);
    }
}
