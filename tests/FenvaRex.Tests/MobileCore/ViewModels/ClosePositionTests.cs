using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Observers.Positions.ClosePositions.Base;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class ClosePositionTests
{
    /// <summary>A held position's row on the positions screen opens the close-position page for it through the app's navigation; the
    /// page asks for a close quote and shows it, the position still open; accepting the quote closes the position at the quoted
    /// price through the same-direction close: it is gone on the server and from the open positions pool, and the app's close
    /// observer tells the user of the close.</summary>
    [Fact]
    public async Task APositionClosedFromItsClosePageIsGone()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            var responses = new List<PositionsCloseResponseMessage>();
            var snackbars = new List<string>();
            using var responseToken = messenger.Subscribe<PositionsCloseResponseMessage>(responses.Add, MvxReference.Strong);
            using var snackbarToken = messenger.Subscribe<SnackbarDisplayRequestedMessage<ClosePositionsMessageObserverBase<PositionsCloseResponseMessage>>>(
                m => snackbars.Add(m.SnackbarPayload.Message), MvxReference.Strong);
            var page = await OpenTheClosePageFromItsRowAsync();
            Assert.Equal(position.OrderId, page.PositionsAggregate.Positions.Single().OrderId);
            Assert.Equal(position.Quantity.Value, page.QuantityToClose);
            var ann = state.FindUser("ann");
            await Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));
            var quote = Assert.Single(state.Orders(ann), o => o.OrderId == page.Quote.QuoteId);
            Assert.Equal((position.Market.Id, quote.Level), (quote.MarketId, page.Quote.BidPrice));
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            Assert.Single(state.Positions(ann));
            Assert.Single(await pool.GetOpenPositions());

            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            await Until(async () => !state.Positions(ann).Any() && !(await pool.GetOpenPositions()).Any());
            Assert.Equal(quote.Level, quote.FillPrice);
            var response = Assert.Single(responses);
            Assert.True(response.IsSuccessful);
            Assert.Equal(position.Market.Id, response.Market.Id);
            await Until(() => Task.FromResult(snackbars.Count == 1));
            Assert.Equal("Position closed", snackbars[0]);
            Assert.False(page.IsBusy);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A quote cancelled on the page is not accepted: the page's close asks for a new quote and the position stays open.</summary>
    [Fact]
    public async Task ACancelledQuoteClosesNothing()
    {
        var (app, state, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var page = await OpenTheClosePageFromItsRowAsync();
            await Until(() => Task.FromResult(page.Quote != null));
            var cancelled = page.Quote.QuoteId;

            page.CancelQuote();
            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            Assert.NotEqual(cancelled, page.Quote.QuoteId);
            Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Single(await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Part of a position closed from its close page: closing nothing is refused with the page's error and closes nothing; a
    /// smaller quantity is quoted anew and, that quote accepted, closed, the rest of the position staying open.</summary>
    [Fact]
    public async Task APartialCloseLeavesTheRestOpen()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var page = await OpenTheClosePageFromItsRowAsync();
            await Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));
            var close = (IMvxAsyncCommand)page.ClosePositionCommand;
            var ann = state.FindUser("ann");

            page.QuantityToClose = 0;
            await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            Assert.False(string.IsNullOrEmpty(page.Error));
            Assert.Equal(position.Quantity.Value, Assert.Single(state.Positions(ann)).Quantity);

            page.QuantityToClose = 1;
            await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal((1m, QuoteStatus.Accepted), (page.Quote.Quantity, page.QuoteCurrentStatus));
            Assert.Null(page.Error);
            await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            await Until(() => Task.FromResult(state.Positions(ann).SingleOrDefault()?.Quantity == position.Quantity.Value - 1));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The positions screen's single row's close, as the screen shown after it (once the account's order stream, which
    /// the app opens at log-in, is live for the page's quote).</summary>
    internal static async Task<ClosePositionViewModel> OpenTheClosePageFromItsRowAsync()
    {
        await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
        await Task.Delay(1000);
        var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
        await screen.Initialize();
        await Until(() => Task.FromResult(screen.OpenItems.Count() == 1));
        var row = Assert.IsType<PositionPO>(screen.OpenItems.First());
        await ((IMvxAsyncCommand<IPOBase>)row.OpenClosePositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
        return Assert.IsType<ClosePositionViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
    }

    /// <summary>Waits up to ten seconds for the condition, failing if it does not come.</summary>
    internal static async Task Until(Func<Task<bool>> condition)
    {
        for (var i = 0; i < 200 && !await condition(); i++) await Task.Delay(50);
        Assert.True(await condition());
    }
}
