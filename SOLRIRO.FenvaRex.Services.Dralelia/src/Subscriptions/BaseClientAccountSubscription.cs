/*
 * Shared base for per-account subscriptions: derived classes supply Mode and DataAdapter and set
 * UpdatesListener in their constructors, while the base turns the account id into GroupName and
 * Id.
 */
using SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.Subscriptions
{
    /// <summary>
    /// Dralelia subscription for client account update
    /// </summary>
    public abstract class BaseClientAccountSubscription : IClientAccountSubscription
    {
        protected BaseClientAccountSubscription(int clientAccountId)
        {
            ClientAccountId = clientAccountId;
        }
        public abstract string Mode { get; }
        public abstract string DataAdapter { get; }

        /// <summary>
        /// Computed on every read, so it follows any later change to GroupName or
        /// UseNewAccountRestructureLogic; for account 42 on the ID scheme it is DataAdapter plus
        /// "_ID.42".
        /// </summary>
        public string Id => $"{DataAdapter}_{GroupName}";
        public int ClientAccountId { get; }
        public virtual string GroupName => $"ID.{ClientAccountId}";
        /// <summary>
        /// Reads the listener, so a derived constructor must assign UpdatesListener before Schema
        /// is used.
        /// </summary>
        public virtual string Schema => UpdatesListener.Schema;
        public virtual bool IsSnapshotRequired => false;
        public Listeners.Interfaces.IListenerBase UpdatesListener { get; protected set; }
        public global::Dralelia.DotNetStandard.Client.SubscribedTableKey SubscribedKey { get; set; }
        public int SubscribingFailures { get; set; }
        public bool UseNewAccountRestructureLogic { get; set; }
        public virtual bool CommandLogic => false;
    }
}
