/*
 * Keeps a cached list of FX conversion rates, filled from the markets details repository and
 * renewed by a timer every 30 minutes. StartRefreshTimer creates a new cancellation source and
 * timer. Each tick calls RefreshRates with that source's token, and CancelRefreshTimer disposes
 * the timer and cancels the token. Rates is null until a refresh finishes. StartRefreshTimer does
 * not refresh at once, so the first tick comes after a full interval unless RefreshRates is called
 * directly.
 */
using System;
using FenvaRex.Domain.Adapter.Common;
using FenvaRex.Domain.Adapter.Common.Interfaces;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using NLog;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using SOLRIRO.Shared.Abstractions.Timers;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Domain.Adapter.Service
{
    [SingleInstanceIoCRegistration]
    public partial class FxCurrencyRatesRefresher : IFxCurrencyRatesRefresher
    {
        private const int DefaultRefreshMinutes = 30;

        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IMarketsDetailsRepository _marketsDetailsRepository;
        private readonly ITimerWrapperFactory _timerWrapperFactory;

        /// <summary>
        /// Each refresh replaces the whole list, so a reader holding the previous list keeps it
        /// unchanged.
        /// </summary>
        private IList<IFxConversionRate> _rates;
        private ITimerWrapper _refreshTimer;
        private CancellationTokenSource _cancellationTokenSource;

        public FxCurrencyRatesRefresher(IInterestingItemsRepository interestingItemsRepository, IMarketsDetailsRepository marketsDetailsRepository, ITimerWrapperFactory timerWrapperFactory)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _marketsDetailsRepository = marketsDetailsRepository;
            _timerWrapperFactory = timerWrapperFactory;
        }

        public IList<IFxConversionRate> Rates => _rates;

        public void CancelRefreshTimer()
        {
            _refreshTimer.Dispose();
            _cancellationTokenSource.Cancel();
        }

        public void StartRefreshTimer()
        {
            _cancellationTokenSource = new CancellationTokenSource();
            // 30 minutes gives the factory an interval of 1,800,000 milliseconds.
            _refreshTimer = _timerWrapperFactory.Create(TimeSpan.FromMinutes(DefaultRefreshMinutes).TotalMilliseconds);
            _refreshTimer.Elapsed += RefreshTimerElapsed;
            _refreshTimer.Start();
        }

        private async void RefreshTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // The token is read when the timer fires, so it belongs to the source made by the
            // latest StartRefreshTimer.
            await RefreshRates(_cancellationTokenSource.Token);
        }

        public async System.Threading.Tasks.Task RefreshRates(CancellationToken cancellationToken)
        {
            _rates = await _marketsDetailsRepository.GetFxConversionRates(cancellationToken);
        }
    }
}
