using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Streams price alert state into the alerts aggregate, seeding it from a snapshot and then
    /// applying each AlertStateChange.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class PriceAlertSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IPriceAlertsAggregate,
            PriceAlertDTO
            , AlertStateChange>,
        IPriceAlertSubscriptionManager
    {
        private readonly IPriceAlertsLsTableSubscriptionDataFactory _priceAlertsLsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Runs once with the snapshot, before any alert state change reaches the aggregate.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IPriceAlertsAggregate entity)
        {
        }

        /// <summary>
        /// Applies one streamed alert state change to the aggregate that holds all the alerts.
        /// </summary>
        protected override void AssignValue(IPriceAlertsAggregate entity, AlertStateChange valueChange)
        {
        }
    }
}
