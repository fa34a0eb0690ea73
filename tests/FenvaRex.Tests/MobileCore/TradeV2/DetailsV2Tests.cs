using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The V2 details screens of a cash-equity user's rows, through the app the host starts.</summary>
public class DetailsV2Tests
{
    /// <summary>Cara, a cash-equity user, selects her held position's row: the app opens the V2 position details, whose summary is the
    /// cash-equity one for that position (its quantity, its book cost at the open price, its value at the market's price), whose chart draws
    /// the position with its P&amp;L; the market's corporate action shows, its entry's form posting the action to the portal's page; its sell opens
    /// the V2 ticket for the whole held quantity, its buy more the V2 ticket's buy side.</summary>
    [Fact]
    public async Task ACashEquityPositionRowOpensTheV2DetailsWithItsSummary()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
            var cara = state.FindUser("cara");
            var marketId = state.Prices.First(p => p.Market.CorporateAction != null).Market.Id;
            state.PlaceOrder(cara, cara.TradingAccounts[0].TradingAccountId, marketId, true, OrderV2Type.Market, 2m, null, null, Guid.NewGuid());
            var held = state.Positions(cara).Single();

            var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await positions.Initialize();
            for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            var row = Assert.IsType<PositionPO>(Assert.Single(positions.OpenItems));
            await Assert.IsAssignableFrom<MvvmCross.Commands.IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));

            var details = Assert.IsType<PositionDetailsV2ViewModel>(view.Current);
            Assert.Equal(marketId, details.Market.Id);
            var summary = Assert.IsType<CashEquityPositionDetailsV2SummaryPO>(details.TransactionSummaryPO);
            Assert.Equal(2m, summary.Quantity.Value);
            Assert.Contains((2m * held.Price).ToString("#,##0.0#"), summary.BookCostFormatted);
            Assert.False(string.IsNullOrEmpty(summary.TotalValueFormatted));

            Assert.True(details.HasCorporateAction);
            await details.NavigateToCorporateActionWebViewCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var portal = Assert.IsType<CorporateActionWebBrowserViewModel>(view.Current);
            Assert.Equal($"{url}/pages/corporate-actions", portal.PostUrl);
            Assert.Contains($"'CorporateActionID' : {state.Prices.Single(p => p.Market.Id == marketId).Market.CorporateAction}", portal.Html);

            // Its chart, prepared on the screen, draws the held position (closable from the chart) with the position's current P&L.
            var prepareChart = Mvx.IoCProvider.Resolve<IPrepareChartDataOnPositionDetailsV2Action>();
            ((IExecutionContextHolder)prepareChart).ExecutionContext.Attach(ExecutionContextKeys.DataContext, details);
            await prepareChart.ExecuteGuarded().WaitAsync(TimeSpan.FromSeconds(20));
            var chartPosition = Assert.Single(details.MarketChartViewModel.ChartData.Positions);
            Assert.Equal((2m, true), (chartPosition.Quantity, chartPosition.CloseEnabled));
            Assert.NotNull(chartPosition.ProfitAndLoss);

            // Selling from the details opens the V2 ticket on the market's sell side for the whole held quantity.
            await details.NavigateToSellCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal((marketId, TradeDirection.Sell, 2m), (ticket.Market.Id, ticket.SelectedDirection, ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet));

            // Buying more opens another V2 ticket on the market's buy side.
            await details.NavigateToBuyMoreCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var buyMore = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal((marketId, TradeDirection.Buy), (buyMore.Market.Id, buyMore.SelectedDirection));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Cara sells 1 of her 2 held UK 100 shares from the holding's V2 details (its sell's V2 ticket, submitted on its
    /// confirmation): the server sells them from the holding (a cash-equity account holds no short), which keeps 1.</summary>
    [Fact]
    public async Task ASellFromACashEquityHoldingLeavesTheRest()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
            var cara = state.FindUser("cara");
            var row = await HeldRowAsync(state, cara, state.Prices.First().Market.Id, 2m);
            await Assert.IsAssignableFrom<MvvmCross.Commands.IMvxAsyncCommand<IPositionPO>>(row.EditPositionCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            await Assert.IsType<PositionDetailsV2ViewModel>(view.Current).NavigateToSellCommand.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);

            ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = 1m;
            for (var i = 0; i < 100 && !ticket.PlaceTradeTradeOrder.CanExecute; i++) await Task.Delay(50);
            var place = ticket.PlaceTradeCommand.ExecuteAsync();
            for (var i = 0; i < 200 && view.Current is not TradeOrderV2ConfirmationViewModel; i++) await Task.Delay(50);
            Assert.IsType<TradeOrderV2ConfirmationViewModel>(view.Current).SubmitCommand.Execute(null);
            await place.WaitAsync(TimeSpan.FromSeconds(20));

            // (An order whose reply comes after 5 s is sent again: each sell comes off the holding.)
            var held = Assert.Single(state.Positions(cara));
            Assert.Equal((true, 2m - state.Orders(cara).Where(o => !o.IsBuy).Sum(o => o.Quantity)), (held.IsBuy, held.Quantity));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The user's holding of the market (a buy filled on the server) as its row on the positions screen, once the V2 orders'
    /// stream is live.</summary>
    internal static async Task<PositionPO> HeldRowAsync(TradingServer.TradingState state, TradingServer.User user, int marketId, decimal quantity)
    {
        state.PlaceOrder(user, user.TradingAccounts[0].TradingAccountId, marketId, true, OrderV2Type.Market, quantity, null, null, Guid.NewGuid());
        var orders = Mvx.IoCProvider.Resolve<FenvaRex.Domain.Processors.Interfaces.IOrdersV2DraleliaUpdatesListenerProcessor>();
        var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
        await positions.Initialize();
        for (var i = 0; i < 300 && (!orders.ShouldReactOnUpdates || !positions.OpenItems.Any()); i++) await Task.Delay(50);
        await Task.Delay(1000);
        return Assert.IsType<PositionPO>(Assert.Single(positions.OpenItems));
    }
}
