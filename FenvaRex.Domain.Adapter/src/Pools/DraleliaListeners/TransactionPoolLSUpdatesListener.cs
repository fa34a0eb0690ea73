/*
 * Relays update notifications from a set of processors into one attached transaction pool
 * interactor. Initialize subscribes this listener to the processors chosen by the current user's
 * roles, so it needs a user to be available; Clear unsubscribes from every possible processor set.
 * Enqueued, delivered and timed-out updates are forwarded to the interactor, and deliveries are
 * ignored until AddChangesListener has attached one. Subclasses decide which V2 changes apply, how
 * a change is matched to a pool item, what its id is, how V1 deliveries are handled, and what
 * adding or updating an item does.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Models;
using FenvaRex.Domain.Adapter.Models.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners.Interfaces.Listeners;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Pools.DraleliaListeners
{
    public abstract class TransactionPoolLSUpdatesListener<TPoolItem, TLsV2ChangeType> :
        ITransactionPoolLSUpdatesListener<TPoolItem>,
        IDraleliaChangeListener
        where TLsV2ChangeType : class
    {
        private readonly IActiveDMAOrdersDraleliaUpdatesListenerProcessor _activeDMAOrdersDraleliaUpdatesListenerProcessor;

        /// <summary>
        /// Holds only the active-orders processor, and it also backs CryptoUserProcessors and
        /// CashEquityUserProcessors unless a subclass overrides them.
        /// </summary>
        private readonly IDraleliaUpdatesListenerProcessor[] _defaultProcessors;

        private readonly IOrderV2ChangeHandlingValidator _orderV2ChangeHandlingValidator;

        private readonly IActiveOrdersDraleliaUpdatesListenerProcessor
            _activeOrdersDraleliaUpdatesListenerProcessor;

        private readonly IMarketsRepository _marketsRepository;

        private readonly IMapper _mapper;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// A single interactor, not a list: a later AddChangesListener replaces the earlier one. It
        /// stays null until one is attached.
        /// </summary>
        private ITransactionsPoolInteractor<TPoolItem> _poolInteractor;

        protected TransactionPoolLSUpdatesListener(IUserRepository userRepository, IMarketsRepository marketsRepository,
            IMapper mapper,
            IOrderV2ChangeHandlingValidator orderV2ChangeHandlingValidator,
            IActiveOrdersDraleliaUpdatesListenerProcessor activeOrdersDraleliaUpdatesListenerProcessor,
            IActiveDMAOrdersDraleliaUpdatesListenerProcessor activeDMAOrdersDraleliaUpdatesListenerProcessor)
        {
            _userRepository = userRepository;
            _marketsRepository = marketsRepository;
            _mapper = mapper;
            _orderV2ChangeHandlingValidator = orderV2ChangeHandlingValidator;
            _activeOrdersDraleliaUpdatesListenerProcessor = activeOrdersDraleliaUpdatesListenerProcessor;
            _activeDMAOrdersDraleliaUpdatesListenerProcessor = activeDMAOrdersDraleliaUpdatesListenerProcessor;
            // Built once, so the crypto and cash-equity defaults return this same array instance.
            _defaultProcessors = new IDraleliaUpdatesListenerProcessor[] { activeOrdersDraleliaUpdatesListenerProcessor };
        }

        protected IOrderV2ChangeHandlingValidator OrderV2ChangeHandlingValidator
        {
            get { return _orderV2ChangeHandlingValidator; }
        }

        protected IActiveOrdersDraleliaUpdatesListenerProcessor ActiveOrdersDraleliaUpdatesListenerProcessor
        {
            get { return _activeOrdersDraleliaUpdatesListenerProcessor; }
        }

        protected IMarketsRepository MarketsRepository
        {
            get { return _marketsRepository; }
        }

        protected IMapper Mapper
        {
            get { return _mapper; }
        }

        protected IUserRepository UserRepository
        {
            get { return _userRepository; }
        }

        protected ITransactionsPoolInteractor<TPoolItem> PoolInteractor
        {
            get { return _poolInteractor; }
            private set { _poolInteractor = value; }
        }

        protected virtual IDraleliaUpdatesListenerProcessor[] CryptoUserProcessors
        {
            get { return _defaultProcessors; }
        }

        protected virtual IDraleliaUpdatesListenerProcessor[] CashEquityUserProcessors
        {
            get { return _defaultProcessors; }
        }

        private IDraleliaUpdatesListenerProcessor[] DMAUserProcessors
        {
            // A new array is built on every read, and unlike the crypto and cash-equity sets this
            // one cannot be overridden by subclasses.
            get { return new IDraleliaUpdatesListenerProcessor[] { _activeDMAOrdersDraleliaUpdatesListenerProcessor }; }
        }

        /// <summary>
        /// The processors for the current user's type: DMA, cash equity, crypto, or the default.
        /// </summary>
        private IDraleliaUpdatesListenerProcessor[] UserProcessors
        {
            get
            {
                var roles = _userRepository.GetUser().Roles;
                // The roles are checked in this order, so a user flagged as both DMA and crypto
                // gets only the DMA processor.
                return roles.IsDMAUser ? DMAUserProcessors
                    : roles.IsCashEquityUser ? CashEquityUserProcessors
                    : roles.IsCryptoUser ? CryptoUserProcessors
                    : _defaultProcessors;
            }
        }

        /// <summary>
        /// Receives every item across all keys of the interactor's Items as one flat list, and
        /// returns null when no item matches, which makes the caller treat the change as new.
        /// </summary>
        protected abstract TPoolItem GetExistingPoolItemForLsChange(List<TPoolItem> allItems, TLsV2ChangeType change);

        protected abstract Task OnCollectionsUpdate(DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParams);

        protected abstract string GetChangeId(TLsV2ChangeType change);

        /// <summary>
        /// Changes for which this returns false are skipped entirely: they reach neither
        /// OnAddNewItem nor OnUpdateItem, and their id is not marked as updated.
        /// </summary>
        protected abstract Task<bool> ChangeShouldBeProcessedByV2(TLsV2ChangeType changeType);

        public void AddChangesListener(ITransactionsPoolInteractor<TPoolItem> listener)
        {
            // Overwrites any interactor that is already attached.
            PoolInteractor = listener;
        }

        public void RemoveChangesListener(ITransactionsPoolInteractor<TPoolItem> listener)
        {
            // Detaches only the same instance, so a stale listener removing itself cannot detach a
            // newer one.
            if (PoolInteractor == listener)
                PoolInteractor = null;
        }

        public Task Initialize()
        {
            foreach (var processor in UserProcessors)
            {
                // Clear does not reset this flag; it only unsubscribes the listener.
                processor.ShouldReactOnUpdates = true;
                processor.AddChangesListener(this);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Leaves every processor set, so it needs no current user (it runs on log out too).
        /// </summary>
        public Task Clear()
        {
            // The concatenation can list the same processor more than once, because the default
            // array also backs the crypto and cash-equity sets.
            foreach (var processor in _defaultProcessors.Concat(DMAUserProcessors).Concat(CashEquityUserProcessors).Concat(CryptoUserProcessors))
                processor.RemoveChangesListener(this);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing: the state held here is refreshed through deliveries and timeouts.
        /// </summary>
        public Task Refresh() => Task.CompletedTask;

        /// <summary>
        /// V1 deliveries name the trading accounts to reload; V2 deliveries carry the changes,
        /// each matched against the pool's items; the pool then reloads its items and the
        /// changes are marked as updated.
        /// </summary>
        public async Task DraleliaUpdatesDelivered(IDraleliaUpdatesDeliveredParams draleliaUpdatesDeliveredParams)
        {
            // Read once into a local, so the rest of the call uses the same instance even if the
            // listener is detached or replaced meanwhile.
            var poolInteractor = PoolInteractor;
            if (poolInteractor == null)
                return;
            // Placed before both branches, so V1 handling and V2 matching run only after the pool
            // reports that it is initialized.
            await poolInteractor.WaitForPoolInitialization();

            if (draleliaUpdatesDeliveredParams is DraleliaUpdatesDeliveredParamsV1 updatesDeliveredParamsV1)
            {
                await OnCollectionsUpdate(updatesDeliveredParamsV1);
                return;
            }
            // A V2 delivery for another change type, or one arriving while the interactor has
            // stopped reacting to updates, is dropped without touching the pool.
            if (draleliaUpdatesDeliveredParams is not DraleliaUpdatesDeliveredParamsV2<TLsV2ChangeType> updatesDeliveredParamsV2
                || !poolInteractor.ReactOnDraleliaUpdates)
                return;

            var changeIds = new List<string>();
            foreach (var change in updatesDeliveredParamsV2.CollectionChanges)
            {
                if (!await ChangeShouldBeProcessedByV2(change))
                    continue;

                // The flat list is rebuilt for each change, so the match sees Items as they are at
                // that moment.
                var existingItem = GetExistingPoolItemForLsChange(poolInteractor.Items.Values.SelectMany(items => items).ToList(), change);
                if (existingItem == null)
                    OnAddNewItem(change, _userRepository.GetUser().CurrentTradingAccount.TradingAccountId);
                else
                    OnUpdateItem(change, existingItem);
                changeIds.Add(GetChangeId(change));
            }
            // If every change was filtered out, nothing is reloaded and no notification is sent.
            if (changeIds.Count == 0)
                return;

            // There is one reload per batch, done before marking: three accepted changes lead to
            // one ForceUpdateItems call, then three SetOrderAsUpdated calls and one
            // NotifyAboutUpdate.
            await poolInteractor.ForceUpdateItems(null);
            changeIds.ForEach(poolInteractor.SetOrderAsUpdated);
            poolInteractor.NotifyAboutUpdate();
        }

        /// <summary>
        /// These are empty hooks for subclasses to override. Of them, this class calls only the
        /// two-argument OnAddNewItem and OnUpdateItem.
        /// </summary>
        protected virtual void OnAddNewItem(TLsV2ChangeType change, int tradingAccountId,
            IMarketsAggregate marketsAggregate)
        {
        }

        protected virtual void OnAddNewItem(TLsV2ChangeType change, int tradingAccountId)
        {
        }

        protected virtual void OnUpdateItem(TLsV2ChangeType change, TPoolItem existingItem)
        {
        }

        protected virtual void OnRemoveItem(TLsV2ChangeType change, TPoolItem existingItem, int tradingAccountId)
        {
        }

        #region IDraleliaChangeListener

        protected virtual void OnEnqueueUpdates(string id)
        {
            // The notice is dropped when no interactor is attached.
            PoolInteractor?.DraleliaUpdateEnqueued(id);
        }

        /// <summary>
        /// Explicit interface implementation: reachable only through IDraleliaChangeListener,
        /// not as a public member of the class.
        /// </summary>
        void IDraleliaChangeListener.DraleliaUpdateEnqueued(string id)
        {
            OnEnqueueUpdates(id);
        }

        void IDraleliaChangeListener.OnUndeliveredUpdateTimeout(
            IDraleliaUpdatesUndeliveredParameter draleliaUpdatesDeliveredParams)
        {
            OnUndeliveredUpdateTimeout(draleliaUpdatesDeliveredParams);
        }

        /// <summary>
        /// An update that never arrived is made up for by reloading the account (V1) or all
        /// accounts (V2) from the server.
        /// </summary>
        private void OnUndeliveredUpdateTimeout(
            IDraleliaUpdatesUndeliveredParameter updatesUndeliveredParam)
        {
            // The reload task is discarded rather than awaited, so this callback returns at once
            // and any failure of the reload is not observed here.
            _ = PoolInteractor?.ForceUpdateItems(updatesUndeliveredParam is DraleliaUpdatesUndeliveredParameterV1 parameterV1
                ? new List<int> { parameterV1.TradingAccountId }
                : null);
        }

        #endregion
    }
}
