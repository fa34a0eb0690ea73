/*
 * Marker interface: all members come from IClientAccountLsTableSubscriptionData.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IQuoteLsTableSubscriptionData : IClientAccountLsTableSubscriptionData
    {
    }
}
