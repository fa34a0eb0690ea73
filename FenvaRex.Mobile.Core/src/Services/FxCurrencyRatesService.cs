/*
 * Runs a background loop that periodically gets FX currency rates and publishes them through the
 * messenger, and stops it on request. ExecuteLoop and StopLoop share a cancellation token source
 * guarded by a one-slot semaphore. A non-null source means the loop is running, so a second start
 * does nothing. Each pass refreshes the rates only when the cache is empty and the user is signed
 * in, then publishes whatever the refresher holds. StopLoop cancels the loop and the refresher's
 * timer, then publishes once more with a forced refresh.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class FxCurrencyRatesService : IFxCurrencyRatesService
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IFxCurrencyRatesRefresher _fxCurrencyRatesRefresher;
        private readonly ITradingAccountsService _tradingAccountsService;
        private readonly IUserRepository _userRepository;
        private readonly IMvxMessenger _messenger;
        private readonly ITimeSpanProvider _timeSpanProvider;
        private readonly ITaskFactory _taskFactory;

        /// <summary>
        /// An initial and maximum count of 1 makes this a mutex that can be awaited.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);
        private CancellationTokenSource _cancellationTokenSource;

        public FxCurrencyRatesService(IInterestingItemsRepository interestingItemsRepository,
            IFxCurrencyRatesRefresher fxCurrencyRatesRefresher,
            ITradingAccountsService tradingAccountsService,
            IUserRepository userRepository,
            IMvxMessenger messenger,
            ITimeSpanProvider timeSpanProvider,
            ITaskFactory taskFactory)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _fxCurrencyRatesRefresher = fxCurrencyRatesRefresher;
            _tradingAccountsService = tradingAccountsService;
            _userRepository = userRepository;
            _messenger = messenger;
            _timeSpanProvider = timeSpanProvider;
            _taskFactory = taskFactory;
        }

        public async Task ExecuteLoop()
        {
            CancellationToken cancellationToken;
            
            await _semaphore.WaitAsync();
            try
            {
                // The loop is running atm
                if (_cancellationTokenSource != null)
                {
                    return;
                }

                _cancellationTokenSource = new CancellationTokenSource();
                // The token is copied so the loop can keep reading it after StopLoop disposes and
                // clears the source.
                cancellationToken = _cancellationTokenSource.Token;
                _fxCurrencyRatesRefresher.StartRefreshTimer();
            }
            finally
            {
                _semaphore.Release();
            }
            
            // The task is discarded. Cancellation during Task.Delay throws TaskCanceledException
            // outside the try block, which ends the task rather than being caught.
            _ = _taskFactory.CreateAndRun(async () =>
            {
                while (!cancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        await CalculateFxCurrencyRates();
                    }
                    catch (Exception)
                    {
                        // A failed refresh is retried after the delay.
                    }
                    // The delay length is read from the time-span provider on each pass.
                    await Task.Delay(_timeSpanProvider.GetTimeSpanFor(TimeSpanType.CurrencyRatesLoadDelay), cancellationToken);
                }
            }, cancellationToken);
        }

        public async Task StopLoop()
        {
            await _semaphore.WaitAsync();
            try
            {
                // Cancel comes before Dispose; the loop sees the cancellation at its next check or
                // delay.
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource?.Dispose();
                _cancellationTokenSource = null;
                _fxCurrencyRatesRefresher.CancelRefreshTimer();
            }
            catch (Exception e)
            {
                // Ignore
            }
            finally
            {
                _semaphore.Release();
            }
            
            // Runs after the semaphore is released. With useCache false it refreshes the rates (if
            // the user is signed in) and publishes them; exceptions other than network and
            // cancellation reach the caller.
            await CalculateFxCurrencyRates(false);
        }

        /// <summary>
        /// Position PnL rates are requested only when the user is signed in. (The streaming-only
        /// condition read a working account with a price subscription mode, which the domain's
        /// user repository does not have.)
        /// </summary>
        private bool IsPositionPnLCalculationRequired => _userRepository.IsCurrentUserAuthenticated;

        private async Task CalculateFxCurrencyRates(bool useCache = true)
        {
            try
            {
                // Example: with useCache true and cached rates present, no request is made and the
                // cached rates are published again. With the user signed out, nothing is requested
                // and Rates, possibly null, is still published.
                if ((!useCache || _fxCurrencyRatesRefresher.Rates == null) && IsPositionPnLCalculationRequired)
                    await _fxCurrencyRatesRefresher.RefreshRates(CancellationToken.None).ConfigureAwait(false);
                var rates = _fxCurrencyRatesRefresher.Rates;
            
                _messenger.Publish(new FxCurrencyRatesCalculatedMessage(this, rates));
            }
            catch (Exception exception) when (exception is NetworkConnectionException || exception is TaskCanceledException)
            {
                
            }
        }
    }
}
