using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    ///     Simulated version of the OrdersV2SubscriptionManager
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrdersSimulatedV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<
            IOrdersSimulatedV2Subscription, OrderSimulatedV2DTO
            , OrderSimulatedV2Change>,
        IOrdersSimulatedV2SubscriptionManager
    {
        /// <summary>
        /// Unlike the plain managers, this base also supplies a snapshot, so the model is seeded
        /// before live changes are applied.
        /// </summary>
        private readonly IOrdersSimulatedV2LsTableSubscriptionDataFactory _ordersSimulatedV2LsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Runs once with the snapshot, before any AssignValue call for the same entity.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IOrdersSimulatedV2Subscription entity)
        {
        }
        /// <summary>
        /// Applies one streamed simulated-order change on top of the state set from the snapshot.
        /// </summary>
        protected override void AssignValue(IOrdersSimulatedV2Subscription entity, OrderSimulatedV2Change valueChange)
        {
        }
    }
}
