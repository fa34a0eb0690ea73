using System.Runtime.CompilerServices;
using Dralelia.DotNetStandard.Client;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Interfaces;
using SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData.Interfaces;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// Describes one Dralelia table subscription: its mode, adapter, group, schema and
    /// snapshot flags, plus the listener and key it gets once subscribed.
    /// </summary>
    public abstract class LsTableSubscriptionDataBase : ILsTableSubscriptionData
    {
        /// <summary>
        /// The listener, failure count and key are write-only from outside; only this class reads
        /// the backing fields.
        /// </summary>
        private IListenerBase _updatesListener;
        private int _subscribingFailures;
        private SubscribedTableKey _subscribedKey;

        public abstract string Mode { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public abstract string DataAdapter { [MethodImpl(MethodImplOptions.NoInlining)]get; }

        public string Id { [MethodImpl(MethodImplOptions.NoInlining)]get => $"{DataAdapter}_{GroupName}"; }
        public IListenerBase UpdatesListener
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _updatesListener;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set => _updatesListener = value;
        }
        /// <summary>
        /// A counter of failed subscription attempts, set by the caller; this class never resets
        /// it.
        /// </summary>
        public int SubscribingFailures
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _subscribingFailures;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _subscribingFailures = value;
        }
        /// <summary>
        /// Set after subscribing, so this value is only meaningful once the subscription exists.
        /// </summary>
        public SubscribedTableKey SubscribedKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _subscribedKey;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _subscribedKey = value;
        }

        /// <summary>
        /// The table's state on the client side: its communication port and its active subscription.
        /// </summary>
        public DraleliaTableSubscription DraleliaTableSubscription { get; } = new DraleliaTableSubscription();
        /// <summary>
        /// The group is the data adapter's name and no snapshot is asked, unless a subclass
        /// overrides them; the schema is the listener's.
        /// </summary>
        public virtual string GroupName { [MethodImpl(MethodImplOptions.NoInlining)]get => DataAdapter; }
        public virtual string Schema { [MethodImpl(MethodImplOptions.NoInlining)]get => _updatesListener.Schema; }
        public virtual bool IsSnapshotRequired { [MethodImpl(MethodImplOptions.NoInlining)]get => false; }
        public virtual bool CommandLogic { [MethodImpl(MethodImplOptions.NoInlining)]get => false; }
    }
}
