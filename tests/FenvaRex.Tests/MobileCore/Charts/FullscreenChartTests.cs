using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using PriceAlertDetailsViewModel = FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails.PriceAlertDetailsViewModel;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.Charts;

/// <summary>The full-screen chart opened from a market row's menu, and the mini trade ticket it hosts; a price alert created from its details screen.</summary>
public class FullscreenChartTests
{
    /// <summary>"Open chart" in a market row's menu opens the market's full-screen chart, which shows the market's working order;
    /// its mini ticket, opened on the trade segment, places a trade that is a position on the server and then on the chart. The mini
    /// ticket's market follows its live prices while the chart shows, and stops when it goes.</summary>
    [Fact]
    public async Task MarketRowOpensTheFullscreenChartWhoseMiniTicketPlacesATrade()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var row = await FenvaRex.Tests.MobileCore.ViewModels.TradeTicketTests.FirstPricedMarketRowAsync();

            var ann = state.FindUser("ann");
            var placed = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, row.Market.Id, true, OrderV2Type.Limit, 2, row.Market.BidPrice.Value / 2, null, Guid.NewGuid());
            var orders = Mvx.IoCProvider.Resolve<IActiveOrdersPool>();
            for (var i = 0; i < 200 && await orders.GetOrder(placed.OrderId) == null; i++) await Task.Delay(50);
            // The pools' streams are subscribed a subscription delay after the pools start.
            await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
            await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));

            // The row's menu asks which of its options to take: "open chart" is the second.
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var menu = Mvx.IoCProvider.Resolve<IOpenMarketMenuCommandBuilder>().BuildCommand().ExecuteAsync(row);
            for (var i = 0; i < 100 && view.Current is not FullscreenChartViewModel; i++)
            {
                await Task.Delay(50);
                view.Handle("answer 2");
            }
            await menu;

            var chart = Assert.IsType<FullscreenChartViewModel>(view.Current);
            Assert.Equal(row.Market.Id, chart.Market.Id);
            for (var i = 0; i < 100 && chart.MarketChartViewModel.ChartData?.Orders.Count is null or 0; i++) await Task.Delay(50);
            Assert.Equal(placed.OrderId, Assert.Single(chart.MarketChartViewModel.Orders).Id.Value);

            chart.CurrentTransactionType = TransactionGeneralType.Trade;
            Assert.True(chart.IsMiniTradeTicketOpen);
            var ticket = Assert.IsType<MiniTradeTicketViewModel>(chart.MiniTradeTicketBaseViewModel);
            var screen = (TransactionViewModelBase)ticket.TradeViewModel;
            await ClosePositionTests.Until(() => Task.FromResult(screen.MarketPO?.Subscribed == true));
            ticket.Quantity = 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var position = Assert.Single(state.Positions(ann));
            Assert.Equal((row.Market.Id, 2m), (position.MarketId, position.Quantity));
            for (var i = 0; i < 100 && chart.MarketChartViewModel.Positions.Count == 0; i++) await Task.Delay(50);
            Assert.Equal(position.PositionId, Assert.Single(chart.MarketChartViewModel.Positions).Id.Value);

            // The trade's mini confirmation, then the chart, are closed.
            for (var i = 0; i < 3 && view.Current != chart; i++) view.Handle("back");
            view.Handle("back");
            Assert.False(screen.MarketPO.Subscribed);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A new alert set above the price on the details screen of a market is created on the server, rising to that level.</summary>
    [Fact]
    public async Task AnAlertCreatedFromTheDetailsScreenIsOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var price = state.Prices.First();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(null, market));
            var details = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            for (var i = 0; i < 100 && details.MarketPO?.OfferValue == null; i++) await Task.Delay(50);

            // Well above the price, which moves while the test runs.
            var above = Math.Round(price.Offer * 1.1m);
            details.AlertPrice = above;
            // The notification confirmation it then offers is left for later.
            var create = Mvx.IoCProvider.Resolve<ICreatePriceAlertCommandBuilder>().Get(details).ExecuteAsync();
            for (var i = 0; i < 200 && !create.IsCompleted; i++) { await Task.Delay(50); view.Handle("answer 2"); }
            await create;

            var onServer = Assert.Single(state.Alerts(state.FindUser("ann")));
            Assert.Equal((price.Market.Id, above, true), (onServer.MarketId, onServer.Target, onServer.Rising));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
