/*
 * Client-account table-data factory narrowed to V2 position table data carrying PositionV2DTO;
 * declares no members of its own.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Factories.Interfaces
{
    public interface IPositionsV2LsTableSubscriptionDataFactory : IClientAccountLsTableSubscriptionDataFactory<IPositionsV2LsTableSubscriptionData, PositionV2DTO>
    {
    }
}
