/*
 * Client-account table-data factory narrowed to V2 trade table data carrying TradeV2DTO; declares
 * no members of its own.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface ITradesV2LsTableSubscriptionDataFactory : IClientAccountLsTableSubscriptionDataFactory<ITradesV2LsTableSubscriptionData, TradeV2DTO>
    {
    }
}
