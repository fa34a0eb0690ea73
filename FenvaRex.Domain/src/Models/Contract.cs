using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions.Base;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The client account's contract, followed through its subscription manager.
    /// </summary>
    public class Contract : Subscription<IContract, ContractChange>, IContract
    {
        public Contract(IContractSubscriptionManager subscriptionManager, int contractId, bool isNIGO, int contractType, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(subscriptionManager, taskFactory, subscriptionDelay)
        {
            ContractId = contractId;
            IsNIGO = isNIGO;
            ContractType = contractType;
        }

        public int ContractId { get; }

        public bool IsNIGO { get; private set; }

        public int ContractType { get; }

        protected override IContract Entity => this;

        /// <summary>
        /// A streamed change's NIGO state is the contract's from then on (set before its handlers run).
        /// </summary>
        public override ContractChange LastValue
        {
            get => base.LastValue;
            protected set
            {
                base.LastValue = value;
                IsNIGO = value.IsNIGO;
            }
        }

        public bool IsSubscriptionEquivalent(IContract entity) => entity?.ContractId == ContractId;
    }
}
