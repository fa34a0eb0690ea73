/*
 * Unit tests that build each collaborator by hand instead of resolving it from a container. Fake,
 * based on DispatchProxy, answers interface calls through a callback and falls back to neutral
 * results. The tests cover the log-in failure handler's scope inside ExceptionGuard and the HTTP
 * failure handler's choice of message by network access. They also cover QuoteOrchestrator
 * resolving one awaited quote and FirstTimeSetUpOrchestrator walking its steps. AddAnd lets a
 * fake's callback record an argument and return its answer in a single expression.
 */
using System.Net.Http;
using System.Reflection;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Default;
using FenvaRex.Mobile.Core.ExceptionHandlers.Login;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.ExceptionHandlers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Orchestrators;
using FenvaRex.Mobile.Core.Orchestrators.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;

namespace FenvaRex.Tests.MobileCore;

public class ExceptionHandlersAndOrchestratorsTests
{
    /// <summary>
    /// DispatchProxy.Create needs the faked type to be an interface and Fake to be a non-sealed
    /// class with a parameterless constructor.
    /// </summary>
    public class Fake : DispatchProxy
    {
        /// <summary>
        /// Each proxy gets its own callback, set right after creation; without one, every call uses
        /// the fallback.
        /// </summary>
        private Func<MethodInfo, object[], object> _on;
        public static object Of(Type type, Func<MethodInfo, object[], object> on = null)
        {
            // The returned object is a generated type that derives from Fake and implements the
            // given interface.
            var proxy = Create(type, typeof(Fake));
            ((Fake)proxy)._on = on;
            return proxy;
        }
        public static T Of<T>(Func<MethodInfo, object[], object> on = null) => (T)Of(typeof(T), on);
        /// <summary>
        /// A null answer becomes a completed Task for Task members, and the default value for value
        /// types other than void. For example, an unanswered get_QuoteId gives 0 and a bool getter
        /// gives false. Every other return type, Task&lt;T&gt; included, gets null, so a callback
        /// cannot make a value-type member return null.
        /// </summary>
        protected override object Invoke(MethodInfo m, object[] args) => _on?.Invoke(m, args)
            ?? (m.ReturnType == typeof(Task) ? Task.CompletedTask : m.ReturnType.IsValueType && m.ReturnType != typeof(void) ? Activator.CreateInstance(m.ReturnType) : null);
    }

    /// <summary>
    /// The step types are never constructed; the fake navigation below only records them, so any
    /// two distinct types serve.
    /// </summary>
    private class Steps : IFirstTimeSetUpStepsProvider
    {
        public List<Type> GetSteps() => new() { typeof(int), typeof(string) };
    }

    /// <summary>The log-in's catch-all handler takes only the failures of the actions its [ExceptionHandlerFor] names; another action's failure is thrown on.</summary>
    [Fact]
    public async Task LogInFailureHandlerTakesOnlyTheLogInStepsFailures()
    {
        // Counts every call on the dialog fake, whatever member it is.
        var dialogs = 0;
        // SetImplementation is static, so this provider stays in place for later code in the same
        // process.
        FenvaRex.Mobile.Core.Localization.LocalizationProviderLocator.SetImplementation(Fake.Of<ILocalizationProvider>());
        IExceptionHandler handler = new LoginFailedExceptionHandler(Fake.Of<IDialogService>((_, _) => { dialogs++; return null; }), Fake.Of<ILocalizationProvider>());
        // The guard's only handler is the log-in failure handler; Lazy defers building the list
        // until the guard needs it.
        var guard = new ExceptionGuard(new Lazy<IEnumerable<IExceptionHandler>>([handler]), new ExceptionHandlingActionFactory(),
            Fake.Of<INavigationInformationService>((_, _) => Task.FromResult<string>(null)));
        // Fail throws as soon as it is called, instead of returning a faulted task.
        Task Fail() => throw new InvalidOperationException();

        // A fake ILogInAction counts as a log-in action, so the handler takes the failure and
        // shows one dialog. A plain object, as in the following call, matches no handler and the
        // exception is rethrown.
        await guard.Guard(Fake.Of<ILogInAction>(), Fail);
        Assert.Equal(1, dialogs);
        await Assert.ThrowsAsync<InvalidOperationException>(() => guard.Guard(new object(), Fail));
    }

