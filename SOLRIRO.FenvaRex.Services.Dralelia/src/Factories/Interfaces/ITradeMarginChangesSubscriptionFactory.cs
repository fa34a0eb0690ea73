/*
 * Client-account subscription factory narrowed to trade-margin-change subscriptions carrying
 * TradeMarginDTO; declares no members of its own.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface ITradeMarginChangesSubscriptionFactory : IClientAccountSubscriptionFactory<ITradeMarginChangesSubscription, TradeMarginDTO>
    {
    }
}
