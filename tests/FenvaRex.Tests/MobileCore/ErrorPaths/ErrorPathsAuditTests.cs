/*
 * Checks that a log-out still navigates to the initial log-in screen when the session clean-up it
 * calls throws. Both actions get an ExceptionGuard with an empty handler list, injected through
 * IInjector<IExceptionGuard>, so no exception handler can take the failure. Whether the log-out
 * still navigates therefore depends on the actions themselves. F fakes interfaces by member name.
 * Navigation is recorded by the names of the view model types it is asked to show.
 */
using FenvaRex.Mobile.Core.Actions.Logout;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Factories.ExceptionHandlers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.MobileCore.ErrorPaths;

/// <summary>Audit of the error paths: the exception guard, the handlers and the texts the error dialogs show.</summary>
public class ErrorPathsAuditTests
{
    /// <summary>
    /// The callback gets the member's name and its non-null answer is returned. A null answer
    /// becomes a completed Task for Task-returning members and null for anything else, so awaited
    /// fire-and-forget members finish at once. An exception thrown by the callback comes out of the
    /// faked call.
    /// </summary>
    private static T F<T>(Func<string, object> on = null) where T : class =>
        Fake<T>.Of((m, _) => on?.Invoke(m.Name) ?? (m.ReturnType == typeof(Task) ? Task.CompletedTask : null));

    /// <summary>
    /// The action must implement IInjector&lt;IExceptionGuard&gt;, or the cast throws
    /// InvalidCastException. The navigation-information fake answers every member with a Task
    /// holding a null string.
    /// </summary>
    private static TAction Guarded<TAction>(TAction action)
    {
        ((IInjector<IExceptionGuard>)action).Inject(new ExceptionGuard(new Lazy<IEnumerable<IExceptionHandler>>([]),
            new ExceptionHandlingActionFactory(), F<INavigationInformationService>(_ => Task.FromResult<string>(null))));
        return action;
    }

    /// <summary>The session clean-up is marked [IgnoreAnyException]: when it fails, the log-out still returns to the log-in screen.</summary>
    [Fact]
    public async Task LogOutReachesTheLogInScreenWhenTheSessionCleanUpFails()
    {
        // Each navigation call adds the name of its first generic type argument; a non-generic
        // call adds nothing.
        var navigated = new List<string>();
        // Every member of this log-out service fake throws, so any call the clean-up makes to it
        // fails.
        var onLogOut = Guarded(new OnLogOutAction(F<ILogoutService>(_ => throw new InvalidOperationException("streaming already closed")),
            F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IAnalyticsService>()));
        // The guarded clean-up action is passed into the log-out action, so its failure is raised
        // inside the outer action's run. The navigation fake reports success for every call.
        var logOut = Guarded(new LogOutAction(F<MvvmCross.Plugin.Messenger.IMvxMessenger>(), onLogOut,
            Fake<MvvmCross.Navigation.IMvxNavigationService>.Of((m, _) => { navigated.AddRange(m.GetGenericArguments().Take(1).Select(t => t.Name)); return Task.FromResult(true); }),
            F<IApplicationStateWatcher>(), F<FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces.IPerformanceKPIService>(),
            F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IDebugAnalyticsService>(), F<IFullScreenActionsService>(),
            new FenvaRex.Mobile.Core.Services.MapsRegistrationService(null), null, null));

        await logOut.ExecuteGuarded(LogOutMode.None);

        // Exactly one generic navigation was made, to InitialLoginViewModel, and no exception
        // escaped ExecuteGuarded.
        Assert.Equal(["InitialLoginViewModel"], navigated);
    }
}
