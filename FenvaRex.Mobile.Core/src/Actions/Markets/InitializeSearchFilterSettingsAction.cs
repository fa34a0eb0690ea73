/*
 * Builds the search filter settings for the current user. Which filters are configured depends on
 * the account types of the trading accounts of the selected client account. Each filter's value is
 * then replaced by the user's saved preference, falling back to the builder's value. Execute sets
 * the result only on a filter-settings markets view model, and Run can also be called directly.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.PresentationObjects.BrowseMarkets;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Adapter.Inputs;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets
{
    public class InitializeSearchFilterSettingsAction : GuardedDataContextAction<IViewModelBase>, IInitializeSearchFilterSettingsAction
    {
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IUserRepository _userRepository;
        private readonly IFilterSettingsBuilder _filterSettingsBuilder;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializeSearchFilterSettingsAction(
            IUserRepository userRepository,
            IClientPreferencesRepository clientPreferencesRepository,
            IFilterSettingsBuilder filterSettingsBuilder)
        {
            _clientPreferencesRepository = clientPreferencesRepository;
            _userRepository = userRepository;
            _filterSettingsBuilder = filterSettingsBuilder;
        }

        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            // Any other kind of view model is left untouched, and the run still completes without
            // error.
            if (DataContext is IFilterSettingsMarketsViewModel viewModel)
                viewModel.Settings = Run();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The product kinds of the user's trading accounts decide which filters there are; a filter
        /// the user saved is used as saved.
        /// </summary>
        public IFilterSettings Run()
        {
            // Account types may repeat across accounts; Contains only asks whether at least one
            // account has each type.
            var accountTypes = _userRepository.GetUser().TradingAccountsForCurrentlySelectedClientAccount.Select(a => a.TradingAccountType).ToList();
            // BySpreads is configured true only with a spread betting account, and ByCFDS only
            // with a contract for difference account; a user with only CFD accounts gets BySpreads
            // false and ByCFDS true.
            var settings = _filterSettingsBuilder.Build(new FilterSettingsConfig
            {
                [SearchFilters.BySpreads] = accountTypes.Contains(AccountType.SpreadBetting),
                [SearchFilters.ByCFDS] = accountTypes.Contains(AccountType.ContractForDifference)
            });
            // The builder's value for each filter is the default given to the cached preference
            // lookup, so a filter with no saved preference keeps that value.
            foreach (var filter in settings.GetCurrentConfig())
                settings.SetSettingValue(filter.Key, _clientPreferencesRepository.GetPreferenceValueOrDefaultCached(FilterSettingsExtensions.PreferenceKey(filter.Key), filter.Value));
            return settings;
        }
    }
}
