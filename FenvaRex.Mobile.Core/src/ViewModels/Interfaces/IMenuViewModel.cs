/*
 * Contract for the menu screen. It exposes a collection of sections, an account switcher with a
 * command that opens the account list, and an asynchronous log-out command, and it also handles
 * account switches.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.Interfaces;
using SOLRIRO.Shared.Abstractions.PresentationObjects.Account;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IMenuViewModel : IViewModelBase, ISwitchAccountHandler
    {
        ICiObservableCollection<IMenuSectionPO> Items { get; }

        IMvxAsyncCommand LogOutCommand { get; }

        IAccountSwitcherPO AccountSwitcherPO { get; }

        IMvxAsyncCommand OpenAccountListCommand { get; }
    }
}
