/*
 * Turns a subscription whose entity raises TWrappedChange events into one that publishes its own
 * TChange snapshots. Entity events reach the protected InvokeBaseChange hook. A derived class
 * overrides that hook to build a snapshot, store it in LastValue and call
 * InvokeWrappedValueChange. That call passes the snapshot to the handlers on the hiding
 * ValueChanged event.
 */
using System;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Models.Subscriptions;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Base
{
    internal abstract class SubscriptionWrapper<TEntity, TWrappedChange, TChange> : Subscription<TEntity, TWrappedChange>, ISubscriptionWrapper<TEntity, TWrappedChange, TChange> where TEntity : ISubscription<TEntity, TWrappedChange> where TWrappedChange : Domain.Interfaces.ChangesNotifications.IOriginAware
    {
        /// <summary>
        /// Holds default(TChange) until a derived class first assigns it; InvokeWrappedValueChange
        /// sends whatever it holds at that moment.
        /// </summary>
        public virtual TChange LastValue { [MethodImpl(MethodImplOptions.NoInlining)] protected set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Hides the base ValueChanged, so a handler attached through this type gets TChange values
        /// from InvokeWrappedValueChange, not base change events. The first handler hooks
        /// InvokeBaseChange to the wrapped entity's changes; the last one to leave unhooks it.
        /// </summary>
        public new event EventHandler<TChange> ValueChanged
        {
            add
            {
                var first = _wrappedValueChanged == null;
                _wrappedValueChanged += value;
                if (first)
                    Entity.ValueChanged += InvokeBaseChange;
            }

            remove
            {
                var hooked = _wrappedValueChanged != null;
                _wrappedValueChanged -= value;
                if (hooked && _wrappedValueChanged == null)
                    Entity.ValueChanged -= InvokeBaseChange;
            }
        }

        private event EventHandler<TChange> _wrappedValueChanged;

        /// <summary>
        /// Does nothing here, so without an override entity changes reach no wrapped handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void InvokeBaseChange(object sender, TWrappedChange priceChange)
        {
        } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void InvokeWrappedValueChange()
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot make the call hit null.
            var method = _wrappedValueChanged;
       
            method?.Invoke(this, LastValue);
        }
    

        /// <summary>
        /// The wrapped entity is not passed here; it comes from the Entity property, which a
        /// derived class overrides.
        /// </summary>
        protected SubscriptionWrapper(Domain.Interfaces.SubscriptionsManagers.Base.ISubscriptionManager<TEntity> subscriptionManager,
            Factories.Interfaces.ITaskFactory taskFactory, TimeSpan subscriptionDelay)
            : base(subscriptionManager, taskFactory, subscriptionDelay)
        {
        }
    }
}
