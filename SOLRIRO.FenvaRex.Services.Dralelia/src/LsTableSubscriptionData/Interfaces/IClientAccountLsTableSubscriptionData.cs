/*
 * Subscription data that also exposes the id of the client account it belongs to.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface IClientAccountLsTableSubscriptionData : ILsTableSubscriptionData
    {
        int ClientAccountId { get; }
    }
}
