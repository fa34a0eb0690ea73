/*
 * Drives the app's V2 trade ticket against a test server in two ways. The first test places a
 * quote order through the ticket, reads and accepts the quote, and checks the server's position.
 * It then sends a quote to sell more than the holding and checks that the refusal shows in the
 * captured output. The second test builds a crypto market order directly through the app's
 * factories, then checks its validation and its summary as the quantity changes, calling
 * CalculateOrderSummary after each change. Every test stops its server in finally, so a failed
 * assertion still shuts it down.
 */
using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Validators.ValidationProperties.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.MobileCore.ViewModels;
using FluentValidation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Converters;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The V2 ticket's quote (RFQ) and crypto orders, made by the app's factories, through the app the host starts and
/// the stand-in server.</summary>
public class TradeTicketV2RfqAndCryptoOrderTests
{
    /// <summary>Cara's V2 ticket's quote (RFQ) order, placed by the ticket's place command, opens the quote screen (its info names the market); its accepted quote
    /// opens the position at the quoted price and the ticket goes to her portfolio. The quote's rows read their texts, and its costs (the
    /// shares' value at the quoted price, and the total with the commission on it). A quote to sell 5, more than the 2 she holds, is refused
    /// by the server, whose reason the error dialog shows.</summary>
    [Fact]
    public async Task AnRfqOrderOpensTheQuoteScreenWhoseAcceptedQuoteOpensThePositionAtTheQuotedPrice()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            // Captures what the host writes, so the refusal's error text can be searched for near
            // the end of the test.
            var output = new ConsoleOutput();
            var view = await CashEquityTradeV2Tests.LogInAsync(url, "cara", "cara-pass-1", output.Writer);
            var cara = state.FindUser("cara");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // Subscribes to the account's V2 order stream here rather than waiting for the
            // log-in's background start, so the server's changes to orders reach the app.
            await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            // Picks the quote tab by its type; Single fails if the ticket offers none or more than
            // one.
            ticket.TradeTicketOrderTypesPO.SelectedCollectionItem = ticket.TradeTicketOrderTypesPO.CollectionItems.OfType<ITradeTicketCashEquityRfqOrderPO>().Single();
            ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = 2m;
            await Task.Delay(1000);

            // Not awaited: placing stays pending until the quote is accepted below, so the loop
            // meanwhile polls for the quote screen.
            var placing = ticket.PlaceTradeCommand.ExecuteAsync();
            RfqOrderV2ConfirmationViewModel screen = null;
            // Polls up to 300 × 50 ms = 15 s; screen keeps the last cast, so it is null if the
            // quote screen never appears, and the next lookup fails.
            for (var i = 0; i < 300 && (screen = view.Current as RfqOrderV2ConfirmationViewModel)?.Price == null; i++) await Task.Delay(50);

            // The server's order carrying the screen's transaction id is the quote request, and
            // its Level is the quoted price.
            var asked = Assert.Single(state.Orders(cara), o => o.TransactionId == screen.TransactionId);
            Assert.Equal(asked.Level, screen.Price.Value);
            Assert.Equal($"Quote for {market.Name}", screen.InfoFormattedText.FullText);
            Assert.Equal(new[] { "Quantity", "Price", "Time left" }, screen.OrderSummaryViewSummary.Select(row => row.Title));
            // Parses the last space-separated word of a row's value as an invariant number, so
            // "GBP 1,234.50" gives 1234.50; returns null while the row is absent.
            decimal? Row(string title) => screen.OrderSummaryItems?.SingleOrDefault(row => row.Title == title)?.Value is { } value
                ? decimal.Parse(value.Split(' ').Last(), NumberStyles.Number, CultureInfo.InvariantCulture) : null;
            for (var i = 0; i < 100 && Row("Total") == null; i++) await Task.Delay(50);
            // With a level of 10, the shares are worth 20 and the total is 20 × 1.001 = 20.02,
            // rounded to two places.
            Assert.Equal((2 * asked.Level, Math.Round(2 * asked.Level.Value * 1.001m, 2)), (Row("Value of shares"), Row("Total")));
            // No 2-share position exists yet, because the quote has not been accepted.
            Assert.DoesNotContain(state.Positions(cara), p => p.MarketId == market.Id && p.Quantity == 2m);

            // Accepting the quote lets the pending place command finish.
            await ((IMvxAsyncCommand)screen.SubmitCommand).ExecuteAsync();
            await placing.WaitAsync(TimeSpan.FromSeconds(15));

