/*
 * Marker interface with no members, extending IClientAccountLsTableSubscriptionData.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IOrdersSimulatedV2LsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
    }
}
