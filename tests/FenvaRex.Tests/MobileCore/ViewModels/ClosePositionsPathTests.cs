using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using static FenvaRex.Tests.MobileCore.ViewModels.ClosePositionTests;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class ClosePositionsPathTests
{
    /// <summary>Positions held both ways on one market (a buy of 3 and a sell of 1), opened on the close page as their net position and
    /// closed there (the quote accepted): the multi-direction close nets them in one-unit entries, one close for each side: the buy side
    /// closes 1 of the buy, the sell side 2 more of it with the sell, in one transaction, each side's order answered as its own; both
    /// are gone on the server.</summary>
    [Fact]
    public async Task PositionsHeldBothWaysCloseThroughTheMultiDirectionClose()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var ann = state.FindUser("ann");
            await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
            await Task.Delay(1000);
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, position.Market.Id, false, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            await Until(async () => (await pool.GetOpenPositions()).Count() == 2);
            var responses = new List<MultiDirectionPositionCloseResponseMessage>();
            using var responseToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<MultiDirectionPositionCloseResponseMessage>(responses.Add, MvxReference.Strong);
            var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create((await pool.GetOpenPositions()).ToList());
            var navigate = Mvx.IoCProvider.Resolve<INavigateToClosePositionViewModelCommandBuilder>().AttachActionSource(ActionSource.ActivePosition).BuildCommand();
            await navigate.ExecuteAsync(aggregate).WaitAsync(TimeSpan.FromSeconds(20));
            var page = Assert.IsType<ClosePositionViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            Assert.False(page.PositionsAggregate.IsOneDirection);
            await Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));

            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));

            await Until(async () => !state.Positions(ann).Any() && !(await pool.GetOpenPositions()).Any());
            var response = Assert.Single(responses);
            Assert.True(response.IsSuccessful);
            Assert.NotNull(response.Response.BuyOrder);
            Assert.NotNull(response.Response.SellOrder);
            var closes = state.Orders(ann).Where(o => o.Type == OrderV2Type.Market && o.PositionId != null).ToList();
            var sellClose = Assert.Single(closes, o => o.PositionId != position.OrderId);
            Assert.Equal([1m, 2m], closes.Where(o => o.PositionId == position.OrderId).Select(o => o.Quantity).Order());
            Assert.Contains(closes, o => o.PositionId == position.OrderId && o.Quantity == 2 && o.TransactionId == sellClose.TransactionId);
            var buyClose = Assert.Single(closes, o => o.PositionId == position.OrderId && o.Quantity == 1);
            Assert.Equal((buyClose.OrderId, sellClose.OrderId), (response.Response.BuyOrder.OrderId, response.Response.SellOrder.OrderId));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A position row's quick close on the positions screen, once confirmed, closes the position at the market's
    /// price through the same-direction close: it is gone on the server.</summary>
    [Fact]
    public async Task APositionRowsQuickCloseClosesItThroughTheSameDirectionClose()
    {
        var (app, state, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var responses = new List<PositionsCloseResponseMessage>();
            using var responseToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<PositionsCloseResponseMessage>(responses.Add, MvxReference.Strong);
            var row = await PositionRowAsync();

            // The quick close asks the user to confirm first; the test agrees.
            await AnswerUntilDoneAsync(row.QuickClosePositionCommand.ExecuteAsync(row), "1");

            await Until(() => Task.FromResult(!state.Positions(state.FindUser("ann")).Any()));
            Assert.True(Assert.Single(responses).IsSuccessful);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A quick close the user declines closes nothing: the position stays open on the server.</summary>
    [Fact]
    public async Task ADeclinedQuickCloseLeavesThePositionOpen()
    {
        var (app, state, _) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var row = await PositionRowAsync();

            await AnswerUntilDoneAsync(row.QuickClosePositionCommand.ExecuteAsync(row), "2");

            await Task.Delay(1000);
            Assert.Single(state.Positions(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A crypto row's quick close (the builder the positions screen gives crypto rows; the stand-in server has no
    /// crypto market, so a CFD row stands in), once confirmed, opens the trade ticket on the row's market for the user to
    /// finish the close there; nothing is closed yet.</summary>
    [Fact]
    public async Task ACryptoQuickCloseOpensTheTradeTicketOnTheRowsMarket()
    {
        var (app, state, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var row = await PositionRowAsync();
            var quickClose = Mvx.IoCProvider.Resolve<IQuickCloseCryptoPositionCommandBuilder>().BuildCommand();

            await AnswerUntilDoneAsync(quickClose.ExecuteAsync(row), "1");

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await Until(() => Task.FromResult(view.Current is TradeTicketViewModel));
            Assert.Equal(position.Market.Id, ((TradeTicketViewModel)view.Current).Market.Id);
            Assert.Single(state.Positions(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The one open position's row on the positions screen.</summary>
    private static async Task<PositionPO> PositionRowAsync()
    {
        var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
        await screen.Initialize();
        await Until(() => Task.FromResult(screen.OpenItems.Count() == 1));
        return Assert.IsType<PositionPO>(screen.OpenItems.First());
    }

    /// <summary>Answers the dialog the command asks with the option given until the command is done.</summary>
    internal static async Task AnswerUntilDoneAsync(Task command, string option)
    {
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IDialogService>();
        for (var i = 0; i < 400 && !command.IsCompleted; i++)
        {
            await Task.Delay(50);
            view.Handle($"answer {option}");
        }
        await command.WaitAsync(TimeSpan.FromSeconds(1));
    }
}
