/*
 * Declares a view model that lists linked accounts, holds a selected one and offers a close
 * command. As an MvvmCross result view model, it returns an ILinkedAccountPO.
 */
using System.Collections.Generic;

using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings.Interfaces
{
    public interface ILinkedAccountsViewModel : IViewModelBase, MvvmCross.ViewModels.IMvxViewModelResult<ILinkedAccountPO>
    {
        IReadOnlyCollection<ILinkedAccountPO> LinkedAccounts { get; }

        ILinkedAccountPO SelectedLinkedAccount { get; set; }

        IMvxAsyncCommand CloseLinkedAccountsCommand { get; }
    }
}
