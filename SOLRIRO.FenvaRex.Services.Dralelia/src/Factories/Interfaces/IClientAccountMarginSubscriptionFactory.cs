/*
 * Narrows the client-account subscription factory to margin subscriptions carrying
 * ClientAccountMarginDTO; adds no members.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IClientAccountMarginSubscriptionFactory : IClientAccountSubscriptionFactory<IClientAccountMarginSubscription, ClientAccountMarginDTO>
    {
    }
}
