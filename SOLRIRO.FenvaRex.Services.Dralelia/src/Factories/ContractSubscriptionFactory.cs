using System;

using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;

using SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces;

using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories
{
    /// <summary>
    /// Factory for creation instance of <see cref="IContractSubscription"/>
    /// </summary>
    public class ContractSubscriptionFactory : IContractSubscriptionFactory
    {
        /// <summary>
        /// Create new instance of <see cref="IContractSubscription"/>
        /// </summary>
        /// <param name="clientAccountId">Id of client account</param>
        /// <param name="updateReceivedAction">Action that will be executed, when new data arrived</param>
        /// <returns>Instance of <see cref="IContractSubscription"/></returns>
        public IContractSubscription Create(int clientAccountId, Action<ContractDTO> updateReceivedAction)
        {
            // The flag starts false, so the group is "CONTRACT" until a caller sets
            // UseNewAccountRestructureLogic.
            return new ContractSubscription(clientAccountId, updateReceivedAction);
        }
    }
}
