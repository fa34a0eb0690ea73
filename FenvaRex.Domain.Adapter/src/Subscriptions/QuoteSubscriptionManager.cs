/*
 * Streams quotes for the current trading account's client account and passes each change directly
 * to the quote subscription. It builds on SubscriptionManagerBase rather than the snapshot base,
 * so it has no LastValues, no snapshot replay and no expiry ids to supply. Incoming DTOs reach the
 * inherited ValueUpdated through the callback given at table creation, and the resulting change
 * arrives in AssignValue. Because the client account is read only when the table is built,
 * changing the current account does not move an already open table.
 */
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using FenvaRex.Domain.Adapter.Subscriptions.Base;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;
using System;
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
    [SingleInstanceIoCRegistration(false)]
    public class QuoteSubscriptionManager : SubscriptionManagerBase<IQuoteSubscription, QuoteDTO, QuoteChange>
        , IQuoteSubscriptionManager
    {
        /// <summary>
        /// Builds the quote table data from a client account id and a DTO callback.
        /// </summary>
        private readonly IQuoteLsTableSubscriptionDataFactory _quoteLsTableSubscriptionDataFactory;

        /// <summary>
        /// Also handed to the base; kept here to look up the current account when the table is
        /// created.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public QuoteSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IQuoteLsTableSubscriptionDataFactory quoteLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, userRepository)
        {
            _quoteLsTableSubscriptionDataFactory = quoteLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// Quotes stream per client account, so the table is opened for the current trading
        /// account's client account.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IQuoteSubscription subscription) =>
            _quoteLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        protected override void AssignValue(IQuoteSubscription entity, QuoteChange valueChange)
        {
            // Nothing is stored, so a subscriber sees only quotes that arrive after it joins.
            entity.InvokeValueChange(valueChange);
        }
    }
}
