using Dralelia.DotNetStandard.Client;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces
{
    public interface ILsTableSubscriptionData
    {
        /// <summary>
        /// We need to keep a menget to this subscriptions in case we need to reconnect
        /// </summary>
        string Id { get; }

        string GroupName { get; }

        string Mode { get; }

        string Schema { get; }

        bool IsSnapshotRequired { get; }

        string DataAdapter { get; }

        IListenerBase UpdatesListener { get; }

        /// <summary>
        /// Settable. It holds the key from SubscribeTable, which unsubscribing needs.
        /// </summary>
        SubscribedTableKey SubscribedKey { get; set; }

        bool CommandLogic { get; }

        /// <summary>
        /// Settable count of failed subscribe attempts, kept on the subscription itself.
        /// </summary>
        int SubscribingFailures { get; set; }

        /// <summary>
        /// The table's client-side state (communication port, active subscription).
        /// </summary>
        DraleliaTableSubscription DraleliaTableSubscription { get; }
     }

}
