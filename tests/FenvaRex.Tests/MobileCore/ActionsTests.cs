using System.Reflection;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.MobileCore;

/// <summary>The app's actions run through the real exception guard; the services they are given are fakes.</summary>
public class ActionsTests
{
    /// <summary>A fake answering the named methods; any other call gets a completed task or a default.</summary>
    private static T F<T>(params (string Name, Func<object[], object> Answer)[] answers) => Fake<T>.Of((m, a) =>
        answers.FirstOrDefault(x => x.Name == m.Name).Answer?.Invoke(a) ?? Completed(m.ReturnType));

    private static object Completed(Type type) =>
        type == typeof(Task) ? Task.CompletedTask
        : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>)
            ? typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(type.GenericTypeArguments[0])
                .Invoke(null, [type.GenericTypeArguments[0].IsValueType ? Activator.CreateInstance(type.GenericTypeArguments[0]) : null])
            : null;

    private static TAction Guarded<TAction>(TAction action, params IExceptionHandler[] handlers)
    {
        ((IInjector<IExceptionGuard>)action).Inject(new ExceptionGuard(new Lazy<IEnumerable<IExceptionHandler>>(handlers),
            F<IExceptionHandlingActionFactory>(("Create", _ => F<IExceptionHandlingAction>())), F<INavigationInformationService>()));
        return action;
    }

    private static IUserRepository Users(Func<IAuthenticationDetails> authenticate) =>
        F<IUserRepository>(("SetCurrentUser", _ => F<IUser>(("Authenticate", _ => Task.FromResult(authenticate())))));

    [Fact]
    public async Task LogInHandsTheServersTwoFactorRequestOnAndContinuesOnceItIsDone()
    {
        var details = new AuthenticationDetails("ann", true, "s-1", false, false, true, "2fa-token", null);
        IAuthenticationDetails twoFactorAskedWith = null;
        var continued = false;
        var twoFactor = F<IPerformTwoFactorAuthenticationIfNeededAction>(("ExecuteGuarded", a => { twoFactorAskedWith = (IAuthenticationDetails)a[0]; return Task.FromResult(false); }));
        var onSuccess = F<IOnSuccessfulLogInAction>(("ExecuteGuarded", _ => { continued = true; return Task.CompletedTask; }));
        var authenticate = Guarded(new AuthenticateAction(Users(() => details), twoFactor, F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IAnalyticsService>()));

        await Guarded(new LogInAction(authenticate, onSuccess, F<FenvaRex.Mobile.Core.Services.Application.Interfaces.IApplicationVersionValidatorService>(),
            F<FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces.IPerformanceKPIService>(), F<IDialogService>(),
            F<FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider>(), F<IFullScreenActionsService>()))
            .ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"));

        Assert.Same(details, twoFactorAskedWith);
        Assert.True(continued);
    }

    [Fact]
    public async Task AGuardedActionsFailureGoesToTheHandlerAndYieldsTheActionsFallback()
    {
        Exception handled = null;
        var handler = F<IExceptionHandler>(("CanHandle", a => { handled = (Exception)a[0]; return Task.FromResult(true); }));
        var authenticate = Guarded(new AuthenticateAction(Users(() => throw new HttpRequestException("offline")),
            F<IPerformTwoFactorAuthenticationIfNeededAction>(), F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IAnalyticsService>()), handler);

        Assert.False(await authenticate.ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1")));
        Assert.IsType<HttpRequestException>(handled);
    }
}
