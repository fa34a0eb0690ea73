/*
 * Adds nothing to IClientAccountLsTableSubscriptionData; it only marks a type.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IOrdersV2LsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
    }
}
