/*
 * Command that opens the login screen through the generic navigate-to-view-model action.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Core.Commands.Login
{
    public class NavigateToLoginViewModelCommandBuilder : AsyncGuardedCommandBuilder, INavigateToLoginViewModelCommandBuilder
    {
        private INavigateToViewModelAction<LoginViewModel, LoginViewModelParameter> _navigateToViewModelAction;

        public NavigateToLoginViewModelCommandBuilder(INavigateToViewModelAction<LoginViewModel, LoginViewModelParameter> navigateToViewModelAction) 
            => _navigateToViewModelAction = navigateToViewModelAction;

        /// <summary>
        /// Passes LogOutMode.None and false as the login parameter, and passes the command's
        /// cancellation token through to the action.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) => 
            _navigateToViewModelAction.ExecuteGuarded(new LoginViewModelParameter(LogOutMode.None, false), cancellationToken);
    }
}
