/*
 * Feeds the active DMA orders subscription from a table opened for the current client account. The
 * base class calls CreateLsTableSubscriptionData, which builds the table data from the factory
 * using the account id and a callback. The callback passes each DMAOrderDTO and the same
 * subscription to ValueUpdated. AssignValue then forwards each DMAOrdersChange to the
 * subscription, and no order state is kept in this manager.
 */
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
using System;
using System.Linq;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using MapsterMapper;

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
        /// <summary>
        /// Creates the DMA orders table data from an account id and a callback for each incoming
        /// DTO.
        /// </summary>
        private readonly IDMAOrdersLsTableSubscriptionDataFactory _dmaOrdersLsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// The user repository goes both to the base and to this class's own field, so both read
        /// the same user.
        /// </summary>
        public DMAOrdersSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IDMAOrdersLsTableSubscriptionDataFactory dmaOrdersLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, userRepository)
        {
            _dmaOrdersLsTableSubscriptionDataFactory = dmaOrdersLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The account is fixed when the table data is built; a later switch of trading account
        /// does not redirect this table. A user with a current trading account must exist at this
        /// point. Each DTO is routed to ValueUpdated with the captured DMA orders subscription.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IActiveDMAOrdersSubscription subscription) =>
            _dmaOrdersLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// Called for every streamed DMA order change, with the subscription model that collects
        /// those orders.
        /// </summary>
        protected override void AssignValue(IActiveDMAOrdersSubscription entity, DMAOrdersChange valueChange)
        {
            // The subscription model decides how the change adds, updates or removes orders; this
            // method only passes it on.
            entity.InvokeValueChange(valueChange);
        }
    }
}
