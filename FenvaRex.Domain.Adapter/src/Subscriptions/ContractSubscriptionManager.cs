/*
 * Links a contract model to a streamed table for the current client account. The base class asks
 * CreateLsTableSubscriptionData for table data, which comes from the contract factory with the
 * account id and a callback. That callback sends each ContractDTO to ValueUpdated together with
 * the subscribing contract. AssignValue passes each resulting ContractChange to the contract, and
 * nothing is stored in this class.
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
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;
using System;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.Mocks;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Subscriptions
{
    /// <summary>
    /// Streams contract updates and applies each ContractChange to the IContract model mapped from
    /// ContractDTO data.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class ContractSubscriptionManager : SubscriptionManagerBase<IContract, ContractDTO, ContractChange>
        , IContractSubscriptionManager
    {
        /// <summary>
        /// Creates the contract table data for one client account; its callback receives each
        /// streamed DTO.
        /// </summary>
        private readonly IContractLsTableSubscriptionDataFactory _contractLsTableSubscriptionDataFactory;
        /// <summary>
        /// Also given to the base constructor; used here to look up the current trading account's
        /// client account id.
        /// </summary>
        private readonly IUserRepository _userRepository;

        public ContractSubscriptionManager(
            IStreamingClient streamingClient,
            IMapper mapper,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory,
            IMockApiAndLsService mockApiAndLsService,
            Lazy<IMockServerEndpoint> mockServerEndpoint,
            IContractLsTableSubscriptionDataFactory contractLsTableSubscriptionDataFactory,
            IUserRepository userRepository)
            : base(streamingClient, mapper, timeSpanProvider, taskFactory, mockApiAndLsService, mockServerEndpoint, userRepository)
        {
            _contractLsTableSubscriptionDataFactory = contractLsTableSubscriptionDataFactory;
            _userRepository = userRepository;
        }

        /// <summary>
        /// The client account id is evaluated when this runs, not per update, so the table keeps
        /// the account that was current at creation. Because the lambda captures the subscription,
        /// each DTO reaches ValueUpdated paired with the contract that opened the table.
        /// </summary>
        protected override ILsTableSubscriptionData CreateLsTableSubscriptionData(IContract subscription) =>
            _contractLsTableSubscriptionDataFactory.Create(_userRepository.GetUser().CurrentTradingAccount.ClientAccountId,
                dto => ValueUpdated(subscription, dto));

        /// <summary>
        /// Called for every streamed contract change, with the contract model that the change
        /// targets.
        /// </summary>
        protected override void AssignValue(IContract entity, ContractChange valueChange)
        {
            // The contract model applies the change itself; this manager adds no state or
            // filtering.
            entity.InvokeValueChange(valueChange);
        }
    }
}
