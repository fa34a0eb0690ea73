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
    }
}
