/*
 * Checks the login input for one fixed username and keyword. On a match it opens the performance
 * diagnostic screen and returns true; any other input returns false with no navigation.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class TryNavigateToPerformanceDiagnosticAction : GuardedResultAction<LogInActionParameters, bool>, ITryNavigateToPerformanceDiagnosticAction
    {
        private const string RequiredUsername = "performance_diagnostic";
        private const string RequiredKeyword = "performance_diagnostic";

        private readonly IMvxAsyncCommand<INavigateToPerformanceDiagnosticViewModelParams> _navigateToPerformanceDiagnosticViewModel;

        public TryNavigateToPerformanceDiagnosticAction(INavigateToViewModelCommandBuilder<PerformanceDiagnosticViewModel, INavigateToPerformanceDiagnosticViewModelParams> navigateToPerformanceDiagnosticViewModel)
        {
            // The navigation command is built once when the action is created and reused for every
            // call.
            _navigateToPerformanceDiagnosticViewModel = navigateToPerformanceDiagnosticViewModel.BuildCommand();
        }

        protected override async Task<bool> Execute(LogInActionParameters parameter, CancellationToken cancellationToken)
        {
            // Only the username and password are compared, so the source is ignored. Session-based
            // parameters still fail here because their password is null.
            var (username, password) = parameter;

            if (username == RequiredUsername && password == RequiredKeyword)
            {
                var viewModelParams = new NavigationParams.NavigateToPerformanceDiagnosticViewModelParams(true);
                // Awaiting the command means true is returned only after the navigation call
                // completes.
                await _navigateToPerformanceDiagnosticViewModel.ExecuteAsync(viewModelParams);
                return true;
            }

            return false;
        }
    }
}
