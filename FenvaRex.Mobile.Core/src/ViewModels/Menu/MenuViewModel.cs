/*
 * Builds the menu tab from sections produced by a prepare action. It keeps the inbox menu item
 * current and rebuilds the whole menu when the account is switched. The constructor starts
 * building the menu and refreshing the account switcher without awaiting either. While attached,
 * unread-inbox messages and changes to the inbox-campaigns preference refresh the inbox item, and
 * contract changes are handled by a dedicated observer. Switching accounts clears Items before the
 * prepare action runs again, so the new sections replace the old ones rather than being appended.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.InboxCampaign.Interfaces;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Logout.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Messenger.Observers.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Libs.Miscellaneous.Extensions;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Shared.Abstractions.Actions.Account;
using SOLRIRO.Shared.Abstractions.Extensions;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Account;

namespace FenvaRex.Mobile.Core.ViewModels.Menu
{
    [TabBarTitle("MenuTitle")]
    public partial class MenuViewModel : CachedViewModel, IMenuViewModel
    {
        #region Commands

        public IMvxAsyncCommand OpenAccountListCommand { get; }

        public IAccountSwitcherPO AccountSwitcherPO { get; }

        public IMvxAsyncCommand LogOutCommand { get; }

        #endregion

        #region PropertiesGetters

        public ICiObservableCollection<IMenuSectionPO> Items { get; }

        #endregion

        #region Fields

        private readonly IPrepareMenuItemsAction _prepareMenuItemsAction;
        private readonly IRefreshInboxMenuItemAction _refreshInboxMenuItemAction;
        private readonly IClientPreferencesRepository _clientPreferencesRepository;
        private readonly IActiveViewModelsService _activeViewModelsService;
        private MvxSubscriptionToken _unreadInboxCampaignsToken;

        /// <summary>
        /// Only preference changes under this key are relevant to the inbox item.
        /// </summary>
        private const string CLIENT_PREFERENCE_NAME_CAMPAIGN_INBOX = ClientPreferencesKeys.InboxCampaignsLedger;

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MenuViewModel(IPrepareMenuItemsAction prepareMenuItemsAction,
            ILogOutCommandBuilder logOutCommandBuilder,
            IRefreshInboxMenuItemAction refreshInboxMenuItemAction,
            IClientPreferencesRepository clientPreferencesRepository,
            IAccountSwitcherPO accountSwitcherPO,
            IHandleSwitchAccountAction handleSwitchAccountAction,
            IActiveViewModelsService activeViewModelsService)
        {
            // Opening the account list only shows the switch-account dialog; the actual switch is
            // left to the handle-switch-account action, and the menu then follows the account.
            OpenAccountListCommand = new MvxAsyncCommand(async () =>
            {
                await handleSwitchAccountAction.ShowSwitchAccountDialog();
                await OnAccountSwitched(null);
            });

            AccountSwitcherPO = accountSwitcherPO;
            // Started without awaiting, so the switcher's properties may still be loading when the
            // menu first shows.
            accountSwitcherPO.UpdateAllProperties().FireAndForget();

            LogOutCommand = logOutCommandBuilder.BuildCommand();

            _prepareMenuItemsAction = prepareMenuItemsAction;
            _refreshInboxMenuItemAction = refreshInboxMenuItemAction;

            Items = new CiObservableCollection<IMenuSectionPO>();
            _activeViewModelsService = activeViewModelsService;
            _clientPreferencesRepository = clientPreferencesRepository;

            // Fire-and-forget: the constructor returns before any sections are added, and Items
            // fills asynchronously.
            PrepareMenuSectionsAndItems().FireAndForget();
        }

        #endregion

        #region Override Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnAttachEvents()
        {
            base.OnAttachEvents();

            // The token is kept so OnDetachEvents can dispose it; the message content is ignored
            // and only triggers a refresh.
            _unreadInboxCampaignsToken = Messenger.Subscribe<UnreadInboxCampaignsMessage>(_ => RefreshInboxMenuItem());
            _clientPreferencesRepository.ClientPreferenceChanged +=
                ClientPreferencesRepositoryOnClientPreferenceChanged;
            // The menu is built again when the user's contract changes.
            this.SubscribeAllMessenger(this, new IMessageObserver[] { new ContractChangedMessageMenuObserver(this) });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnDetachEvents()
        {
            base.OnDetachEvents();
            // The null-conditional covers a detach that happens without a prior attach, when no
            // token has been stored yet.
            _unreadInboxCampaignsToken?.Dispose();

            if (_clientPreferencesRepository != null)
            {
                _clientPreferencesRepository.ClientPreferenceChanged -=
                    ClientPreferencesRepositoryOnClientPreferenceChanged;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewResume()
        {
            base.ViewResume();

            // Resume events for a menu that the active-view-models service does not report as
            // active are ignored, so hidden cached instances do not refresh the inbox.
            if (!_activeViewModelsService.IsActive(this))
                return;

            RefreshInboxMenuItem();
        }

        #endregion

        #region Event Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClientPreferencesRepositoryOnClientPreferenceChanged(object sender,
            ClientPreferenceChangedEventArgs e)
        {
            // Both conditions must hold: the key must match the inbox ledger key and the new value
            // must parse as a boolean; the parsed value itself is discarded.
            if (e.Key == CLIENT_PREFERENCE_NAME_CAMPAIGN_INBOX && e.PreferenceValue.TryParseBool(out var _))
                RefreshInboxMenuItem();
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshInboxMenuItem()
        {
            // ToArray passes a snapshot of the current sections, so a later Items.Clear during an
            // account switch does not alter the array the action is working on.
            _refreshInboxMenuItemAction.ExecuteGuarded(Items.ToArray()).FireAndForget();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Task PrepareMenuSectionsAndItems()
        {
            // The execution context is optional; when present, this view model is attached under
            // the data-context key before the action executes.
            _prepareMenuItemsAction.ExecutionContext?.Attach(ExecutionContextKeys.DataContext, this);
            return _prepareMenuItemsAction.ExecuteGuarded();
        }

        /// <summary>
        /// The menu is built again for the account switched to.
        /// </summary>
        public Task OnAccountSwitched(IUser user)
        {
            // Cleared first so sections from the previous account do not remain next to the
            // rebuilt ones; the user argument is not read.
            Items.Clear();
            AccountSwitcherPO.UpdateAllProperties().FireAndForget();
            return PrepareMenuSectionsAndItems();
        }

        #endregion
    }
}