            var position = Assert.Single(state.Positions(cara), p => p.MarketId == market.Id && p.Quantity == 2m);
            Assert.Equal((true, asked.Level), (position.IsBuy, position.Price));
            for (var i = 0; i < 200 && view.Current is not PortfolioViewModel; i++) await Task.Delay(50);
            Assert.IsType<PortfolioViewModel>(view.Current);

            // The second ticket sells from the 2 held shares, with a quote quantity of 5.
            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell));
            ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            ticket.TradeTicketOrderTypesPO.SelectedCollectionItem = ticket.TradeTicketOrderTypesPO.CollectionItems.OfType<ITradeTicketCashEquityRfqOrderPO>().Single();
            ticket.TradeTicketOrderTypesPO.TransactionOrders.Bet = 5m;
            await Task.Delay(1000);
            placing = ticket.PlaceTradeCommand.ExecuteAsync();
            for (var i = 0; i < 300 && (view.Current as RfqOrderV2ConfirmationViewModel)?.Price == null; i++) await Task.Delay(50);
            await ((IMvxAsyncCommand)((RfqOrderV2ConfirmationViewModel)view.Current).SubmitCommand).ExecuteAsync();
            // Polls the captured output for up to 10 s for the server's reason.
            for (var i = 0; i < 200 && !output.ToString().Contains("** Error: The sell of 5"); i++) await Task.Delay(50);
            Assert.Contains("** Error: The sell of 5", output.ToString());
            // The refused sell leaves the holding at 2.
            Assert.Equal(2m, Assert.Single(state.Positions(cara)).Quantity);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    [Fact]
    public async Task ACryptoOrderBelowTheMinimumIsRefusedAndItsSummaryIsItsValueAtTheMarketsPriceForTheSideAndEmptyOnceTheQuantityIsCleared()
    {
        // Starts the server and logs in through another test class's helper, which returns no
        // view, so this test drives the factories directly.
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            var marketPO = await Mvx.IoCProvider.Resolve<IMarketPOFactory>().Create(market.Id);
            var selection = new MarketDirectionSelectionPO(marketPO, TransactionOutput.Trade, Direction.Sell);
            var order = Mvx.IoCProvider.Resolve<ITradeTicketCryptoMarketOrderPOFactory>().Create(selection, true);
            var summary = order.OrderSummaryPO;

            ((ITradeTicketOrderTypePOBase)order).Quantity = market.WebMinSize / 2;
            var properties = (ICryptoValidationProperties)order;
            // Builds the app's crypto validator directly so the error code can be read, then
            // checks that placing yields null for the same quantity.
            var refusal = Mvx.IoCProvider.Resolve<IValidatorFactory<ICryptoValidationProperties>>().Create(properties)
                .Validate(new ValidationContext<ICryptoValidationProperties>(properties));
            Assert.Equal("QuantityErrorValueTooSmall", Assert.Single(refusal.Errors).ErrorCode);
            Assert.Null(await order.PlaceTransactionAsync(market, Direction.Sell));

            ((ITradeTicketOrderTypePOBase)order).Quantity = 3m;
            // The summary is recalculated only on this call and fills asynchronously, so
            // EstimatedValue is polled for up to 5 s.
            order.CalculateOrderSummary();
            for (var i = 0; i < 100 && summary.EstimatedValue == null; i++) await Task.Delay(50);

            // Uses the account currency's decimal digits, or 2 if no currency is found.
            var decimals = Mvx.IoCProvider.Resolve<ICurrencyRepository>().FindAccountCurrency()?.DecimalDigits ?? 2;
            // The sell side uses SellPrice: a price of 1.5 gives 3 × 1.5 = 4.50 with two digits in
            // the current culture; StartsWith allows text after the number.
            Assert.StartsWith((3m * market.MarketPrice.SellPrice).ToString("N" + decimals, CultureInfo.CurrentCulture), summary.EstimatedValue);
            Assert.NotNull(summary.TotalValue);
            // The converter hands back the very summary object that the order holds.
            Assert.Same(summary, ((IMvxValueConverter)new TradeTicketOrderTypeToOrderSummaryV2Converter()).Convert(order, typeof(object), null, CultureInfo.InvariantCulture));

            ((ITradeTicketOrderTypePOBase)order).Quantity = null;
            order.CalculateOrderSummary();

            // Clearing the quantity empties both values and stops the refresh.
            Assert.Equal((null, null, false), (summary.EstimatedValue, summary.TotalValue, summary.IsOrderSummaryRefreshing));
        }
        finally
        {
            // The one-second token limits how long the shutdown can take.
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
