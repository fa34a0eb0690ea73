using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    /// <summary>
    /// Holds the user's price alerts; loaded on initialize, kept up to date from the alerts
    /// subscription, replaced on refresh.
    /// </summary>
    public interface IPriceAlertPool : IPool, ITasksSafeOperator, IGetAll<IPriceAlert>, IGetById<IPriceAlert>, IRefreshTransactionHandler
    {
    }
}
