/*
 * Three-step refresh contract: StartRefreshTransaction opens the refresh, then
 * CommitRefreshTransaction or RollbackRefreshTransaction ends it.
 */
using System.Threading.Tasks;
using SOLRIRO.Shared.Abstractions.Pools.Enums;

namespace SOLRIRO.Shared.Abstractions.Pools.Interfaces
{
    public interface IRefreshTransactionHandler
    {
        /// <summary>
        /// The caller gets back one of three values: Success, Error or FoundPendingTransaction.
        /// </summary>
        Task<RefreshTransactionResult> StartRefreshTransaction();        
        Task CommitRefreshTransaction();
        Task RollbackRefreshTransaction();
    }
}
