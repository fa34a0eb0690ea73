/*
 * Narrows the client-account subscription factory to contract subscriptions carrying ContractDTO;
 * declares no members of its own.
 */
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IContractSubscriptionFactory : IClientAccountSubscriptionFactory<IContractSubscription, ContractDTO>
    {
    }
}
