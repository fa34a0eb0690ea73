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
    /// Streams heartbeats into the heartbeat subscription model; unlike most managers here, it
    /// holds no user repository.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class HeartbeatSubscriptionManager : SubscriptionManagerBase<IHeartbeatSubscription, HeartbeatDTO,
            HeartbeatChange>
        , IHeartbeatSubscriptionManager
    {
        private readonly IHeartbeatLsTableSubscriptionDataFactory _heartbeatLsTableSubscriptionDataFactory;

        /// <summary>
        /// Called for every heartbeat change, with the subscription model that records it.
        /// </summary>
        protected override void AssignValue(IHeartbeatSubscription entity, HeartbeatChange valueChange)
        {
        }
    }
}
