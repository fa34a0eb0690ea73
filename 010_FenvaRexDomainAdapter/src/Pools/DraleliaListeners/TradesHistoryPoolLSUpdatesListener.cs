using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners
{
    /// <summary>
    /// Pools trade history from position changes; the pool item is ITradeHistory and each streamed
    /// change is a PositionV2Change.
    /// </summary>
    public class TradesHistoryPoolLSUpdatesListener :
        TransactionPoolLSUpdatesListener<ITradeHistory, PositionV2Change>,
        ITradesHistoryPoolLSUpdatesListener
    {
        private readonly IPositionsV2DraleliaUpdatesListenerProcessor _positionsV2DraleliaUpdatesListenerProcessor;

        protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
        {
            get;
        }

        protected override IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
        {
            get;
        }

        /// <summary>
        /// The cast only succeeds when the interactor registered through AddChangesListener
        /// implements ITradesHistoryPoolInteractor; any other interactor makes this throw
        /// InvalidCastException.
        /// </summary>
        private ITradesHistoryPoolInteractor TradesHistoryPoolInteractor
            => (ITradesHistoryPoolInteractor) PoolInteractor;

        /// <summary>
        /// Overrides only the two-argument overload, so the overload that also takes a markets
        /// aggregate keeps the base behaviour.
        /// </summary>
        protected override void OnAddNewItem(PositionV2Change change, int tradingAccountId)
        {
        }
    }
}
