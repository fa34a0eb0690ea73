/*
 * Describes what every subscription exposes: identifiers and a mode for the streaming client, the
 * listener that receives updates, and mutable bookkeeping such as the subscribed key and the
 * failure count.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces
{
    /// <summary>
    /// Interface of LS subscription
    /// </summary>
    public interface ISubscription
    {
        /// <summary>
        /// Implementations in this namespace build it as DataAdapter, an underscore, then
        /// GroupName.
        /// </summary>
        string Id { get; }

        string GroupName { get; }

        string Mode { get; }

        string Schema { get; }

        bool IsSnapshotRequired { get; }

        string DataAdapter { get; }

        IListenerBase UpdatesListener { get; }

        global::Dralelia.DotNetStandard.Client.SubscribedTableKey SubscribedKey { get; set; }

        bool CommandLogic { get; }

        int SubscribingFailures { get; set; }

        bool UseNewAccountRestructureLogic { get; set; }
    }
}
