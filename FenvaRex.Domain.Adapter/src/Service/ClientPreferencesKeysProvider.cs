/*
 * Supplies the fixed set of fourteen client-preference key names taken from ClientPreferencesKeys.
 * Each call to GetKeys builds a new list, so a caller that changes its copy does not change what
 * later callers receive.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Constants;

namespace FenvaRex.Domain.Adapter.Service
{
    /// <summary>
    /// Derives preference keys from the current user held in the user repository.
    /// </summary>
    public class ClientPreferencesKeysProvider : IClientPreferencesKeysProvider
    {
        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private readonly IUserRepository _userRepository;

        /// <summary>
        /// NoInlining tells the JIT never to inline this constructor into its callers, so it keeps
        /// its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientPreferencesKeysProvider(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        /// <summary>
        /// The client preferences the app reads and writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetKeys() => new List<string>
        {
            ClientPreferencesKeys.EmailAlerts,
            ClientPreferencesKeys.PushAlerts,
            ClientPreferencesKeys.PushAlertsOrder,
            ClientPreferencesKeys.MarketQuantities,
            ClientPreferencesKeys.QuickTradingEnabled,
            ClientPreferencesKeys.TradeConfirmation,
            ClientPreferencesKeys.QuickCloseConfirmation,
            ClientPreferencesKeys.QuickTradingConfirmation,
            ClientPreferencesKeys.InboxCampaignsLedger,
            ClientPreferencesKeys.HedgePreference,
            ClientPreferencesKeys.SignalsTermsAndConditions,
            ClientPreferencesKeys.MobileChartLayout,
            ClientPreferencesKeys.OptimizedMobileChartsLayout,
            ClientPreferencesKeys.QuantitySetting
        };
    }
}
