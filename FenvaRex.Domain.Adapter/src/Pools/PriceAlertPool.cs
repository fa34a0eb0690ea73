using System;
using System.Linq;
using FenvaRex.Domain.Enums;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Adapter.Collections;
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Adapter.Pools.Transactions.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Collections.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Adapter.Pools
{
    /// <inheritdoc />
    /// <summary>
    /// <see cref="T:FenvaRex.Domain.Pools.Interfaces.IPriceAlertPool" /> adapter project implementation
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PriceAlertPool : Pool<IPriceAlert, IPendingPriceAlertsTransaction>, IPriceAlertPool
    {
        private readonly IPriceAlertFactory _priceAlertFactory;
        private readonly IPriceAlertsRepository _priceAlertsRepository;
        private readonly System.Collections.ObjectModel.ObservableCollection<IPriceAlert> _priceAlerts;
        private readonly IReadOnlyObservableCollection<IPriceAlert> _readonlyPriceAlerts;

        private IPriceAlertsAggregate _priceAlertsAggregate;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:FenvaRex.Domain.Adapter.Pools.PriceAlertPool"/> class.
        /// The pool automatically request a new aggregate to the <see cref="T:FenvaRex.Domain.Repositories.Interfaces.IPriceAlertsRepository"/> that will provide a new
        /// <see cref="T:FenvaRex.Domain.Models.Interfaces.Aggregates.IPriceAlertsAggregate"/>.
        /// The pool will listen for the creation of new models using "OnPriceAlertsStateChange" and will transform them in objects and insert in the collection
        /// Subscribing at the aggregate price alert status changes in order to create the new updated model and transform it in a object and will replace it in the collection
        /// </summary>
        /// <param name="priceAlertFactory"><see cref="T:FenvaRex.Domain.Factories.Interfaces.IPriceAlertFactory"/> Implementation</param>
        /// <param name="priceAlertsRepository"><see cref="T:FenvaRex.Domain.Repositories.Interfaces.IPriceAlertsRepository"/> Implementation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertPool(IPriceAlertFactory priceAlertFactory, IPriceAlertsRepository priceAlertsRepository)
        {
            _priceAlertFactory = priceAlertFactory;
            _priceAlertsRepository = priceAlertsRepository;

            _priceAlerts = new System.Collections.ObjectModel.ObservableCollection<IPriceAlert>();
            // Callers get a read-only view over the same list, so they see every change the pool
            // makes but cannot edit it themselves.
            _readonlyPriceAlerts = new ReadOnlyObservableCollection<IPriceAlert>(_priceAlerts);

            // Runs once as the last step of construction, after both collections exist.
            Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {
            var priceAlertSubscription = _priceAlertsAggregate?.PriceAlertSubscription;
            if (priceAlertSubscription == null)
                return;

            // The subscription subscribes itself through its manager on its first handler.
            priceAlertSubscription.ValueChanged += OnAlertStateChange;
        }

        private void Unsubscribe()
        {
            var priceAlertSubscription = _priceAlertsAggregate?.PriceAlertSubscription;
            if (priceAlertSubscription == null)
                return;

            priceAlertSubscription.ValueChanged -= OnAlertStateChange;
        }

        protected override async Task InitializeSafe() =>
            ReplaceAndSubscribePriceAlerts(await _priceAlertsRepository.GetPriceAlertsAggregate(CancellationToken));

        protected override Task ClearSafe()
        {
            Unsubscribe();
            _priceAlertsAggregate = null;
            _priceAlerts.Clear();
            return Task.CompletedTask;
        }

        protected override Task RefreshSafe() => InitializeSafe();

        protected override async Task<IPendingPriceAlertsTransaction> StartRefreshTransactionSafe() =>
            new Transactions.PendingPriceAlertsTransaction(await _priceAlertsRepository.GetPriceAlertsAggregate(CancellationToken));

        protected override Task CommitRefreshTransactionSafe(IPendingPriceAlertsTransaction pendingTransaction)
        {
            ReplaceAndSubscribePriceAlerts(pendingTransaction.PriceAlertsAggregate);
            return Task.CompletedTask;
        }

        protected override Task<IReadOnlyObservableCollection<IPriceAlert>> GetAllSafe() => Task.FromResult(_readonlyPriceAlerts);

        protected override Task<int> GetCountSafe() => Task.FromResult(_priceAlerts.Count);

        protected override Task<IPriceAlert> GetSafe(int id) => Task.FromResult(_priceAlerts.FirstOrDefault(priceAlert => priceAlert.AlertId == id));

        /// <summary>
        /// Is called when a state changes for a given price alert
        /// </summary>
        /// <returns>The alert state change.</returns>
        /// <param name="sender">Sender.</param>
        /// <param name="alertStateChange">Alert state change.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnAlertStateChange(object sender, AlertStateChange alertStateChange)
        {
            // Add and Update take the same path because the Id lookup in the update step decides
            // between adding and replacing; Delete leaves the list unchanged, and any other action
            // value throws.
            switch (alertStateChange.AlertState)
            {
                case AlertState.Added:
                    // Price alerts can be created by SignalR notifications or by calling the API
                    UpdatePriceAlert(alertStateChange);
                    break;
                case AlertState.Updated:
                    // Price alerts can be updated by SignalR notifications or by calling the API
                    UpdatePriceAlert(alertStateChange);
                    break;
                case AlertState.Deleted:
                    // Price alerts can be deleted by SignalR notifications or by calling the API
                    // SignalR notifications not yet supported
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Completes the async signature only; the update calls above are not awaited, so this
            // handler returns before the list changes.
            await Task.CompletedTask;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void UpdatePriceAlert(AlertStateChange alertStateChange)
        {
            // The handler does not wait for this method, so two changes for the same Id can
            // interleave here and both find no entry, each adding its own copy.
            var updatedPriceAlert = await _priceAlertFactory.Create(alertStateChange);

            //Object exists in collection?
            var existingPriceAlert = _priceAlerts.FirstOrDefault(position => position.AlertId == updatedPriceAlert.AlertId);

            // The match is by Id only, so an alert already in the list is swapped in place and an
            // unseen Id is appended, which keeps one entry per Id whether the change was an add or
            // an update.
            if (existingPriceAlert != null)
            {
                _priceAlerts[_priceAlerts.IndexOf(existingPriceAlert)] = updatedPriceAlert;
            }
            else
            {
                _priceAlerts.Add(updatedPriceAlert);
            }
        }

        public IReadOnlyObservableCollection<IPriceAlert> PriceAlerts => _readonlyPriceAlerts;

        public void RemovePriceAlert(int alertId) => DeletePriceAlert(alertId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeletePriceAlert(int alertId)
        {
            // When no alert has this Id the method does nothing, so a repeated delete for the same
            // Id is harmless.
            var existingSmartSignal = _priceAlerts.FirstOrDefault(priceAlert => priceAlert.AlertId == alertId);

            if (existingSmartSignal != null)
            {
                _priceAlerts.Remove(existingSmartSignal);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceAndSubscribePriceAlerts(IPriceAlertsAggregate priceAlertsAggregate)
        {
            // The whole list is rebuilt from the aggregate's alerts, so entries that the
            // aggregate no longer holds are dropped.
            _priceAlerts.Clear();
            foreach (var priceAlert in priceAlertsAggregate.GetPriceAlerts())
                _priceAlerts.Add(priceAlert);

            // The aggregate is stored only after the list has been replaced, under the
            // shared pool lock, so readers taking the same lock never see the new aggregate before
            // its alerts are in the list.
            lock (Lock)
            {
                Unsubscribe();
                _priceAlertsAggregate = priceAlertsAggregate;
                Subscribe();
            }
        }

        public Task<IPriceAlert> Create(IMarket market = null) =>
            Task.FromResult(_priceAlertFactory.Create(0, market, Direction.Buy, AlertCriterion.AtOrAbove, 0m, AlertExpiry.GTC, null, null, null));
    }
}
