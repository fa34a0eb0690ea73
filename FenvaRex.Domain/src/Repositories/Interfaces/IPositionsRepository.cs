/*
 * Declares position reads: one position by an int order id, and lists of positions for a trading
 * account or, in V2, for a client account, both with an optional maxResults.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IPositionsRepository
    {
        Task<IPosition> GetPosition(int orderId, CancellationToken ct = default);

        Task<IList<IPosition>> GetOpenPositions(int tradingAccountId, int? maxResults = null,
            CancellationToken ct = default);

        Task<IList<IPosition>> GetPositionsV2(int clientAccountId, int? maxResults = null,
            CancellationToken ct = default);
    }
}
