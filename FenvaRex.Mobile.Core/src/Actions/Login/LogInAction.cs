/*
 * Runs a log-in in three steps. It starts version validation without awaiting it, authenticates
 * with the given parameters, and, only when authentication returns true, passes the same
 * parameters to the after-log-in action. Both child actions are called through ExecuteGuarded, and
 * the log-in ends as soon as authentication answers false. A log-in started from the UI login
 * source marks the UI disabled while it runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// Takes LogInActionParameters as input and returns no result. Callers reach it through
    /// ILogInAction.
    /// </summary>
    public class LogInAction : GuardedAction<LogInActionParameters>,
                               ILogInAction
    {
        private readonly IApplicationVersionValidatorService _applicationVersionValidatorService;
        /// <summary>
        /// Gates the success step. It answers false for a refused log-in, for a second factor that
        /// ends the log-in, and for an exception its own handler catches.
        /// </summary>
        private readonly IAuthenticateAction _authenticate;
        private readonly IDialogService _dialogService;
        private readonly IFullScreenActionsService _fullScreenActionsService;
        private readonly ILocalizationProvider _localizationProvider;
        /// <summary>
        /// Runs only after a true authentication and receives the same parameters object.
        /// </summary>
        private readonly IOnSuccessfulLogInAction _onSuccessfulLogIn;
        private readonly IPerformanceKPIService _performanceKpiService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LogInAction(IAuthenticateAction authenticate,
                           IOnSuccessfulLogInAction onSuccessfulLogIn,
                           IApplicationVersionValidatorService applicationVersionValidatorService,
                           IPerformanceKPIService performanceKpiService,
                           IDialogService dialogService,
                           ILocalizationProvider localizationProvider,
                           IFullScreenActionsService fullScreenActionsService)
        {
            // Every dependency is required. A null one fails construction with an
            // ArgumentNullException that names the parameter.
            _authenticate = authenticate ?? throw new ArgumentNullException(nameof(authenticate));
            _onSuccessfulLogIn = onSuccessfulLogIn ?? throw new ArgumentNullException(nameof(onSuccessfulLogIn));
            _applicationVersionValidatorService = applicationVersionValidatorService ?? throw new ArgumentNullException(nameof(applicationVersionValidatorService));
            _performanceKpiService = performanceKpiService ?? throw new ArgumentNullException(nameof(performanceKpiService));
            _dialogService = dialogService ?? throw new ArgumentNullException(nameof(dialogService));
            _localizationProvider = localizationProvider ?? throw new ArgumentNullException(nameof(localizationProvider));
            _fullScreenActionsService = fullScreenActionsService ?? throw new ArgumentNullException(nameof(fullScreenActionsService));
        }

        /// <summary>
        /// Version validation starts alongside the log-in; the steps after a successful log-in
        /// read its answer. A failed or cancelled authentication ends the log-in here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override async Task Execute(LogInActionParameters parameter, CancellationToken cancellationToken = default)
        {
            // Not awaited, so validation runs alongside authentication. It gets the same
            // cancellation token as the log-in.
            _applicationVersionValidatorService.StartVersionValidation(cancellationToken);

            // The parameters go to authentication unchanged. A false answer returns before the
            // success step, so nothing after a failed log-in runs.
            if (!await _authenticate.ExecuteGuarded(parameter, cancellationToken)) return;

            // Awaited, so Execute completes only after the after-log-in steps have finished.
            await _onSuccessfulLogIn.ExecuteGuarded(parameter, cancellationToken);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
            // Only the UI login source disables the UI. Other sources keep whatever the base set.
            if (actionSource != ActionSource.UILogin) return;
            UiDisabled = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnInvocationOriginAttached(InvocationOrigin invocationOrigin)
        {
            // Adds nothing to the base handling of the invocation origin.
            base.OnInvocationOriginAttached(invocationOrigin);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowErrorDialog()
        {
            // Shows the generic biometric log-in error with a single Ok button. The dialog task is
            // not awaited, so the method returns before the user answers.
            _dialogService.ShowDialog(DialogBuilder.Builder
                          .AddMessage(_localizationProvider["BiometricLoginErrorGeneric"])
                          .AddFirstButton(_localizationProvider["Ok"])
                          .Create());
        }
    }
}
