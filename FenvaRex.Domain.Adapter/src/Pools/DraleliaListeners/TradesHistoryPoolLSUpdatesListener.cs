/*
 * Feeds a trade-history pool from streamed position changes, building on the shared
 * transaction-pool listener. For each V2 change, the base class looks for a pool item whose
 * OrderId equals the change's PositionId. Only cash-equity and crypto users are wired to the
 * positions processor; DMA users and users with no matching role keep the base class's processors.
 * V1 deliveries reload just the listed trading accounts.
 */
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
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
        /// <summary>
        /// The one processor for cash-equity and crypto users; it stands in for the base's default
        /// active-orders processor.
        /// </summary>
        private readonly IPositionsV2DraleliaUpdatesListenerProcessor _positionsV2DraleliaUpdatesListenerProcessor;

        public TradesHistoryPoolLSUpdatesListener(IUserRepository userRepository, IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
            IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersDraleliaUpdatesListenerProcessor,
            IPositionsV2DraleliaUpdatesListenerProcessor positionsV2DraleliaUpdatesListenerProcessor)
            : base(userRepository, marketsRepository, mapper, orderV2ChangeHandlingValidator, activeOrdersDraleliaUpdatesListenerProcessor, activeDMAOrdersDraleliaUpdatesListenerProcessor)
        {
            _positionsV2DraleliaUpdatesListenerProcessor = positionsV2DraleliaUpdatesListenerProcessor;
        }

        /// <summary>
        /// FirstOrDefault gives null when nothing matches, which sends the change down the add
        /// path. For example, a PositionId of 42 matches the first item with OrderId 42.
        /// </summary>
        protected override ITradeHistory GetExistingPoolItemForLsChange(List<ITradeHistory> allItems, PositionV2Change change) =>
            allItems.FirstOrDefault(item => item.OrderId == change.PositionId);

        /// <summary>
        /// Reloads only the named accounts, whereas the V2 path calls ForceUpdateItems(null).
        /// </summary>
        protected override Task OnCollectionsUpdate(DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParams) =>
            PoolInteractor.ForceUpdateItems(updatesDeliveredParams.TradingAccountIds);

        /// <summary>
        /// After the reload, this string is handed to SetOrderAsUpdated. A PositionId of 42 becomes
        /// "42".
        /// </summary>
        protected override string GetChangeId(PositionV2Change change) => change.PositionId.ToString();

        /// <summary>
        /// A change that returns false here is skipped and gets no id, so a delivery with no
        /// accepted changes causes no reload.
        /// </summary>
        protected override Task<bool> ChangeShouldBeProcessedByV2(PositionV2Change changeType) =>
            OrderV2ChangeHandlingValidator.ShouldBeHandledByV2Flow(changeType);

        protected override IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
        {
            // A new array on every read; Initialize registers this listener on it according to the
            // current user's roles.
            get { return new[] { _positionsV2DraleliaUpdatesListenerProcessor }; }
        }

        protected override IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
        {
            // Clear walks the cash-equity set and this set too, so it detaches from the same
            // processor twice.
            get { return new[] { _positionsV2DraleliaUpdatesListenerProcessor }; }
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
