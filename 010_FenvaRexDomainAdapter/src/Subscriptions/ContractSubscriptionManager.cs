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
        private readonly IContractLsTableSubscriptionDataFactory _contractLsTableSubscriptionDataFactory;
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// Called for every streamed contract change, with the contract model that the change
        /// targets.
        /// </summary>
        protected override void AssignValue(IContract entity, ContractChange valueChange)
        {
        }
    }
}
