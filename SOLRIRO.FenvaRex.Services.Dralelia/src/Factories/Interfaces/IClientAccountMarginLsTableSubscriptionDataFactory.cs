/*
 * Narrows the client-account table-data factory to margin table data and ClientAccountMarginDTO
 * updates; it adds no members of its own.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IClientAccountMarginLsTableSubscriptionDataFactory : IClientAccountLsTableSubscriptionDataFactory<IClientAccountMarginLsTableSubscriptionData, ClientAccountMarginDTO>
    {
    }
}
