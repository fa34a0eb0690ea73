using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Asks the user to confirm that a ticket keeps its hedging selected; closes with true when confirmed,
    /// false when declined.
    /// </summary>
    public class HedgeCoinfirmationDialogViewModel : ResultViewModelBase<bool>
    {
        private IMvxAsyncCommand _confirmCommand;
        private IMvxAsyncCommand _declineCommand;

        public IMvxAsyncCommand ConfirmCommand => _confirmCommand ??= new MvxAsyncCommand(() => ((IMvxNavigationService)NavigationService).Close(this, true));

        public IMvxAsyncCommand DeclineCommand => _declineCommand ??= new MvxAsyncCommand(() => ((IMvxNavigationService)NavigationService).Close(this, false));
    }
}
