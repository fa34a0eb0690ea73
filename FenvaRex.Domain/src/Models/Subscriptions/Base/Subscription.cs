/*
 * Handles one entity's subscription through an ISubscriptionManager. Adding a handler to
 * ValueChanged hands the work to a task from TaskFactory: for the first handler it waits the
 * configured delay and then subscribes Entity; later handlers are attached at once and may get the
 * last value replayed. Removing the last handler unsubscribes the entity and clears the subscribed
 * flag. Changes come in through InvokeValueChanged or the IValueChangedRiser interface, are stored
 * as LastValue and are raised to every attached handler. The handler list, the flag and the last
 * value are shared by all of these tasks.
 */
using FenvaRex.Domain.ChangesNotifications;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Interfaces.SubscriptionsManagers.Base;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Services.Interfaces;

namespace FenvaRex.Domain.Models.Subscriptions.Base
{
    public abstract partial class Subscription<T, TChange> : ISubscription<T, TChange>, IValueChangedRiser<TChange>
        where TChange : IOriginAware
    {
        private readonly TimeSpan _subscriptionDelay;
        private TChange _lastValue;
        private readonly ISubscriptionManager<T> subscriptionManager;
        /// <summary>
        /// Set before the delay, so a second first-subscriber that arrives during the wait only
        /// attaches its handler. Cleared when the last handler leaves, so the next first subscriber
        /// subscribes again.
        /// </summary>
        private bool _subscribed;
        protected readonly ITaskFactory TaskFactory;

        /// <summary>
        /// The first subscriber marks the subscription taken, waits for the delay and only then
        /// registers and subscribes; one that comes during the delay is only registered. Later
        /// subscribers get the last value again at once, unless it came from database initialization.
        /// </summary>
        private void SubscribeIntention(EventHandler<TChange> eventHandler, bool isFirstSubscriber)
        {
            if (isFirstSubscriber)
            {
                // Wait makes the outer task block until the delay, the handler registration and
                // Subscribe have all finished.
                TaskFactory.CreateAndRun(async () =>
                {
                    if (_subscribed)
                    {
                        _valueChanged += eventHandler;
                        return;
                    }

                    _subscribed = true;
                    await Task.Delay(_subscriptionDelay);

                    // The handler is attached before Subscribe, so any value raised once the
                    // manager starts delivering can reach it.
                    _valueChanged += eventHandler;
                    SubscriptionManager.Subscribe(Entity);
                }).Wait();
            }
            else
            {
                _valueChanged += eventHandler;
                // InvokeValueChanged raises the event on every attached handler, so handlers that
                // were already attached also get the last value again.
                if (_lastValue != null && !_lastValue.Origin.Equals(Origin.DatabaseInitialization))
                    InvokeValueChanged(_lastValue);
            }
        }

        private void UnsubscribeIntention(EventHandler<TChange> eventHandler)
        {
            _valueChanged -= eventHandler;
            // Other handlers still listen, so the subscription is kept.
            if (_valueChanged != null)
                return;

            // The manager is asked to unsubscribe only while the flag is set, which avoids a
            // second Unsubscribe for the same subscription.
            if (_subscribed)
                SubscriptionManager.Unsubscribe(Entity);

            _subscribed = false;
        }

        public event EventHandler<TChange> ValueChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                TaskFactory.CreateAndRun(() =>
                {
                    // Checked inside the task, so it reflects the handlers attached when the task
                    // runs, not when add was called.
                    bool isFirstSubscriber = _valueChanged == null;
                    SubscribeIntention(value, isFirstSubscriber);
                });
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // The last handler removed ends the subscription.
                TaskFactory.CreateAndRun(() => UnsubscribeIntention(value));
            }
        }
        /// <summary>
        /// The real handler list; the public ValueChanged only routes add and remove to it through
        /// TaskFactory.
        /// </summary>
        private event EventHandler<TChange> _valueChanged;

        void IValueChangedRiser<TChange>.InvokeValueChange(TChange change)
        {
            InvokeValueChanged(change);
        }

        protected void InvokeValueChanged(TChange change)
        {
            // Stored before raising, so a handler that reads LastValue sees this change, and a
            // later subscriber can have it replayed.
            LastValue = change;
            _valueChanged?.Invoke(this, change);
        }

        /// <summary>
        /// The value passed to SubscriptionManager on subscribe and unsubscribe.
        /// </summary>
        protected abstract T Entity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        public ISubscriptionManager<T> SubscriptionManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return subscriptionManager; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Subscription(ISubscriptionManager<T> subscriptionManager, ITaskFactory taskFactory, TimeSpan subscriptionDelay)
        {
            TaskFactory = taskFactory;
            // The delay is given once at construction and used for every first subscription.
            _subscriptionDelay = subscriptionDelay;
            this.subscriptionManager = subscriptionManager;
        }

        public virtual TChange LastValue
        {
            get => this._lastValue;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { _lastValue = value; }
        }
    }
}
