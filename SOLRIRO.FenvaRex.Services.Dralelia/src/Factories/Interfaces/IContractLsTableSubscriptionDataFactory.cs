/*
 * Narrows the client-account table-data factory to contract table data carrying ContractDTO from
 * the account-information endpoints; adds nothing.
 */
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IContractLsTableSubscriptionDataFactory : IClientAccountLsTableSubscriptionDataFactory<IContractLsTableSubscriptionData, ContractDTO>
    {
    }
}
