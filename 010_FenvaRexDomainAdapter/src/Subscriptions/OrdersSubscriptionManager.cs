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
    /// Streams active orders, seeding the model from a snapshot and then applying each OrdersChange
    /// built from OrderDTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrdersSubscriptionManager : SubscriptionManagerWithSnapshotsBase<IActiveOrdersSubscription, OrderDTO
            , OrdersChange>,
        IOrdersSubscriptionManager
    {
        private readonly IOrdersLsTableSubscriptionDataFactory _ordersLsTableSubscriptionDataFactory;

        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Runs once with the snapshot, so later changes are applied to a filled model instead of
        /// an empty one.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IActiveOrdersSubscription entity)
        {
        }

        /// <summary>
        /// Applies one streamed order change after the snapshot has been applied.
        /// </summary>
        protected override void AssignValue(IActiveOrdersSubscription entity, OrdersChange valueChange)
        {
        }
    }
}
