using System;
using System.Collections.Generic;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Enums;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Extensions
{
    public static class SubscriptionStateExtensions
    {
        /// <summary>
        /// A busy subscription is subscribed or on its way to it, so a new session must subscribe it
        /// again.
        /// </summary>
        public static bool IsBusy(this SubscriptionState state) =>
            state is SubscriptionState.BatchQueuedSubscribing or SubscriptionState.Subscribing or SubscriptionState.Subscribed;

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
