/*
 * Declares a refresh split into three steps: a start that reports a RefreshTransactionResult, a
 * commit and a rollback.
 */
using System.Threading.Tasks;
using FenvaRex.Domain.Pools.Transactions.Enums;

namespace FenvaRex.Domain.Pools.Interfaces
{
    public interface IRefreshTransactionHandler
    {
        Task<RefreshTransactionResult> StartRefreshTransaction();
        Task CommitRefreshTransaction();
        Task RollbackRefreshTransaction();
    }
}