    [Theory]
    [InlineData(NetworkAccess.Internet, false)]
    [InlineData(NetworkAccess.None, true)]
    public async Task HttpFailureTellsOfLostConnectionOnlyWhenOffline(NetworkAccess access, bool offline)
    {
        // The subscription tokens are kept in using variables until the end, because MvvmCross
        // messenger subscriptions are weak by default.
        var messenger = new MvxMessengerHub();
        var errors = new List<ExceptionMessage>();
        var noInternet = new List<NoInternetConnectionMessage>();
        using var t1 = messenger.Subscribe<ExceptionMessage>(errors.Add);
        using var t2 = messenger.Subscribe<NoInternetConnectionMessage>(noInternet.Add);
        // The indexer returns "text:" plus its key, so the message shows which text was looked up;
        // "HttpErrorMessage" becomes "text:HttpErrorMessage". The connectivity fake reports the
        // theory's network access.
        IExceptionHandler handler = new HttpRequestExceptionHandler(messenger,
            Fake.Of<ILocalizationProvider>((m, a) => m.Name == "get_Item" ? "text:" + a[0] : null),
            Fake.Of<IConnectivityWatcher>((m, a) => m.Name == "get_CurrentNetworkAccess" ? access : null));
        var exception = new HttpRequestException("boom");
        var action = new ExceptionHandlingActionFactory().Create(exception, ActionSource.UserInteraction, false);

        Assert.True(await handler.CanHandle(exception));
        Assert.False(await handler.CanHandle(new InvalidOperationException()));
        await handler.Handle(action);

        // The handler ends the handling in both branches, whichever message it sends.
        Assert.True(action.HandlingShouldFinish);
        Assert.Equal(offline ? 1 : 0, noInternet.Count);
        Assert.Equal(offline ? 0 : 1, errors.Count);
        if (!offline)
            Assert.Equal("text:HttpErrorMessage", errors[0].Message);
    }

    [Fact]
    public async Task QuoteOrchestratorAnswersWithTheAwaitedQuoteOnlyAndStopsListening()
    {
        // Holds the ids of quotes that currently have a listener added.
        var listening = new List<int>();
        // AddListener records the id and completes. RemoveListener drops it, so an empty list
        // proves the listener was removed.
        var orchestrator = new QuoteOrchestrator(Fake.Of<IQuoteRepository>((m, a) => m.Name switch
        {
            "AddListener" => AddAnd(listening, (int)a[0], Task.CompletedTask),
            "RemoveListener" => Task.FromResult(listening.Remove((int)a[0])),
            _ => null
        }));
        // Only QuoteId is answered; every other member of the quote falls back to its default.
        IQuote Quote(int id) => Fake.Of<IQuote>((m, a) => m.Name == "get_QuoteId" ? id : null);
        var handled = orchestrator.HandleQuote(Quote(7));
        var listener = (IQuoteChangeListener)orchestrator;

        // A change for another quote id (8 against the awaited 7) leaves the pending task
        // unfinished.
        listener.OnQuoteChanged(new QuoteChange { QuoteId = 8 });
        Assert.False(handled.IsCompleted);
        listener.OnQuoteChanged(new QuoteChange { QuoteId = 7, BidPrice = 1.5m });

        // The result carries the matching change's bid price, and the listener for quote 7 has
        // been removed.
        Assert.Equal(1.5m, (await handled).BidPrice);
        Assert.Empty(listening);

        var rejected = orchestrator.HandleQuote(Quote(9));
        // Rejecting the pending quote ends its task with an OperationCanceledException or a
        // subclass of it.
        orchestrator.RejectAwaitingQuote();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => rejected);
    }

    [Fact]
    public async Task FirstTimeSetUpShowsItsStepsInOrderAndEndsAfterTheLast()
    {
        var shown = new List<Type>();
        // Records a step only for Navigate calls whose first argument is a Type, and answers them
        // with success.
        var navigation = Fake.Of<IMvxNavigationService>((m, a) => m.Name == "Navigate" && a[0] is Type t ? AddAnd(shown, t, Task.FromResult(true)) : null);
        FirstTimeSetUpOrchestrator Create(bool enabled) => new(Fake.Of<IConfigService>((m, a) => m.Name == "get_FirstTimeSetUpEnabled" ? enabled : null),
            navigation, Fake.Of<IUserRepository>(), Fake.Of<IFullScreenActionsService>(), new Steps());
        var orchestrator = Create(true);
        FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = true;

        // Start shows the first step before returning its task. The task stays pending until Next
        // is called after the last step.
        var started = orchestrator.Start();
        Assert.Equal(new[] { typeof(int) }, shown);
        await orchestrator.Next();
        Assert.Equal(new[] { typeof(int), typeof(string) }, shown);
        Assert.False(started.IsCompleted);
        await orchestrator.Next();
        await started;

        // With first-time set-up disabled, Start completes without navigating, so the count stays
        // at 2.
        await Create(false).Start();
        Assert.Equal(2, shown.Count);
    }

    /// <summary>
    /// Adds the item and returns the given result, so a switch arm can both record and answer.
    /// </summary>
    private static object AddAnd<T>(List<T> list, T item, object result)
    {
        list.Add(item);
        return result;
    }
}
