using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.MobileCore.TradeV2;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.Charts;

/// <summary>The tickets' chart preparation, through the app the host starts.</summary>
public class TicketChartPrepareTests
{
    /// <summary>Cara, a cash-equity user with a limit order on a market, opens the V2 ticket on that market: its chart, prepared
    /// through the ticket's order child, draws her order at its level.</summary>
    [Fact]
    public async Task TheV2TicketsChartDrawsTheWorkingOrderOnItsMarket()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var cara = state.FindUser("cara");
            var price = state.Prices.First();
            var level = Math.Round(price.Bid / 2, 2);
            state.PlaceOrder(cara, cara.TradingAccounts[0].TradingAccountId, price.Market.Id, true, OrderV2Type.Limit, 4m, level, null, Guid.NewGuid());
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);

            var prepareChart = Mvx.IoCProvider.Resolve<IPrepareChartDataOnTradeTicketV2Action>();
            ((IExecutionContextHolder)prepareChart).ExecutionContext.Attach(ExecutionContextKeys.DataContext, ticket);
            await prepareChart.ExecuteGuarded().WaitAsync(TimeSpan.FromSeconds(20));

            var chartOrder = Assert.Single(ticket.MarketChartViewModel.ChartData.Orders);
            Assert.Equal((4m, level), (chartOrder.Quantity, chartOrder.Price));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>Ann places a limit order on the market her classic ticket trades: the chart of the ticket's trade, prepared
    /// through the trade's chart action, draws her order at its level.</summary>
    [Fact]
    public async Task TheClassicTicketsTradeChartDrawsTheWorkingOrderOnItsMarket()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            var ann = state.FindUser("ann");
            var level = Math.Round(state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2, 2);
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, ticket.Market.Id, true, OrderV2Type.Limit, 2m, level, null, Guid.NewGuid());

            var chartData = await Mvx.IoCProvider.Resolve<IPrepareChartDataOnTradeAction>()
                .AttachDataContext(ticket.TradeViewModel).ExecuteGuarded().WaitAsync(TimeSpan.FromSeconds(20));

            var chartOrder = Assert.Single(chartData.Orders);
            Assert.Equal((2m, level), (chartOrder.Quantity, chartOrder.Price));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
