/*
 * Adds a two-phase refresh on top of the base lock. StartRefreshTransaction asks the subclass for
 * a pending transaction under the semaphore and stores it. CommitRefreshTransaction hands that
 * transaction back to the subclass and clears it, while RollbackRefreshTransaction only clears it.
 * Only one transaction is held at a time.
 */
using System;
using System.Threading.Tasks;
using NLog;
using FenvaRex.Domain.Pools.Transactions.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces.Base;

namespace SOLRIRO.Shared.Abstractions.Pools.Abstractions;

public abstract class TasksSafeOperator<TPendingTransaction> :
  TasksSafeOperator,
  IRefreshTransactionHandler
  where TPendingTransaction : class, IPendingTransaction
{
  private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

  protected abstract Task<TPendingTransaction> StartRefreshTransactionSafe();
  
  protected abstract Task CommitRefreshTransactionSafe(TPendingTransaction pendingTransaction);

  private TPendingTransaction? _pendingTransaction;

  public async Task<RefreshTransactionResult> StartRefreshTransaction()
  {
    // Takes the lock directly, without waiting for initialization or using the cancellation token.
    await SemaphoreSlim.WaitAsync();
    try
    {
      // A second start returns FoundPendingTransaction until a commit or rollback clears the
      // field.
      if (_pendingTransaction != null) return RefreshTransactionResult.FoundPendingTransaction;

      var pendingTransaction = await StartRefreshTransactionSafe();
      _pendingTransaction = pendingTransaction;
      
      return RefreshTransactionResult.Success;
    }
    catch (Exception ex)
    {
      var message = ex.Message;
      AnotarLogger.DebugException($"Method: 'Task<RefreshTransactionResult> StartRefreshTransaction()'. Line: ~30. {message}", ex);
      
      return RefreshTransactionResult.Error;
    }
    finally
    {
      SemaphoreSlim.Release();
    }
  }

  public async Task CommitRefreshTransaction()
  {
    await ExecuteSafe(async () =>
    {
      await CommitRefreshTransactionSafe(_pendingTransaction!);
      // Cleared only after the subclass commit succeeds; if it throws, ExecuteSafe logs the
      // exception and the transaction stays pending.
      _pendingTransaction = null;
      return Task.CompletedTask;
    });
  }

  public async Task RollbackRefreshTransaction()
  {
    await ExecuteSafe(() =>
    {
      _pendingTransaction = null;
      return Task.CompletedTask;
    });
  }
}
