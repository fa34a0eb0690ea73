namespace FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces.Base
{
    /// <summary>
    /// A refresh transaction started by a pool and handed back to it on commit.
    /// </summary>
    public interface IPendingTransaction
    {
    }
}
