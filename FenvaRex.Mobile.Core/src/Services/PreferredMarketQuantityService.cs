using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Constants;
using SOLRIRO.Analytics.NLogConfigurations;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;

using SOLRIRO.FenvaRex.Common;
using NLog;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration(false)]
    public class PreferredMarketQuantityService : IPreferredMarketQuantityService
    {
        /// <summary>
        /// The number of parameters a request is expected to carry.
        /// </summary>
        private const int RequiredParameters = 2;

        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly SemaphoreSlim _semaphore;

        /// <summary>
        /// Maps a market id to its preferred quantity; stays null until loaded.
        /// </summary>
        private Dictionary<int, decimal> _marketQuantities;

        private bool _initialized;

        private CancellationTokenSource _cancellationTokenSource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreferredMarketQuantityService(IClientPreferencesRepository clientPreferencesRepository)
        {
            _clientPreferencesRepository = clientPreferencesRepository;

            // Max count 1 makes this a mutex, so only one caller loads or changes quantities at a
            // time.
            _semaphore = new SemaphoreSlim(initialCount: 1, maxCount: 1);
        }

        /// <summary>
        /// Starts loading the preferred quantities once per login; later calls do nothing until
        /// Clear.
        /// </summary>
        public void Init()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;
            _ = LoadAsync();
        }

        /// <summary>
        /// Stops a pending load and forgets the quantities, so the next Init loads them anew.
        /// </summary>
        public void Clear()
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = null;
            _marketQuantities = null;
            _initialized = false;
        }

        /// <summary>
        /// Reloads the quantities from the client preferences service (e.g. after the preferences
        /// were fetched again in the background).
        /// </summary>
        public void UpdateInvestingClientServicePreferred()
        {
            _initialized = true;
            _ = LoadAsync();
        }

        /// <summary>
        /// The stored preferred quantity for the market, or null when none was saved (or not yet
        /// loaded).
        /// </summary>
        public decimal? GetPreferredQuantity(int marketId)
        {
            var quantities = _marketQuantities;
            return quantities != null && quantities.TryGetValue(marketId, out var quantity) ? quantity : (decimal?)null;
        }

        private async Task LoadAsync()
        {
            _cancellationTokenSource?.Cancel();
            var cts = new CancellationTokenSource();
            _cancellationTokenSource = cts;

            await _semaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var preference = await _clientPreferencesRepository
                    .Get<Dictionary<int, decimal>>(ClientPreferencesKeys.MarketQuantities, cts.Token)
                    .ConfigureAwait(false);
                if (!cts.IsCancellationRequested)
                {
                    _marketQuantities = preference?.Value ?? new Dictionary<int, decimal>();
                }
            }
            catch (OperationCanceledException)
            {
                // Clear or a newer load took over.
            }
            catch (Exception e)
            {
                Logger.Error(e, "Loading the preferred market quantities failed");
            }
            finally
            {
                _semaphore.Release();
            }
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
