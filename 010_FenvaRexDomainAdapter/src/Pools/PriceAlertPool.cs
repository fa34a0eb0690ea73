using System;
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
        private readonly CiMvxObservableCollection<IPriceAlert> _priceAlerts;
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

            _priceAlerts = new CiMvxObservableCollection<IPriceAlert>();
            // Callers get a read-only view over the same list, so they see every change the pool
            // makes but cannot edit it themselves.
            _readonlyPriceAlerts = new ReadOnlyObservableCollection<IPriceAlert>(_priceAlerts);

            // Runs once as the last step of construction, after both collections exist.
            Subscribe();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {

        }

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
            switch (alertStateChange.Action)
            {
                case AlertStateChange.AlertAction.Add:
                    // Price alerts can be created by SignalR notifications or by calling the API
                    UpdatePriceAlert(alertStateChange);
                    break;
                case AlertStateChange.AlertAction.Update:
                    // Price alerts can be updated by SignalR notifications or by calling the API
                    UpdatePriceAlert(alertStateChange);
                    break;
                case AlertStateChange.AlertAction.Delete:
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
            var updatedPriceAlert = await _priceAlertFactory.CreatePriceAlert(alertStateChange.Change);

            //Object exists in collection?
            var existingPriceAlert = await _priceAlerts.FirstOrDefaultAsync(position => position.Id == updatedPriceAlert.Id).ConfigureAwait(false);

            // The match is by Id only, so an alert already in the list is swapped in place and an
            // unseen Id is appended, which keeps one entry per Id whether the change was an add or
            // an update.
            if (existingPriceAlert != null)
            {
                await _priceAlerts.ReplaceAsync(existingPriceAlert, updatedPriceAlert).ConfigureAwait(false);
            }
            else
            {
                await _priceAlerts.AddAsync(updatedPriceAlert).ConfigureAwait(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void DeletePriceAlert(int alertId)
        {
            // When no alert has this Id the method does nothing, so a repeated delete for the same
            // Id is harmless.
            var existingSmartSignal = await _priceAlerts.FirstOrDefaultAsync(priceAlert => priceAlert.Id == alertId).ConfigureAwait(false);

            if (existingSmartSignal != null)
            {
                await _priceAlerts.RemoveAsync(existingSmartSignal).ConfigureAwait(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void ReplaceAndSubscribePriceAlerts(IPriceAlertsAggregate priceAlertsAggregate)
        {
            // The whole list is rebuilt from the aggregate's objects, so entries that the
            // aggregate no longer holds are dropped by the replace below.
            var createdPriceAlerts = await _priceAlertFactory.ConvertPriceAlerts(priceAlertsAggregate.Objects);

            // The converted alerts are only needed for the replace call and are disposed as soon
            // as it returns.
            using (var priceAlerts = createdPriceAlerts.ToDisposableCollection())
            {
                await _priceAlerts.ReplaceAsync(priceAlerts, Compare).ConfigureAwait(false);
            }

            // The aggregate is stored only after the list replace has been awaited, under the
            // shared pool lock, so readers taking the same lock never see the new aggregate before
            // its alerts are in the list.
            lock (Lock)
            {
                _priceAlertsAggregate = priceAlertsAggregate;
            }
        }
    }
}
