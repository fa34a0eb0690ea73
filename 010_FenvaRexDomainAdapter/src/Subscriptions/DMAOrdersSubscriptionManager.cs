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
    /// Streams DMA order updates into the active DMA orders subscription, using DMAOrderDTO data
    /// and DMAOrdersChange notifications.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class DMAOrdersSubscriptionManager : SubscriptionManagerBase<IActiveDMAOrdersSubscription, DMAOrderDTO,
            DMAOrdersChange>
        , IDMAOrdersSubscriptionManager
    {
        private readonly IDMAOrdersLsTableSubscriptionDataFactory _dmaOrdersLsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Called for every streamed DMA order change, with the subscription model that collects
        /// those orders.
        /// </summary>
        protected override void AssignValue(IActiveDMAOrdersSubscription entity, DMAOrdersChange valueChange)
        {
        }
    }
}
