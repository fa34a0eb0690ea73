/*
 * Gives presentation objects an idempotent ISubscriber implementation. Derived classes supply the
 * real Subscribe and Unsubscribe, while the Subscribed flag lets each run only on a change of
 * state. Unsubscribing can be held back by a DebounceDispatcher, and a Subscribe that arrives in
 * that window cancels the pending unsubscribe.
 */
using System;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Utilities;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    public abstract class SubscriptionPOBase : POBase, ISubscriber
    {

        /// <summary>
        /// Delay handed to the DebounceDispatcher before a requested unsubscribe is carried out.
        /// </summary>
        private const int DefaultDebounceTimeForUnsubscribe = 200;

        private readonly bool _withDebounceDispatcher;
        private readonly DebounceDispatcher _debounceDispatcher;
        private bool _subscribed;
        protected abstract void Subscribe();
        protected abstract void Unsubscribe();

        protected SubscriptionPOBase(bool withDebounceDispatcher = true)
        {
            _withDebounceDispatcher = withDebounceDispatcher;
            _debounceDispatcher = withDebounceDispatcher ? new DebounceDispatcher(DefaultDebounceTimeForUnsubscribe) : null;
        }

        public bool Subscribed
        {
            get => _subscribed;
            private set => this.SetProperty(
                ref _subscribed,
                value);
        }

        void ISubscriber.Subscribe()
        {
            // A subscribe that follows an unsubscribe within the debounce time keeps the
            // subscription instead of dropping and renewing it.
            _debounceDispatcher?.Cancel();
            if (Subscribed)
                return;
            Subscribe();
            Subscribed = true;
        }
        void ISubscriber.Unsubscribe()
        {
            // _debounceDispatcher is non-null exactly when _withDebounceDispatcher is true, so the
            // flag set in the constructor guards the call below.
            if (_withDebounceDispatcher)
                _debounceDispatcher.Debounce(FinishUnsubscribing);
            else
                FinishUnsubscribing();
        }

        private void FinishUnsubscribing()
        {
            // Repeated or late unsubscribes do nothing, so the derived Unsubscribe runs once per
            // actual subscription.
            if (!Subscribed)
                return;
            Unsubscribe();
            Subscribed = false;
        }
    }
}
