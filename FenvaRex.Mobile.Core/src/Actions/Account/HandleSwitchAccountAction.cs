/*
 * Moves the app from the current client account to another linked account that the user picks.
 * ShowSwitchAccountDialog goes in through the guarded base path, and Execute awaits the linked
 * accounts screen. For a new pick, Execute sets the credentials, reconnects streaming and resets
 * subscriptions, and saves the preferred trading account. It then clears caches, refreshes
 * preferences and reloads the pools and services, and finally runs the regulatory and restriction
 * checks. Each step is awaited before the next one starts, so later steps see the new account's
 * state, and the pool reload succeeds or fails for all handlers together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Pools.Transactions.Enums;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Watchlists.Application.Services;
using SOLRIRO.Shared.Abstractions.Actions.Account;

namespace FenvaRex.Mobile.Core.Actions.Account
{
    /// <summary>
    /// Relies on the other guarded actions for credentials, preferences, regulatory messages and
    /// restrictions, and calls their ExecuteGuarded rather than running that logic itself.
    /// </summary>
    public class HandleSwitchAccountAction : GuardedAction, IHandleSwitchAccountAction
    {
        private readonly Services.Navigation.Interfaces.IExtendedMvxNavigationService _mvxNavigationService;
        private readonly FenvaRex.Domain.Repositories.Interfaces.IUserRepository _userRepository;
        private readonly Services.LocalyticsServices.Interfaces.ILocalyticsWrapper _localyticsWrapper;
        private readonly ILocalyticsInboxService _localyticsInboxService;
        /// <summary>
        /// During a switch these refresh handlers act as one group: each one starts a transaction,
        /// and then either all of them commit or all of them roll back.
        /// </summary>
        private readonly IList<IRefreshTransactionHandler> _pools;
        private readonly SOLRIRO.FenvaRex.Services.Dralelia.Interfaces.IStreamingClient _streamingClient;
        private readonly Func<FenvaRex.Mobile.Core.Mementos.Interfaces.ICredentialsMemento> _credentialsMementoFactory;
        private readonly IQuoteRepository _quoteRepository;
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly FenvaRex.Mobile.Core.Services.Interfaces.INIGOService _nigoService;
        private readonly ISetNewCredentialsAction _setNewCredentialsAction;
        private readonly FenvaRex.Mobile.Core.Services.Interfaces.IAppDataBackgroundInitializer _appDataBackgroundInitializer;
        private readonly FenvaRex.Mobile.Core.Actions.Settings.Interfaces.IHandleRegulatoryMessagesAction _handleRegulatoryMessagesAction;
        /// <summary>
        /// Supplies the G2 streaming client, which Execute initializes after the new credentials
        /// are set.
        /// </summary>
        private readonly IStreamingClientsHolder _streamingClientsHolder;
        private readonly IDebugAnalyticsService _debugAnalyticsService;
        private readonly IRefreshClientPreferencesAction _refreshClientPreferencesAction;
        private readonly SOLRIRO.Watchlists.Application.Services.IWatchlistsService _watchlistsService;
        private readonly IClearCachesService _clearCachesService;
        private readonly IHandleAccountRestrictionsAction _handleAccountRestrictionsAction;
        private readonly FenvaRex.Domain.Repositories.Interfaces.IPreferencesRepository _preferencesRepository;
        /// <summary>
        /// Builds the string preference saved under PreferredTradingAccountKey, which holds the
        /// picked trading account id as text.
        /// </summary>
        private readonly FenvaRex.Domain.Factories.Interfaces.IPreferenceFactory<string> _preferenceFactory;

        private FenvaRex.Mobile.Core.Mementos.Interfaces.ICredentialsMemento _credentialsMemento;
        /// <summary>
        /// Client account id of the last account switched to. Execute sets it after the credentials
        /// and streaming steps and before the caches are cleared.
        /// </summary>
        private int _currentClientAccountId;

        /// <summary>
        /// Stores each dependency as given. Nothing is checked for null and nothing is called, so
        /// building the action has no effect on the current account.
        /// </summary>
        public HandleSwitchAccountAction(
            FenvaRex.Mobile.Core.Services.Navigation.Interfaces.IExtendedMvxNavigationService mvxNavigationService,
            FenvaRex.Domain.Repositories.Interfaces.IUserRepository userRepository,
            FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces.ILocalyticsWrapper localyticsWrapper,
            FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces.ILocalyticsInboxService localyticsInboxService,
            IList<IRefreshTransactionHandler> pools,
            SOLRIRO.FenvaRex.Services.Dralelia.Interfaces.IStreamingClient streamingClient,
            Func<FenvaRex.Mobile.Core.Mementos.Interfaces.ICredentialsMemento> credentialsMementoFactory,
            IQuoteRepository quoteRepository,
            IInterestingItemsRepository interestingItemsRepository,
            FenvaRex.Mobile.Core.Services.Interfaces.INIGOService nigoService,
            ISetNewCredentialsAction setNewCredentialsAction,
            FenvaRex.Mobile.Core.Services.Interfaces.IAppDataBackgroundInitializer appDataBackgroundInitializer,
            FenvaRex.Mobile.Core.Actions.Settings.Interfaces.IHandleRegulatoryMessagesAction handleRegulatoryMessagesAction,
            IStreamingClientsHolder streamingClientsHolder,
            IDebugAnalyticsService debugAnalyticsService,
            IRefreshClientPreferencesAction refreshClientPreferencesAction,
            IWatchlistsService watchlistsService,
            FenvaRex.Domain.Repositories.Interfaces.IPreferencesRepository preferencesRepository,
            FenvaRex.Domain.Factories.Interfaces.IPreferenceFactory<string> preferenceFactory,
            IClearCachesService clearCachesService, 
            IHandleAccountRestrictionsAction handleAccountRestrictionsAction)
        {
            _mvxNavigationService = mvxNavigationService;
            _userRepository = userRepository;
            _localyticsWrapper = localyticsWrapper;
            _localyticsInboxService = localyticsInboxService;
            _pools = pools;
            _streamingClient = streamingClient;
            _credentialsMementoFactory = credentialsMementoFactory;
            _quoteRepository = quoteRepository;
            _interestingItemsRepository = interestingItemsRepository;
            _nigoService = nigoService;
            _setNewCredentialsAction = setNewCredentialsAction;
            _appDataBackgroundInitializer = appDataBackgroundInitializer;
            _handleRegulatoryMessagesAction = handleRegulatoryMessagesAction;
            _streamingClientsHolder = streamingClientsHolder;
            _preferenceFactory = preferenceFactory;
            _debugAnalyticsService = debugAnalyticsService;
            _refreshClientPreferencesAction = refreshClientPreferencesAction;
            _watchlistsService = watchlistsService;
            _preferencesRepository = preferencesRepository;
            _clearCachesService = clearCachesService;
            _handleAccountRestrictionsAction = handleAccountRestrictionsAction;
        }

        protected override bool ShouldNotifyAboutLongOperation => true;

        /// <summary>
        /// The switch-account dialog is the linked accounts screen; the account picked there is
        /// switched to.
        /// </summary>
        public Task ShowSwitchAccountDialog() => ExecuteGuarded();

        /// <summary>
        /// Switches to the linked account picked (none, or the current one, changes nothing): the
        /// caches are cleared, the client's preferences read again and the services reloaded for
        /// the new account, and the regulatory messages due and the account's restrictions are shown.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var picked = await _mvxNavigationService.Navigate<LinkedAccountsViewModel, ILinkedAccountPO>(cancellationToken: cancellationToken);
            if (picked == null || picked.IsSelected)
                return;

            // Runs first and is awaited, because the streaming, preference and reload steps below
            // expect the picked account's credentials to be in place already.
            await _setNewCredentialsAction.ExecuteGuarded(picked, cancellationToken);
            // The new credentials disposed the streaming clients; the new account's one connects, as at the log-in.
            _streamingClientsHolder.GetStreamingClient(StreamingClientType.G2).Initialize();
            // The first account's tables are dropped: their subscribers subscribe again, for the new client account.
            await _streamingClient.RemoveAllSubscriptions();
            // Kept as the account the next log-in switches to.
            await _preferencesRepository.Save(_preferenceFactory.Create(FenvaRex.Domain.Repositories.Interfaces.IPreferencesRepository.PreferredTradingAccountKey, picked.TradingAccountId.ToString()));

            _currentClientAccountId = picked.ClientAccountId;
            // Cleared before the preference refresh and the pool reload, so the data they load
            // afterwards is not mixed with entries cached for the previous account.
            _clearCachesService.Clear();
            await _refreshClientPreferencesAction.ExecuteGuarded(cancellationToken);
            // The pools load the new account's items; all commit them, or all roll back when one could not start.
            var started = await Task.WhenAll(_pools.Select(pool => pool.StartRefreshTransaction()));
            // The all-success test is repeated for each pool but gives one answer for the whole
            // group. For example, three pools returning Success, Success and any other result give
            // false, so all three roll back, including the two that started fine. With no pools,
            // nothing is awaited.
            await Task.WhenAll(_pools.Select(pool => started.All(result => result == RefreshTransactionResult.Success) ? pool.CommitRefreshTransaction() : pool.RollbackRefreshTransaction()));
            // Runs only after every pool transaction has finished, whether it committed or rolled
            // back.
            await _appDataBackgroundInitializer.ReloadServicesOnLinkedAccountSwitch();
            // Passes the AccountSwitch trigger to the regulatory action, so the messages it
            // handles are chosen for an account switch.
            await _handleRegulatoryMessagesAction.ExecuteGuarded(RegulatoryMessageTrigger.AccountSwitch, cancellationToken);
            // Last step. The restrictions action reads the user from the repository when it runs,
            // so its notice reflects the account now in use.
            await _handleAccountRestrictionsAction.ExecuteGuarded(cancellationToken);
        }

        private void ShowSnackbar(string key, string message)
        {
            _mvxNavigationService
                .ShowSnack(message)
                .TrackWith(key);
        }
    }
}
