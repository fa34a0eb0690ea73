/*
 * Client-account table-data factory narrowed to trade-margin-change table data carrying
 * TradeMarginDTO from the trades-and-orders endpoints; declares no members.
 */
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface ITradeMarginChangesLsTableSubscriptionDataFactory : IClientAccountLsTableSubscriptionDataFactory<ITradeMarginChangesLsTableSubscriptionData, TradeMarginDTO>
    {
    }
}
