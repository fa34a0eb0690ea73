/*
 * Builds the account switcher's label and expand state from the linked-account list returned by
 * the prepare action. Both public methods fetch that list afresh. UpdateText only refreshes Text
 * from the account marked IsSelected, while UpdateAllProperties also decides whether the switcher
 * can expand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Utilities.Extensions;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Account;

namespace FenvaRex.Mobile.Core.PresentationObjects.Account
{
    public class AccountSwitcherPO : POBase, IAccountSwitcherPO
    {
        private readonly IUserRepository _userRepository;
        private readonly IPrepareLinkedAccountsAction _prepareLinkedAccountsAction;
        private readonly IInterestingRetrieveActions _interestingRetrieveActions;
        private string _text;
        private bool _expandEnabled;

        public AccountSwitcherPO(IUserRepository userRepository, IPrepareLinkedAccountsAction prepareLinkedAccountsAction, IInterestingRetrieveActions interestingRetrieveActions)
        {
            _userRepository = userRepository;
            _prepareLinkedAccountsAction = prepareLinkedAccountsAction;
            _interestingRetrieveActions = interestingRetrieveActions;
        }

        public string Text
        {
            get => _text;
            private set => this.SetProperty(ref _text, value);
        }

        public bool ExpandEnabled
        {
            get => _expandEnabled;
            private set => this.SetProperty(ref _expandEnabled, value);
        }

        public async Task UpdateText()
        {
            // Only the first account flagged IsSelected is used, and any later flagged ones are
            // ignored.
            var linkedAccountsPos = (await _prepareLinkedAccountsAction.ExecuteGuarded()).ToList();
            UpdateText(linkedAccountsPos.FirstOrDefault(account => account.IsSelected));
        }

        public async Task UpdateAllProperties()
        {
            // The list is materialised once, so the selected-account search and the expand check
            // see the same accounts.
            var linkedAccountsPos = (await _prepareLinkedAccountsAction.ExecuteGuarded()).ToList();
            var selectedAccount = linkedAccountsPos.FirstOrDefault(account => account.IsSelected);
            UpdateText(selectedAccount);
            UpdateExpandEnabled(linkedAccountsPos, selectedAccount);
        }

        private void UpdateText(ILinkedAccountPO selectedAccount)
        {
            // Name and codes are joined with no separator added here, so any spacing must come
            // from FormattedTradingAccountCodes. With no selected account the label is empty.
            Text = selectedAccount == null ? string.Empty : selectedAccount.TradingAccountName + selectedAccount.FormattedTradingAccountCodes;
        }

        /// <summary>
        /// For example, [A selected, B] gives true and [A selected] gives false. With no account
        /// selected, selectedAccount is null, so any non-empty list gives true, while an empty list
        /// gives false.
        /// </summary>
        private void UpdateExpandEnabled(
            IList<ILinkedAccountPO> linkedAccountsPos,
            ILinkedAccountPO selectedAccount)
        {
            // There is something to switch to only when another account than the selected one is linked.
            ExpandEnabled = linkedAccountsPos.Any(account => account != selectedAccount);
        }
    }
}
