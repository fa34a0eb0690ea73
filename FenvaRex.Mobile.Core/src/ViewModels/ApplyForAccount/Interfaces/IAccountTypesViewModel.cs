/*
 * Declares a view model prepared with open-account-type parameters. It exposes selectable account
 * types, the chosen type, a command that starts the application and whether the account is live.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;

using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.ApplyForAccount.Interfaces
{
    public interface IAccountTypesViewModel : IViewModelBase<IOpenAccountTypePrepareParam>
    {
        ICiObservableCollection<IAccountTypeSelectorPO> AccountTypes { get; }

        IAccountTypeSelectorPO SelectedAccountType { get; set; }

        IMvxCommand StartApplicationCommand { get; }

        bool IsLiveAccount { get; }
    }
}
