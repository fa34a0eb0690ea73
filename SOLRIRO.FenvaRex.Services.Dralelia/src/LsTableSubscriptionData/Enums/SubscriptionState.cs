namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Enums
{
    /// <summary>
    /// It's the representation of the states we have for a LsTableSubscription
    /// Those values are set by the LsListener when it's onLsTableSubscriptionChange
    /// </summary>
    public enum SubscriptionState
    {
        /// <summary>
        /// Only the first member is explicit. The rest follow in order, so Unsubscribed is 5.
        /// </summary>
        WaitingForSubscription = 0,
        Subscribing,
        Subscribed,
        WaitingForUnsubscription,
        Unsubscribing,
        Unsubscribed,
        None,
        BatchQueuedSubscribing,
        BatchQueuedUnsubscribing
    }
}
