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
    /// Streams V2 orders, seeding the model from a snapshot and then applying each OrderV2Change
    /// built from OrderV2DTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class OrdersV2SubscriptionManager : SubscriptionManagerWithSnapshotsBase<IOrdersV2Subscription, OrderV2DTO
            , OrderV2Change>,
        IOrdersV2SubscriptionManager
    {
        private readonly IOrdersV2LsTableSubscriptionDataFactory _ordersV2LsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Runs once with the snapshot, before any V2 order change is applied to the same entity.
        /// </summary>
        protected override void SetInitialValueFromSnapshot(IOrdersV2Subscription entity)
        {
        }

        /// <summary>
        /// Applies one streamed V2 order change on top of the state from the snapshot.
        /// </summary>
        protected override void AssignValue(IOrdersV2Subscription entity, OrderV2Change valueChange)
        {
        }
    }
}
