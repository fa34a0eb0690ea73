/*
 * Lists the user's linked accounts and hands the chosen one back as the screen's result when it
 * closes. Initialize loads the accounts through the prepare action, looks up the promotions URL,
 * and then sets two button-visibility flags from the account count. Selecting an account stores it
 * and runs the close command, which passes the stored account to the navigation service. The
 * add-account command reads the URL when it runs, not when it is built, so it depends on
 * Initialize having filled it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.ValueEnums;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces;
using MvvmCross.Commands;
using Xamarin.Essentials;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    public partial class LinkedAccountsViewModel : ResultViewModelBase<ILinkedAccountPO>, ILinkedAccountsViewModel
    {
        private readonly IPrepareLinkedAccountsAction _prepareLinkedAccountsAction;
        private readonly IInterestingRetrieveActions _interestingRetrieveActions;
        private readonly IUser _user;
        private IReadOnlyCollection<ILinkedAccountPO> _linkedAccounts;
        private IMvxAsyncCommand _addLiveAccountCommand;
        private readonly IMvxAsyncCommand _closeLinkedAccountsCommand;
        private bool _showAddAccountButtonForMoreAccounts;
        private bool _showAddAccountButtonForOneAccount;
        /// <summary>
        /// Holds the screen's result and stays null until an account is selected, so closing
        /// without a selection returns null.
        /// </summary>
        private ILinkedAccountPO _selectedLinkedAccount;
        private string _url;

        public LinkedAccountsViewModel(IPrepareLinkedAccountsAction prepareLinkedAccountsAction, IInterestingRetrieveActions interestingRetrieveActions, IUserRepository userRepository)
        {
            _prepareLinkedAccountsAction = prepareLinkedAccountsAction;
            _interestingRetrieveActions = interestingRetrieveActions;
            // The lambda reads _selectedLinkedAccount at run time, so it returns whatever was
            // selected last.
            _closeLinkedAccountsCommand = new MvxAsyncCommand(async () =>
            {
                await NavigationService.Close(this, _selectedLinkedAccount);
            });
            // Adding an account opens the promotions page in the app's browser.
            _addLiveAccountCommand = new MvxAsyncCommand(() => NavigationService.Navigate<WebBrowserViewModel, NavigationParams.Interfaces.IWebBrowserPrepareParams>(
                NavigationParams.WebBrowserPrepareParams.Create(LocalizationProvider["AddAccount"], _url)));
            _user = userRepository.GetUser();
        }

        /// <summary>
        /// Fills the list with the user's linked accounts.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            // ToList copies the accounts into a list, so the count checks below read one fixed
            // snapshot.
            LinkedAccounts = (await _prepareLinkedAccountsAction.ExecuteGuarded()).ToList();
            PrepareUrl();
            // The large add-account button for a single account, the small one under several.
            ShowAddAccountButtonForOneAccount = LinkedAccounts.Count == 1;
            // With zero accounts both flags stay false and no add button shows. With one account
            // only the single-account flag is true, and with three only the several-accounts flag
            // is true.
            ShowAddAccountButtonForMoreAccounts = LinkedAccounts.Count > 1;
        }

        public IReadOnlyCollection<ILinkedAccountPO> LinkedAccounts
        {
            get => _linkedAccounts;
            // SetProperty raises change notification, so the bound list refreshes when Initialize
            // assigns it.
            private set => SetProperty(ref _linkedAccounts, value);
        }
        public IMvxAsyncCommand CloseLinkedAccountsCommand => _closeLinkedAccountsCommand;
        public IMvxAsyncCommand AddLiveAccountCommand => _addLiveAccountCommand;
        public bool ShowAddAccountButtonForMoreAccounts
        {
            get => _showAddAccountButtonForMoreAccounts;
            private set => SetProperty(ref _showAddAccountButtonForMoreAccounts, value);
        }
        public bool ShowAddAccountButtonForOneAccount
        {
            get => _showAddAccountButtonForOneAccount;
            private set => SetProperty(ref _showAddAccountButtonForOneAccount, value);
        }
        /// <summary>
        /// Setting it acts as a command: selecting an account both
        /// records it and closes the screen.
        /// </summary>
        public ILinkedAccountPO SelectedLinkedAccount { get => _selectedLinkedAccount; set => SetSelectedAccountAndClose(value); }

        private void SetSelectedAccountAndClose(ILinkedAccountPO linkedAccount)
        {
            // The field must be set before the close command runs, because that command reads it
            // as the result. Execute starts the async close without awaiting it, so the setter
            // returns before the screen closes.
            _selectedLinkedAccount = linkedAccount;
            _closeLinkedAccountsCommand.Execute();
        }

        /// <summary>
        /// Until this runs, _url is null, so the add-account command would open the browser with a
        /// null address.
        /// </summary>
        private void PrepareUrl()
        {
            _url = _interestingRetrieveActions.UrlFor(new UrlType(UrlType.Id.Promotions));
        }
    }
}
