/*
 * Links a margin model to a streamed table for the user's current client account. When the base
 * class needs table data, the factory builds it from the account id in the user repository and a
 * callback that passes each incoming DTO to ValueUpdated, along with the same margin model.
 * AssignValue then hands the typed change to the model, which applies it. No snapshot is involved,
 * so the model's state comes only from live updates.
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
    /// Streams account margin updates and applies each ClientAccountMarginChange to the IMargin
    /// model built from ClientAccountMarginDTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class ClientAccountMarginSubscriptionManager : SubscriptionManagerBase<IMargin, ClientAccountMarginDTO,
            ClientAccountMarginChange>
        , IClientAccountMarginSubscriptionManager
    {
        /// <summary>
        /// Builds the margin table data from a client account id and a per-DTO callback; it is used
        /// only in CreateLsTableSubscriptionData.
        /// </summary>
        private readonly IClientAccountMarginLsTableSubscriptionDataFactory
            _clientAccountMarginLsTableSubscriptionDataFactory;

        /// <summary>
        /// Same repository instance the base constructor receives; it is kept here so the current
        /// trading account can be read when table data is built.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public ClientAccountMarginSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IClientAccountMarginLsTableSubscriptionDataFactory clientAccountMarginLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, userRepository)
        {
            _clientAccountMarginLsTableSubscriptionDataFactory = clientAccountMarginLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The account id is read once, when the table data is created, so the table stays bound to
        /// that account even if the current account changes later. This needs a user with a current
        /// trading account. The lambda captures this margin model, so every DTO from the table is
        /// routed back to it.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IMargin subscription) =>
            _clientAccountMarginLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// Called for every streamed margin change; the given entity is the model that the change
        /// belongs to.
        /// </summary>
        protected override void AssignValue(IMargin entity, ClientAccountMarginChange valueChange)
        {
            // Only forwards the change; how the margin values change is decided by the model.
            entity.InvokeValueChange(valueChange);
        }
    }
}
