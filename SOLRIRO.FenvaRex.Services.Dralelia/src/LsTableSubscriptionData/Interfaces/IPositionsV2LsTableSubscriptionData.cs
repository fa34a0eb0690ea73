/*
 * Empty marker interface built on IClientAccountLsTableSubscriptionData.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IPositionsV2LsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
    }
}
