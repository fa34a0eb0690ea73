using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Pools.Interfaces
{
    /// <summary>
    /// Holds the user's price alerts; loaded on initialize, kept up to date from the alerts
    /// subscription, replaced on refresh.
    /// </summary>
    public interface IPriceAlertPool : IPool, ITasksSafeOperator, IGetAll<IPriceAlert>, IGetById<IPriceAlert>, IRefreshTransactionHandler
    {
        /// <summary>
        /// The alerts list, the same list across loads (filled when the pool loads).
        /// </summary>
        IReadOnlyObservableCollection<IPriceAlert> PriceAlerts { get; }

        /// <summary>
        /// Takes the alert out of the list (the server delete is the caller's).
        /// </summary>
        void RemovePriceAlert(int alertId);

        /// <summary>
        /// A new alert on the given market, not yet stored (id 0, no level, good till cancelled).
        /// </summary>
        System.Threading.Tasks.Task<IPriceAlert> Create(IMarket market = null);
    }
}
