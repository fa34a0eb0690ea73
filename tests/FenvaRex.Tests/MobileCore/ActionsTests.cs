/*
 * Holds the helpers shared by every part of ActionsTests and the tests for log-in, log-out, a
 * guarded failure and closing positions. F fakes an interface from name-and-answer pairs and falls
 * back to Completed for defaults. Guarded injects a real ExceptionGuard with the given handlers
 * into an action. Users fakes a repository whose current user authenticates through a given
 * function. Each test records what its fakes receive in local variables and asserts on them after
 * the action ends.
 */
using System.Reflection;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login;
using FenvaRex.Mobile.Core.Actions.Positions;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Tests.Adapter;

namespace FenvaRex.Tests.MobileCore;

/// <summary>The app's actions run through the real exception guard; the services they are given are fakes.</summary>
public partial class ActionsTests
{
    /// <summary>A fake answering the named methods; any other call gets a completed task or a default.</summary>
    private static T F<T>(params (string Name, Func<object[], object> Answer)[] answers) => Fake<T>.Of((m, a) =>
        answers.FirstOrDefault(x => x.Name == m.Name).Answer?.Invoke(a) ?? Completed(m.ReturnType));

    /// <summary>
    /// For Task, it returns a completed task. For Task&lt;T&gt;, it calls Task.FromResult&lt;T&gt;
    /// through reflection with T's default: a new instance for a value type (false for bool) or
    /// null for a reference type. For any other type it returns null. Because F applies this after
    /// ??, an answer that returns null is also replaced by this default.
    /// </summary>
    private static object Completed(Type type) =>
        type == typeof(Task) ? Task.CompletedTask
        : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>)
            ? typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(type.GenericTypeArguments[0])
                .Invoke(null, [type.GenericTypeArguments[0].IsValueType ? Activator.CreateInstance(type.GenericTypeArguments[0]) : null])
            : null;

    /// <summary>
    /// The action must implement IInjector&lt;IExceptionGuard&gt;, or the cast throws. It is
    /// returned as it was given, so the call can wrap a constructor. With no handlers passed, the
    /// guard's handler list is empty.
    /// </summary>
    private static TAction Guarded<TAction>(TAction action, params IExceptionHandler[] handlers)
    {
        ((IInjector<IExceptionGuard>)action).Inject(new ExceptionGuard(new Lazy<IEnumerable<IExceptionHandler>>(handlers),
            F<IExceptionHandlingActionFactory>(("Create", _ => F<IExceptionHandlingAction>())), F<INavigationInformationService>()));
        return action;
    }

    /// <summary>
    /// The function is called only when the user's Authenticate runs, so a throwing function fails
    /// inside the guarded action.
    /// </summary>
    private static IUserRepository Users(Func<IAuthenticationDetails> authenticate) =>
        F<IUserRepository>(("SetCurrentUser", _ => F<IUser>(("Authenticate", _ => Task.FromResult(authenticate())))));

    [Fact]
    public async Task LogInHandsTheServersTwoFactorRequestOnAndContinuesOnceItIsDone()
    {
        // The details are passed to the two-factor step as they are, which the Same assertion
        // checks by reference.
        var details = new AuthenticationDetails("ann", true, "s-1", false, false, true, "2fa-token", null);
        IAuthenticationDetails twoFactorAskedWith = null;
        var continued = false;
        // The fake two-factor step records what it was asked with and answers false.
        var twoFactor = F<IPerformTwoFactorAuthenticationIfNeededAction>(("ExecuteGuarded", a => { twoFactorAskedWith = (IAuthenticationDetails)a[0]; return Task.FromResult(false); }));
        var onSuccess = F<IOnSuccessfulLogInAction>(("ExecuteGuarded", _ => { continued = true; return Task.CompletedTask; }));
        var authenticate = Guarded(new AuthenticateAction(Users(() => details), twoFactor, F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IAnalyticsService>()));

        // LogInAction runs the guarded AuthenticateAction and then the success action; continued
        // shows that the second step was reached.
        await Guarded(new LogInAction(authenticate, onSuccess, F<FenvaRex.Mobile.Core.Services.Application.Interfaces.IApplicationVersionValidatorService>(),
            F<FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces.IPerformanceKPIService>(), F<IDialogService>(),
            F<FenvaRex.Mobile.Core.Localization.Interfaces.ILocalizationProvider>(), F<IFullScreenActionsService>()))
            .ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"));

        Assert.Same(details, twoFactorAskedWith);
        Assert.True(continued);
    }

    [Fact]
    public async Task LogOutClearsTheMapsAndSessionThenReturnsToTheLogInScreenTellingWhy()
    {
        var steps = new List<string>();
        // Each call is recorded as its name, its generic argument names and its first argument.
        // ChangePresentation has no generic arguments, which leaves two spaces in its entry.
        var navigation = Fake<MvvmCross.Navigation.IMvxNavigationService>.Of((m, a) =>
        { steps.Add($"{m.Name} {string.Join(",", m.GetGenericArguments().Select(t => t.Name))} {a[0]}"); return Completed(m.ReturnType); });
        var logOut = Guarded(new FenvaRex.Mobile.Core.Actions.Logout.LogOutAction(F<MvvmCross.Plugin.Messenger.IMvxMessenger>(),
            F<FenvaRex.Mobile.Core.Actions.Logout.Interfaces.IOnLogOutAction>(("ExecuteGuarded", _ => { steps.Add("session cleared"); return Task.CompletedTask; })),
            navigation, F<IApplicationStateWatcher>(), F<FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces.IPerformanceKPIService>(),
            F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IDebugAnalyticsService>(), F<IFullScreenActionsService>(),
            new FenvaRex.Mobile.Core.Services.MapsRegistrationService(null), null, null));

        await logOut.ExecuteGuarded(FenvaRex.Mobile.Core.Enums.LogOutMode.DueToInactivity);

        // The order matters: the session is cleared first, then the stack is popped to the root,
        // then the log-in screen opens with the DueToInactivity mode.
        Assert.Equal(["session cleared", "ChangePresentation  MvvmCross.Presenters.Hints.MvxPopToRootPresentationHint", "Navigate InitialLoginViewModel,LogOutMode DueToInactivity"], steps);
    }

    [Fact]
    public async Task AGuardedActionsFailureGoesToTheHandlerAndYieldsTheActionsFallback()
    {
        Exception handled = null;
        // CanHandle records the exception it is offered and claims it.
        var handler = F<IExceptionHandler>(("CanHandle", a => { handled = (Exception)a[0]; return Task.FromResult(true); }));
        var authenticate = Guarded(new AuthenticateAction(Users(() => throw new HttpRequestException("offline")),
            F<IPerformTwoFactorAuthenticationIfNeededAction>(), F<FenvaRex.Mobile.Core.Services.Analytics.Interfaces.IAnalyticsService>()), handler);

        // false is what AuthenticateAction returns when the guard handles its exception.
        Assert.False(await authenticate.ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1")));
        Assert.IsType<HttpRequestException>(handled);
    }

    [Fact]
    public async Task ClosingPositionsTakesOneOrderForOneDirectionAndOneOrderPerSideForAHedge()
    {
        var requests = new List<IClosePositionRequest>();
        EventHandler<PriceChange> priceChanged = null;
        // Subscribing to the market's ValueChanged stores the handler, and the test later raises
        // it by hand. If the action had not subscribed by then, priceChanged would be null.
        var market = F<IMarket>(("add_ValueChanged", a => priceChanged = (EventHandler<PriceChange>)a[0]));
        IFormattedDecimal Amount(decimal value) => F<IFormattedDecimal>(("get_Value", _ => value));
        IPosition Position(long id, decimal quantity) => F<IPosition>(("get_OrderId", _ => id), ("get_Quantity", _ => Amount(quantity)));
        IPositionsAggregate Aggregate(bool oneDirection, List<IPosition> buy, List<IPosition> sell) => F<IPositionsAggregate>(
            ("get_Market", _ => market), ("get_IsOneDirection", _ => oneDirection), ("get_Positions", _ => buy.Concat(sell).ToList()),
            ("get_Quantity", _ => Amount(buy.Concat(sell).Sum(p => p.Quantity.Value))), ("get_CloseOrderDirection", _ => Direction.Sell),
            ("GetBuyPositions", _ => buy), ("GetSellPositions", _ => sell));
        // Each close request is recorded, and a null order is answered.
        var close = Guarded(new ClosePositionAction(F<IPositionRepository>(("ClosePosition", a => { requests.Add((IClosePositionRequest)a[0]); return Task.FromResult<ITradeOrder>(null); })),
            new ClosePositionRequestFactory(), F<ITradingAccountsService>()));

        // The first aggregate is one-direction with positions 1 (quantity 2) and 2 (quantity 3).
        // The second is a hedge with buy position 3 (quantity 2) and sell position 4 (quantity 1).
        foreach (var aggregate in new[] { Aggregate(true, [Position(1, 2), Position(2, 3)], []), Aggregate(false, [Position(3, 2)], [Position(4, 1)]) })
        {
            // The close is started but not awaited, the price change is raised while it runs, and
            // only then is it awaited.
            var closing = close.ExecuteGuarded(aggregate);
            priceChanged(market, new PriceChange { Bid = 99, Offer = 101, AuditId = 5 });
            await closing;
        }

        // The one-direction aggregate gives a single Sell for ids 1 and 2 with quantity 2 + 3 = 5.
        // The hedge gives a Sell for buy position 3 with quantity 2 and a Buy for sell position 4
        // with quantity 1.
        Assert.Equal([(Direction.Sell, "1,2", 5m), (Direction.Sell, "3", 2m), (Direction.Buy, "4", 1m)],
            requests.Select(r => (r.Direction, string.Join(",", r.OrderIds), r.Quantity)));
    }
}
