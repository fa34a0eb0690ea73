using System.Net.Http;
using FenvaRex.Domain.Adapter.Listeners.Interfaces;
using FenvaRex.Domain.Adapter.Repositories.Interfaces;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.Default;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.ExceptionHandlers;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Orchestrators;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Events;

namespace FenvaRex.Tests.MobileCore;

public class ExceptionHandlersAndOrchestratorsTests
{
    private class KeyText : ILocalizationProvider
    {
        public string this[string key] => "text:" + key;
        public string GetText(string entryKey) => this[entryKey];
        public string GetText(string entryKey, params object[] args) => this[entryKey];
    }

    private class Watcher(NetworkAccess access) : IConnectivityWatcher
    {
        public void StartWatching() { }
        public void StopWatching() { }
        public Task RefreshNetworkState() => Task.CompletedTask;
        public NetworkAccess CurrentNetworkAccess => access;
        public bool IsInternetRestricted => false;
        public event EventHandler<ConnectivityStatusChangedEventArgs> ConnectivityChanged { add { } remove { } }
    }

    private class Quotes : IQuoteRepository
    {
        public readonly List<int> Listening = new();
        public Task Subscribe() => Task.CompletedTask;
        public Task Unsubscribe() => Task.CompletedTask;
        public void ResetSubscription() { }
        public Task AddListener(int quoteId, IQuoteChangeListener l) { Listening.Add(quoteId); return Task.CompletedTask; }
        public Task RemoveListener(int quoteId, IQuoteChangeListener l) { Listening.Remove(quoteId); return Task.CompletedTask; }
    }

    private class Quote(int id) : IQuote
    {
        public int QuoteId => id;
        public int Status => 0;
        public int StatusReason => 0;
    }

    [Theory]
    [InlineData(NetworkAccess.Internet, false)]
    [InlineData(NetworkAccess.None, true)]
    public async Task HttpFailureTellsOfLostConnectionOnlyWhenOffline(NetworkAccess access, bool offline)
    {
        var messenger = new MvxMessengerHub();
        var errors = new List<ExceptionMessage>();
        var noInternet = new List<NoInternetConnectionMessage>();
        using var t1 = messenger.Subscribe<ExceptionMessage>(errors.Add);
        using var t2 = messenger.Subscribe<NoInternetConnectionMessage>(noInternet.Add);
        IExceptionHandler handler = new HttpRequestExceptionHandler(messenger, new KeyText(), new Watcher(access));
        var exception = new HttpRequestException("boom");
        var action = new ExceptionHandlingActionFactory().Create(exception, ActionSource.UserInteraction, false);

        Assert.True(await handler.CanHandle(exception));
        Assert.False(await handler.CanHandle(new InvalidOperationException()));
        await handler.Handle(action);

        Assert.True(action.HandlingShouldFinish);
        Assert.Equal(offline ? 1 : 0, noInternet.Count);
        Assert.Equal(offline ? 0 : 1, errors.Count);
        if (!offline)
        {
            Assert.Equal("text:HttpErrorMessage", errors[0].Message);
            Assert.Equal(ActionSource.UserInteraction, errors[0].FailedActionSource);
        }
    }

    [Fact]
    public async Task QuoteOrchestratorAnswersWithTheAwaitedQuoteOnlyAndStopsListening()
    {
        var quotes = new Quotes();
        var orchestrator = new QuoteOrchestrator(quotes);
        var handled = orchestrator.HandleQuote(new Quote(7));
        var listener = (IQuoteChangeListener)orchestrator;

        listener.OnQuoteChanged(new QuoteChange { QuoteId = 8 });
        Assert.False(handled.IsCompleted);
        listener.OnQuoteChanged(new QuoteChange { QuoteId = 7, BidPrice = 1.5m });

        Assert.Equal(1.5m, (await handled).BidPrice);
        Assert.Empty(quotes.Listening);

        var rejected = orchestrator.HandleQuote(new Quote(9));
        orchestrator.RejectAwaitingQuote();
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => rejected);
    }
}
