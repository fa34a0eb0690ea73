using System;
using System.Buffers;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Interfaces;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    /// <summary>
    /// Signs the user in with the given login parameters and returns true on success; a
    /// second-factor check may run as part of it.
    /// </summary>
    public class AuthenticateAction : GuardedResultAction<LogInActionParameters, bool>,
                                      IAuthenticateAction
    {
        private readonly IUserRepository _userRepository;
        private readonly IPerformTwoFactorAuthenticationIfNeededAction _performTwoFactorAuthenticationIfNeeded;
        private readonly IAnalyticsService _analyticsService;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AuthenticateAction(IUserRepository userRepository,
                                  IPerformTwoFactorAuthenticationIfNeededAction performTwoFactorAuthenticationIfNeeded,
                                  IAnalyticsService analyticsService)
        {
            _userRepository = userRepository ?? throw new ArgumentNullException(nameof(userRepository));
            _performTwoFactorAuthenticationIfNeeded = performTwoFactorAuthenticationIfNeeded ?? throw new ArgumentNullException(nameof(performTwoFactorAuthenticationIfNeeded));
            _analyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
        }

        /// <summary>
        /// A session log-in takes the stored session; a password log-in goes to the server, and a
        /// second factor it asks for completes it. A cancelled second factor fails the log-in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override async Task<bool> Execute(LogInActionParameters parameter, CancellationToken cancellationToken = default)
        {
            var (username, password, source, sessionId) = parameter;

            if (source == LogInActionParametersSource.LoginWithSession)
            {
                // A user made from a session has set up none: its first read of the account information takes the session on and
                // establishes its client account (as the log-on does), from which its roles are then read.
                var sessionUser = _userRepository.SetCurrentUserFromSessionId(username, sessionId);
                _ = sessionUser.AccountInformation;
                sessionUser.RefreshRoles();
                return sessionUser.IsAuthenticated;
            }

            var authenticationDetails = await _userRepository.SetCurrentUser(username, password).Authenticate(cancellationToken);

            if (await _performTwoFactorAuthenticationIfNeeded.ExecuteGuarded(authenticationDetails, cancellationToken))
                return false;

            // A verified second factor made the user one of the session it opened.
            return authenticationDetails.IsLoggedIn || _userRepository.IsCurrentUserAuthenticatedFromSessionId;
        }

        /// <summary>
        /// On any exception the UI is re-enabled, cleanup runs, and the result is false, so callers
        /// see a failed login instead of an exception.
        /// </summary>
        protected override Func<Task<bool>> HandleException
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => async () =>
                   {
                       // Must be reset here, because OnActionSourceAttached disabled the UI for
                       // UI-started logins and nothing else in this path turns it back on.
                       UiDisabled = false;
                       CleanUp();
                       // Task.FromResult wraps the constant so the handler keeps the async
                       // delegate shape the base class expects.
                       return await Task.FromResult(false);
                   };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActionSourceAttached(ActionSource actionSource)
        {
            base.OnActionSourceAttached(actionSource);
            // Only logins started from the login screen lock the UI; other sources leave it
            // unchanged.
            if (actionSource != ActionSource.UILogin) return;
            UiDisabled = true;
        }

        /// <summary>
        /// The user the failed log-in set up (a link's refused session) is dropped, so no start takes it as signed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CleanUp()
        {
            _userRepository.ClearUser();
        }
    }
}
