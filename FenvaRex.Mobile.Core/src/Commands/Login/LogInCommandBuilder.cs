/*
 * Runs the login for the login page with the username and password read from the bound view model.
 * One set of credential parameters goes in turn to a developer-options check, then to a
 * performance-diagnostic check, and last to the real login action. Each step runs through
 * ExecuteGuarded and is awaited before the next, so a later step never starts before the earlier
 * one has finished and reported.
 */
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Login.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ViewModels.LogIn.Interfaces;
using SOLRIRO.Analytics;

namespace FenvaRex.Mobile.Core.Commands.Login
{
    public class LogInCommandBuilder : AsyncGuardedDataContextCommandBuilder<ILoginViewModel>, ILogInCommandBuilder
    {
        private readonly ILogInAction _logInAction;
        private readonly ITryEnableDevOptionsAction _tryEnableDevOptionsAction;
        private readonly ITryNavigateToPerformanceDiagnosticAction _tryNavigateToPerformanceDiagnosticAction;

        public LogInCommandBuilder
        (
            ILogInAction logInAction,
            ITryEnableDevOptionsAction tryEnableDevOptionsAction,
            ITryNavigateToPerformanceDiagnosticAction tryNavigateToPerformanceDiagnosticAction
        )
        {
            _logInAction = logInAction;
            _tryEnableDevOptionsAction = tryEnableDevOptionsAction;
            _tryNavigateToPerformanceDiagnosticAction = tryNavigateToPerformanceDiagnosticAction;
        }

        /// <summary>
        /// Marks login as a long operation for the base class's notification handling.
        /// </summary>
        protected override bool ShouldNotifyAboutLongOperation { get; } = true;

        /// <summary>
        /// This override and the next only forward to the base class, so attaching an action source
        /// or invocation origin behaves exactly as in the base.
        /// </summary>
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
        }

        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            base.OnInvocationOriginAttached(invocationOrigin);
        }

        /// <summary>
        /// The typed credentials first go to the developer-option and diagnostic checks; only
        /// when neither takes them is the user logged in.
        /// </summary>
        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            // The values are read once here and the same parameters object is shared by all three
            // actions, so each one sees the same username and password.
            var parameters = LogInActionParameters.User(DataContext.Username, DataContext.Password);
            // A true result means the credentials were taken as the developer-options trigger, and
            // the command stops there.
            if (await _tryEnableDevOptionsAction.ExecuteGuarded(parameters, cancellationToken))
            {
                OnDevOptionsEnabled();
                return;
            }

            // Likewise, true means the diagnostic check handled the credentials, so no login is
            // attempted.
            if (await _tryNavigateToPerformanceDiagnosticAction.ExecuteGuarded(parameters, cancellationToken))
            {
                return;
            }

            await _logInAction.ExecuteGuarded(parameters, cancellationToken);
        }

        /// <summary>
        /// Empty hook, called only after developer options have been enabled.
        /// </summary>
        private void OnDevOptionsEnabled()
        {
        }
    }
}
