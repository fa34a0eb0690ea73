/*
 * Adds no members, extending ISubscription rather than IClientAccountSubscription.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces
{
    public interface IDmaOrdersSubscription : ISubscription
    {
    }
}
