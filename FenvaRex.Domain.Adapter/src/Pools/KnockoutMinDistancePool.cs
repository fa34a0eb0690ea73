/*
 * Keeps the knockout minimum distance for one market at a time and keeps it current. SetMarket
 * fetches the value from the repository at once and raises MinDistanceRefreshed. InitializeSafe
 * creates a timer whose interval is the cache validity span, and each tick fetches the value again
 * for the stored market id and raises the event again. Suspend and Continue stop and restart that
 * timer, and ClearSafe disposes it and drops both the market and the value. Lookups by integer
 * market id answer only for the market set last.
 */
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using SOLRIRO.Shared.Abstractions.Pools.Abstractions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System;
using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;
using Task = System.Threading.Tasks.Task;
using SOLRIRO.Shared.Abstractions.Timers;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Adapter.Pools
{
    [SingleInstanceIoCRegistration(false)]
    public partial class KnockoutMinDistancePool : Pool<IMarketKnockoutMinDistance>, IKnockoutMinDistancePool
    {
        private readonly IMarketsDetailsRepository _marketsDetailsRepository;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        /// <summary>
        /// Shared by SetMarket, RefreshSafe, the timer handler and the lookup methods. It is null
        /// before any market is set and after ClearSafe or a matching Clear.
        /// </summary>
        private IMarketKnockoutMinDistance _knockoutMinDistance;
        /// <summary>
        /// Kept as a string, and integer lookups compare it with marketId.ToString(), so market 42
        /// matches "42" but not "042".
        /// </summary>
        private string _marketId;
        private ITimerWrapper _refreshTimer;

        #region Events

        public event EventHandler MinDistanceRefreshed;

        #endregion

        #region Constructor

        public KnockoutMinDistancePool(IMarketsDetailsRepository marketsDetailsRepository,
            ITimeSpanProvider timeSpanProvider, ITimerWrapperFactory timerWrapperFactory)
        {
            _marketsDetailsRepository = marketsDetailsRepository;
            _timeSpanProvider = timeSpanProvider;
            _timerWrapperFactory = timerWrapperFactory;
        }

        #endregion

        #region Methods

        private bool IsSuspended { get; set; }

        /// <summary>
        /// A new market gets its distance at once; the timer then keeps it fresh.
        /// </summary>
        public async Task SetMarket(string marketId)
        {
            await ExecuteSafe(async () =>
            {
                _marketId = marketId;
                _knockoutMinDistance = await GetOnlineKnockoutMinDistanceAsync(marketId).ConfigureAwait(false);
            });
            // Raised after ExecuteSafe returns, so listeners can read the new value through
            // GetMinDistanceFor.
            MinDistanceRefreshed?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The distance is refreshed once per cache validity period.
        /// </summary>
        protected override Task InitializeSafe()
        {
            // The validity span is converted to milliseconds, so a five-minute span gives an
            // interval of 300000.
            _refreshTimer = _timerWrapperFactory.Create(_timeSpanProvider.GetTimeSpanFor(TimeSpanType.KnockoutMinDistanceCacheValidity).TotalMilliseconds);
            _refreshTimer.Elapsed += RefreshTimerElapsed;
            StartTimer();
            return Task.CompletedTask;
        }

        protected override Task ClearSafe()
        {
            // The timer is stopped before it is disposed. Setting it to null makes StartTimer and
            // StopTimer do nothing until InitializeSafe runs again, so Continue has no effect
            // after a clear.
            StopTimer();
            _refreshTimer?.Dispose();
            _refreshTimer = null;
            _knockoutMinDistance = null;
            _marketId = null;
            return Task.CompletedTask;
        }

        protected override async Task RefreshSafe()
        {
            _knockoutMinDistance = await GetOnlineKnockoutMinDistanceAsync(_marketId).ConfigureAwait(false);
        }

        protected override Task<IMarketKnockoutMinDistance> GetSafe() => Task.FromResult(_knockoutMinDistance);

        /// <summary>
        /// Returns null when the id differs from the stored market or when no value has been loaded
        /// yet.
        /// </summary>
        public decimal? GetMinDistanceFor(int marketId) =>
            _marketId == marketId.ToString() ? _knockoutMinDistance?.KnockoutMinDistance : null;

        /// <summary>
        /// Drops only the value and keeps the market id, so the next timer tick or refresh fetches
        /// it again.
        /// </summary>
        public void Clear(int marketId)
        {
            if (_marketId == marketId.ToString())
            {
                _knockoutMinDistance = null;
            }
        }

        private Task<IMarketKnockoutMinDistance> GetCachedKnockoutMinDistanceAsync(string marketId) => Task.FromResult(_knockoutMinDistance);

        private Task<IMarketKnockoutMinDistance> GetOnlineKnockoutMinDistanceAsync(string marketId) =>
            _marketsDetailsRepository.GetKnockoutMinDistance(marketId, CancellationToken);

        public void Suspend()
        {
            IsSuspended = true;
            StopTimer();
        }

        public void Continue()
        {
            IsSuspended = false;
            StartTimer();
        }

        private void StopTimer()
        {
            // The timer is null before InitializeSafe and after ClearSafe.
            if (_refreshTimer == null) return;

            _refreshTimer.Stop();
        }

        private void StartTimer()
        {
            if (_refreshTimer == null) return;

            _refreshTimer.Start();
        }

        private async void RefreshTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping the timer during the fetch keeps a slow fetch from overlapping the next
            // tick, and the next interval counts from the restart below.
            StopTimer();

            if (!IsSuspended)
            {
                // A failed fetch is logged rather than thrown out of this async void handler. The
                // assignment is then skipped, so the previous value stays.
                await this.IgnoreTaskErrorsWithLog(async () =>
                {                    
                    _knockoutMinDistance = _marketsDetailsRepository == null
                                ? await GetCachedKnockoutMinDistanceAsync(_marketId).ConfigureAwait(false)
                                : await GetOnlineKnockoutMinDistanceAsync(_marketId).ConfigureAwait(false);
                });
            }

            StartTimer();

            // Raised on every tick, including ticks skipped by suspension and ticks whose fetch
            // failed.
            MinDistanceRefreshed?.Invoke(this, new EventArgs());
        }

        #endregion
    }
}
