/*
 * Keeps a set of change listeners for each quote id and attaches one handler to a shared quote
 * subscription once a listener is added. AddListener and RemoveListener change the map under a
 * one-slot semaphore. The handler is attached on an add and detached when the map becomes empty.
 * Each change raised by the subscription is written to the memory cache under the quote id's
 * string form with the configured time-to-live. In parallel it is passed to every non-null
 * listener of that id. ResetSubscription only detaches the handler and leaves registered listeners
 * in the map.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Models.Subscriptions.Interfaces;

namespace FenvaRex.Domain.Adapter.Repositories {
    // because of when IQuoteRepository was originally implemented, the
    // QuoteRepository name may be misleading - this is really quote change subscription repository
    [ManualIoCRegistration]
    public class QuoteRepository : IQuoteRepository {
        private readonly TimeSpan _quoteChangeTTL;
        private readonly IMemoryCache _memoryCache;
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1,1);

        private readonly IQuoteSubscription _quoteSubscription;
        private readonly IDictionary<int, ISet<IQuoteChangeListener>> _listeners;

        /// <summary>
        /// Stops the handler from being attached twice, or detached when it is not attached.
        /// </summary>
        private bool _subscribed;

        public QuoteRepository(IQuoteSubscription quoteSubscription, IMemoryCache memoryCache, TimeSpan quoteChangeTTL) {
            _quoteSubscription = quoteSubscription;
            _memoryCache = memoryCache;
            _quoteChangeTTL = quoteChangeTTL;
            _listeners = new Dictionary<int, ISet<IQuoteChangeListener>>();
        }

        /// <summary>
        /// Listeners stay registered, so the next AddListener reattaches the handler through
        /// Subscribe.
        /// </summary>
        public void ResetSubscription() {
            Unsubscribe();
        }

        public Task Subscribe() {
            if (!_subscribed) {
                _quoteSubscription.ValueChanged += QuoteSubscriptionOnValueChanged;
                _subscribed = true;
            }
            return Task.CompletedTask;
        }

        public Task Unsubscribe() {
            if (_subscribed) {
                _quoteSubscription.ValueChanged -= QuoteSubscriptionOnValueChanged;
                _subscribed = false;
            }
            return Task.CompletedTask;
        }

        public async Task AddListener(int quoteId, IQuoteChangeListener quoteChangeListener) {
            try {
                _semaphore.Wait();
                if (!_listeners.ContainsKey(quoteId)) {
                    // A HashSet makes a second add of the same listener for one id a no-op.
                    _listeners.Add(quoteId, new HashSet<IQuoteChangeListener>());
                }
                _listeners[quoteId].Add(quoteChangeListener);
                // Runs on every add; the flag makes every call after the first do nothing.
                await Subscribe();
            }
            finally {
                _semaphore.Release();
            }
        }

        public async Task RemoveListener(int quoteId, IQuoteChangeListener quoteChangeListener) {
            try {
                _semaphore.Wait();
                if (_listeners.ContainsKey(quoteId)) {
                    _listeners[quoteId].Remove(quoteChangeListener);
                    // The handler is detached once no ids remain.
                    if (_listeners[quoteId].Count == 0) {
                        _listeners.Remove(quoteId);
                        if (_listeners.Keys.Count == 0) {
                            await Unsubscribe();
                        }
                    }
                }
            }
            finally {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// As an async void handler, it lets the event source go on without waiting for the cache
        /// write or the listener calls.
        /// </summary>
        private async void QuoteSubscriptionOnValueChanged(object sender, QuoteChange quoteChange) {
            // Keyed by the id as a string, so quote 7 goes under "7". A later change for the same
            // id replaces the entry and starts its time-to-live again.
            var quoteChangeTask = Task.Factory.StartNew(() => _memoryCache.Set(quoteChange.QuoteId.ToString(), quoteChange, _quoteChangeTTL));
            var listenerTask = Task.Factory.StartNew(() => {
                // ToList copies the filtered set first, then the listeners are called one by one
                // on a thread-pool task.
                foreach (var quoteChangeListener in _listeners[quoteChange.QuoteId].Where(x => x != null).ToList())
                    quoteChangeListener.OnQuoteChanged(quoteChange);
            });

            // Both tasks run at the same time. The method resumes once the cache write and all
            // listener calls have finished.
            await Task.WhenAll(quoteChangeTask, listenerTask);
        }
    }
}
