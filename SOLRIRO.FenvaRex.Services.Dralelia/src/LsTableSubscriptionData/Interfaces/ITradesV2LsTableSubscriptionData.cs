/*
 * Marker interface adding no members to IClientAccountLsTableSubscriptionData.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface ITradesV2LsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
    }
}
