/*
 * Six lifecycle states: waiting, in progress and done, for both subscribing and unsubscribing.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Enums
{
    public enum SubscriptionState
    {
        WaitingForSubscription,
        Subscribing,
        Subscribed,
        WaitingForUnsubscription,
        Unsubscribing,
        Unsubscribed
    }
}
