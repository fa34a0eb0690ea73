/*
 * Marker interface: all members come from IClientAccountSubscription.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces
{
    public interface ITradeMarginChangesSubscription : IClientAccountSubscription
    {
    }
}
