using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount
{
    /// <summary>
    /// Builder that holds the same navigation action type as the demo builder, so both target
    /// AccountTypesViewModel.
    /// </summary>
    public class NavigateToLiveAccountTypesViewModelCommandBuilder :
        AsyncGuardedCommandBuilder, INavigateToLiveAccountTypesViewModelCommandBuilder
    {
        private readonly INavigateToViewModelAction<AccountTypesViewModel, IOpenAccountTypePrepareParam> _navigateToViewModelAction;

        public NavigateToLiveAccountTypesViewModelCommandBuilder(INavigateToViewModelAction<AccountTypesViewModel, IOpenAccountTypePrepareParam> navigateToViewModelAction)
        {
            _navigateToViewModelAction = navigateToViewModelAction;
        }

        /// <summary>
        /// Set to false, so the base class does not signal a long operation for this command.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation => false;
    }
}
