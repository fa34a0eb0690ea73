/*
 * Registers two conversions from the same contract DTO: one into a contract model and one into a
 * contract change. The model is built with the subscription manager, the task factory and a
 * subscription delay. That delay is read from the time span provider inside the rule, so it is
 * fetched again for every contract mapped. The change carries only whether the contract is out of
 * good order.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Services.Interfaces;
using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.Common;
using ITaskFactory = FenvaRex.Domain.Factories.Interfaces.ITaskFactory;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ContractMap : IMap
    {
        /// <summary>
        /// Held for building contract models that depend on live subscriptions.
        /// </summary>
        private readonly IContractSubscriptionManager _contractSubscriptionManager;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;
        [SourceTrace]
        public ContractMap(IContractSubscriptionManager contractSubscriptionManager, ITimeSpanProvider timeSpanProvider, ITaskFactory taskFactory)
        {
            _contractSubscriptionManager = contractSubscriptionManager;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }
        [SourceTrace]
        public void Register()
        {
            // The model takes IsNIGO straight from the DTO's IsNIGO field, while the change below
            // ignores that field and derives it from IsActive. A null IsActive counts as not
            // active, so the change then reports IsNIGO as true.
            TypeAdapterConfig<ContractDTO, IContract>.NewConfig().MapWith(dto => new Contract(_contractSubscriptionManager, dto.ContractId, dto.IsNIGO,
                dto.ContractType, _taskFactory, _timeSpanProvider.GetTimeSpanFor(TimeSpanType.SubscriptionDelay)));
            // A streamed contract update (its ActiveContract field) becomes a contract change: a contract not active is not in good order.
            TypeAdapterConfig<ContractDTO, ContractChange>.NewConfig().MapWith(dto => new ContractChange { IsNIGO = dto.IsActive != true });
        }
    }
}
