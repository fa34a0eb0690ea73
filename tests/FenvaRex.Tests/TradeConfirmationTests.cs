using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Transaction;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;

namespace FenvaRex.Tests;

public class TradeConfirmationTests
{
    /// <summary>A trade placed from the classic ticket (whose simulation shows no warning) opens the trade confirmation on the position it opened: its summary,
    /// result and quantity row show the trade the server holds; its Done closes it.</summary>
    [Fact]
    public async Task TradePlacedFromTheTicketOpensItsConfirmation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, ticket, confirmation) = await TradeTwoFromTheTicketAsync();

            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal(ticket.TransactionResponse.OrderId, confirmation.TransactionResult.OrderId);
            Assert.Equal((ticket.Market.Name, 2m), (confirmation.TransactionSummaryPO.MarketName, confirmation.TransactionSummaryPO.Quantity.Value));
            Assert.Equal(position.MarketId, confirmation.MarketPO.Id);
            var quantityRow = confirmation.TransactionConfirmationItems.OfType<OrderConfirmationOrderSummaryItemPO>().Single(item => item.Text == "Quantity");
            Assert.Equal(confirmation.TransactionSummaryPO.Quantity.FormattedValue, quantityRow.Value);
            Assert.Same(confirmation.PositionPO, confirmation.TransactionConfirmationItems.OfType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPOAdapter>().Single());
            Assert.Equal((ticket.TransactionResponse.OrderId, 2m, ticket.Market.Name), ((long)confirmation.OrderId, confirmation.Quantity, confirmation.MarketPO.Name));
            await ((MvvmCross.Commands.IMvxAsyncCommand)confirmation.DoneCommand).ExecuteAsync();
            Assert.Same(ticket, view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The confirmation's position row follows the position it opened: its profit or loss (also its Profit/Loss row)
    /// in the account's currency.</summary>
    [Fact]
    public async Task TradeConfirmationsPositionRowShowsItsProfitAndLossAndCurrency()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (_, _, confirmation) = await TradeTwoFromTheTicketAsync();
            var row = Assert.IsType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>(confirmation.PositionPO.PositionPO);
            for (var i = 0; i < 200 && row.FormattedProfitAndLoss == null; i++) await Task.Delay(50);

            Assert.True(confirmation.PositionPO.Subscribed);
            Assert.Equal(state.FindUser("ann").TradingAccounts[0].Currency, row.CurrencyISO);
            Assert.Contains(confirmation.TransactionConfirmationItems.OfType<OrderConfirmationOrderSummaryItemPO>(), item => item.Text == "Profit/Loss" && item.Value == row.FormattedProfitAndLoss);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The confirmation's position row, and the Positions tab's row its results open, show the margin the server streams for
    /// the position (the account's margin, its only position's).</summary>
    [Fact]
    public async Task TradeConfirmationsAndPositionsRowsShowThePositionsMargin()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, _, confirmation) = await TradeTwoFromTheTicketAsync();
            var ann = state.FindUser("ann");
            async Task AssertServersMarginAsync(FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO row)
            {
                decimal Shown() => decimal.Parse(row.FormattedMarginValue ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                for (var i = 0; i < 200 && Shown() == 0; i++) await Task.Delay(50);
                var margin = state.Margin(ann, ann.TradingAccounts[0].TradingAccountId).Margin;
                Assert.InRange(Shown(), margin * 0.98m, margin * 1.02m);
            }
            await AssertServersMarginAsync(Assert.IsType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>(confirmation.PositionPO.PositionPO));

            await ((IMvxAsyncCommand)confirmation.ViewTransactionResultsCommand).ExecuteAsync();
            for (var i = 0; i < 200 && view.Current is not PortfolioViewModel; i++) await Task.Delay(50);
            var positions = (PositionsViewModel)Assert.IsType<PortfolioViewModel>(view.Current).PositionsViewModel;
            // The portfolio's pager shows its positions page.
            view.Handle("row 1");
            for (var i = 0; i < 200 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
            await AssertServersMarginAsync(Assert.IsType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>(Assert.Single(positions.OpenItems)));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Two positions in one market (ann's 2 and 1 on the classic ticket) each show their own margin on the Positions tab
    /// (the 2's twice the 1's), not one of them for both.</summary>
    [Fact]
    public async Task TwoPositionsInOneMarketShowEachItsOwnMargin()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, ticket, confirmation) = await TradeTwoFromTheTicketAsync();
            await ((IMvxAsyncCommand)confirmation.DoneCommand).ExecuteAsync();
            var positions = await TradeOneAndShowPositionsAsync(view, ticket);

            decimal Margin(decimal quantity) => positions.OpenItems.OfType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>()
                .Where(row => row.Quantity?.Value == quantity).Select(row => decimal.Parse(row.FormattedMarginValue ?? "0", System.Globalization.CultureInfo.InvariantCulture)).FirstOrDefault();
            bool EachOwn() => Margin(1) > 0 && Margin(2) > Margin(1) * 1.9m;
            for (var i = 0; i < 300 && !EachOwn(); i++) await Task.Delay(50);
            Assert.InRange(Margin(2) / Margin(1), 1.9m, 2.1m);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann's sell of 1 on the ticket, Hedging unticked, against her buy of 2 closes 1 of it: its confirmation
    /// shows the closed part (Sell 1 at the server's closing fill price, with its realised P&amp;L) and her buy of 1 left, and the server
    /// holds that buy alone.</summary>
    [Fact]
    public async Task AnUnhedgedSellReducesTheOpenBuyAndConfirmsItsClosedPart()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, ticket, first) = await TradeTwoFromTheTicketAsync();
            await ((IMvxAsyncCommand)first.DoneCommand).ExecuteAsync();
            (ticket.Direction, ticket.Quantity) = (Direction.Sell, 1);
            Assert.False(((TradeViewModel)ticket.TradeViewModel).HedgingOption.IsSelected);
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            for (var i = 0; i < 200 && (view.Current == first || view.Current is not TradeConfirmationViewModel); i++) await Task.Delay(50);
            var confirmation = Assert.IsType<TradeConfirmationViewModel>(view.Current);

            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal((true, 1m), (position.IsBuy, position.Quantity));
            var fill = state.Fills(state.FindUser("ann")).First(f => f.RealisedPnl != null);
            for (var i = 0; i < 100 && !confirmation.TransactionConfirmationItems.OfType<FenvaRex.Mobile.Core.PresentationObjects.Positions.FullyOrPartialClosedTradeInfoPO>().Any(); i++) await Task.Delay(50);
            var closed = Assert.Single(confirmation.TransactionConfirmationItems.OfType<FenvaRex.Mobile.Core.PresentationObjects.Positions.FullyOrPartialClosedTradeInfoPO>());
            Assert.Equal((Direction.Sell, 1m, fill.Price), (closed.Direction, closed.Quantity.Value, closed.Price.Value));
            Assert.Equal(fill.RealisedPnl.Value, decimal.Parse(closed.PnLText.TrimStart('£'), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal((Direction.Buy, 1m), (confirmation.PositionPO.Position.Direction, confirmation.PositionPO.Position.Quantity.Value));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A trade of 1 placed from the ticket: its trade confirmation's results open the Positions tab.</summary>
    private static async Task<PositionsViewModel> TradeOneAndShowPositionsAsync(ConsoleView view, TradeTicketViewModel ticket)
    {
        ticket.Quantity = 1;
        await ticket.SimulateCommand.ExecuteAsync();
        await ticket.PlaceTransactionCommand.ExecuteAsync();
        for (var i = 0; i < 100 && view.Current is not TradeConfirmationViewModel; i++) await Task.Delay(50);
        await ((IMvxAsyncCommand)Assert.IsType<TradeConfirmationViewModel>(view.Current).ViewTransactionResultsCommand).ExecuteAsync();
        for (var i = 0; i < 200 && view.Current is not PortfolioViewModel; i++) await Task.Delay(50);
        var positions = (PositionsViewModel)Assert.IsType<PortfolioViewModel>(view.Current).PositionsViewModel;
        view.Handle("row 1");
        return positions;
    }

    /// <summary>A trade of 2 placed from the classic ticket of the first priced market (whose simulation shows no warning), once the
    /// positions' stream is subscribed; its trade confirmation.</summary>
    private static async Task<(ConsoleView View, TradeTicketViewModel Ticket, TradeConfirmationViewModel Confirmation)> TradeTwoFromTheTicketAsync()
    {
        await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
        // The pool's stream is subscribed a subscription delay after the pool starts.
        await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
        ticket.Quantity = 2;
        await ticket.SimulateCommand.ExecuteAsync();
        // The account covers the margin: no warning marks, so the ticket goes straight to the confirmation.
        Assert.False(ticket.AreExclamationMarksShown);
        await ticket.PlaceTransactionCommand.ExecuteAsync();

        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        for (var i = 0; i < 100 && view.Current is not TradeConfirmationViewModel; i++) await Task.Delay(50);
        return (view, ticket, Assert.IsType<TradeConfirmationViewModel>(view.Current));
    }

    /// <summary>A stop/limit order placed from the classic ticket opens the order confirmation on the order the server holds, at its level;
    /// its results open the portfolio's orders in place of the confirmation and the ticket.</summary>
    [Fact]
    public async Task OrderPlacedFromTheTicketOpensItsConfirmation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
            await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            await Mvx.IoCProvider.Resolve<ISwitchSegmentsCommandBuilder>().Get(ticket).ExecuteAsync(TransactionGeneralType.Order);
            ticket.Quantity = 2;
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 300 && view.Current is not OrderConfirmationViewModel; i++) await Task.Delay(50);
            var confirmation = Assert.IsType<OrderConfirmationViewModel>(view.Current);

            var order = Assert.Single(state.Orders(state.FindUser("ann")));
            Assert.Equal(ticket.TransactionResponse.OrderId, confirmation.TransactionResult.OrderId);
            Assert.Equal((order.Level, order.Quantity), (confirmation.OrderPrice, confirmation.OrderInfo.Quantity));
            Assert.Same(confirmation.OrderInfo, Assert.Single(confirmation.Items.OfType<FenvaRex.Mobile.Core.Options.Interfaces.IOrderInfo>()));

            // Its results are the portfolio's orders, opened over the root, the confirmation and the ticket gone.
            await ((IMvxAsyncCommand)confirmation.ViewTransactionResultsCommand).ExecuteAsync();
            for (var i = 0; i < 200 && view.Current is not PortfolioViewModel; i++) await Task.Delay(50);
            Assert.Equal(PortfolioScreen.Orders, confirmation.ResultsScreen);
            Assert.IsType<OrdersViewModel>(Assert.IsType<PortfolioViewModel>(view.Current).CurrentItem);
            Assert.DoesNotContain(view.NavigationStacks.Single(), s => s is OrderConfirmationViewModel or TradeTicketViewModel);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A trade placed from the mini ticket (the full-screen chart's) opens the mini trade confirmation on the position it opened.</summary>
    [Fact]
    public async Task MiniTradeOpensItsMiniConfirmation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, ticket) = await OpenMiniTicketAsync(TransactionGeneralType.Trade);
            // Without warning marks the ticket goes straight to the confirmation.
            ticket.MarginHandling.WithoutPriceExclamationMarks = true;
            ticket.Quantity = 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            for (var i = 0; i < 300 && view.Current is not TradeMiniConfirmationViewModel; i++) await Task.Delay(50);
            var confirmation = Assert.IsType<TradeMiniConfirmationViewModel>(view.Current);
            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal((position.MarketId, 2m), (confirmation.MarketPO.Id, confirmation.TransactionSummaryPO.Quantity.Value));
            var quantityRow = confirmation.TransactionConfirmationItems.OfType<OrderConfirmationOrderSummaryItemPO>().Single(item => item.Text == "Quantity");
            Assert.Equal(confirmation.TransactionSummaryPO.Quantity.FormattedValue, quantityRow.Value);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A stop/limit order placed from the mini ticket opens the mini order confirmation, whose rows give the order's level.</summary>
    [Fact]
    public async Task MiniOrderOpensItsMiniConfirmation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, ticket) = await OpenMiniTicketAsync(TransactionGeneralType.Order);
            ticket.Quantity = 2;
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            for (var i = 0; i < 300 && view.Current is not OrderMiniConfirmationViewModel; i++) await Task.Delay(50);
            var confirmation = Assert.IsType<OrderMiniConfirmationViewModel>(view.Current);
            var order = Assert.Single(state.Orders(state.FindUser("ann")));
            Assert.Equal(ticket.TransactionResponse.OrderId, confirmation.TransactionResult.OrderId);
            var priceRow = confirmation.TransactionConfirmationItems.OfType<OrderConfirmationOrderSummaryItemPO>().Single(item => item.Text == "Price");
            var placed = Assert.IsAssignableFrom<FenvaRex.Domain.Models.Interfaces.IOrder>(confirmation.TransactionResult);
            Assert.Equal((order.Level, placed.TriggerPrice.FormattedValue), (placed.TriggerPrice.Value, priceRow.Value));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The mini ticket of the first priced market's full-screen chart (opened from the row's menu), on the segment asked for,
    /// once the pools' streams are subscribed.</summary>
    private static async Task<(ConsoleView View, MiniTradeTicketViewModel Ticket)> OpenMiniTicketAsync(TransactionGeneralType segment)
    {
        var row = await TradeTicketTests.FirstPricedMarketRowAsync();
        await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
        await Mvx.IoCProvider.Resolve<IActiveOrdersPool>().GetActiveOrders().WaitAsync(TimeSpan.FromSeconds(20));
        await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        var menu = Mvx.IoCProvider.Resolve<IOpenMarketMenuCommandBuilder>().BuildCommand().ExecuteAsync(row);
        for (var i = 0; i < 100 && view.Current is not FullscreenChartViewModel; i++) { await Task.Delay(50); view.Handle("answer 2"); }
        await menu;
        var chart = Assert.IsType<FullscreenChartViewModel>(view.Current);
        chart.CurrentTransactionType = segment;
        return (view, Assert.IsType<MiniTradeTicketViewModel>(chart.MiniTradeTicketBaseViewModel));
    }
}
