/*
 * Tests the V2 trade ticket's actions end to end. Each test except the last starts the app with a
 * logged-in user, resolves the action under test from the MvvmCross container, and checks both
 * what the action returns and the orders and positions the server's state records. The quote test
 * listens on the messenger for the confirmation that a transaction-keyed listener passes on, then
 * accepts that quote. The last test builds the navigation action by hand and records which
 * ticket's navigation received parameters. Each started server is stopped in a finally block, so a
 * failed assertion does not leave it running.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Domain.Factories.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace FenvaRex.Tests.MobileCore;

/// <summary>The V2 ticket's jobs, through the app the host starts and the stand-in server.</summary>
public partial class ActionsTests
{
    /// <summary>A V2 market order's simulation (its costs asked for) is answered by the server and places nothing.</summary>
    [Fact]
    public async Task AV2OrdersSimulationIsAnsweredAndPlacesNothing()
    {
        // Starts the app and logs in, returning the running server and the state it records orders
        // and positions in.
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // The market is loaded through the app's markets repository by the id of the first
            // priced market, so the action gets the app's own market model.
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // The call simulates a buy of 3 under a fresh transaction id. WaitAsync caps it at 15
            // seconds, so a hang fails the test instead of blocking the run.
            var answer = await Mvx.IoCProvider.Resolve<IRequestV2SimulationOnMarketOrderAction>()
                .ExecuteGuarded(new RequestV2SimulationMarketOrderParams(market, Direction.Buy, 3m, Guid.NewGuid())).WaitAsync(TimeSpan.FromSeconds(15));

            // The simulation must return an answer and still leave the user's server-side order
            // list empty, because a placed order would show up there.
            Assert.NotNull(answer);
            Assert.Empty(state.Orders(state.FindUser("ann")));
        }
        finally
        {
            // The one-second token bounds shutdown time, and this step runs even when an assertion
            // above throws.
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task AQuoteRequestedThroughTheActionIsAnsweredToTheTicketByItsTransactionAndAcceptingItFillsAtTheQuotedPrice()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // The first confirmation message completes this. TrySetResult ignores any later
            // messages instead of throwing.
            var quoted = new TaskCompletionSource<ViewTradeTicketV2RfqConfirmedMessage>();
            // The strong reference keeps the lambda subscribed until the token is disposed at the
            // end of the scope.
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ViewTradeTicketV2RfqConfirmedMessage>(m => quoted.TrySetResult(m), MvxReference.Strong);
            var transactionId = Guid.NewGuid();
            // The listener is started for this transaction id before the quote is requested, so
            // updates for that transaction can reach the ticket as the confirmation message.
            Mvx.IoCProvider.Resolve<IRfqV2UpdatesResponseHandler>().StartListening(transactionId);
            // This fixed pause gives the listener time to be in place before the request is sent.
            await Task.Delay(1000);

            // Requests a quote to buy 4 on the market under the same transaction id.
            await Mvx.IoCProvider.Resolve<IPlaceRfqOrderV2Action>().ExecuteGuarded(new PlaceRfqOrderV2ActionParams(transactionId, Direction.Buy, 4m, market, 15));
            var quote = await quoted.Task.WaitAsync(TimeSpan.FromSeconds(15));

            // The server records the quote request as an order under the transaction id, and
            // exactly one must exist.
            var asked = Assert.Single(state.Orders(ann), o => o.TransactionId == transactionId);
            // The message's quote id, price and transaction must equal the order's id, level and
            // transaction. The quote id is cast to int to compare with the order id.
            Assert.Equal((asked.OrderId, asked.Level, transactionId), ((int)quote.QuoteId, quote.Price, quote.TransactionId));
            // Asking for a quote opens no position.
            Assert.DoesNotContain(state.Positions(ann), p => p.TransactionId == transactionId);

            // Accepting uses a new transaction id, so the position it opens can be found apart
            // from the quote request.
            var acceptId = Guid.NewGuid();
            var filled = await Mvx.IoCProvider.Resolve<ITradeAgainstQuoteV2Action>()
                .ExecuteGuarded(new TradeAgainstQuoteV2ActionParams(acceptId, market, quote.Price.Value, quote.QuoteId)).WaitAsync(TimeSpan.FromSeconds(15));

            // The fill is a buy of 4 at the quoted price. The quantity comes from the quote
            // request, since the accept call passes none, and the action's returned order id
            // equals the quote id.
            var position = Assert.Single(state.Positions(ann), p => p.TransactionId == acceptId);
            Assert.Equal((market.Id, true, 4m, quote.Price.Value, quote.QuoteId), (position.MarketId, position.IsBuy, position.Quantity, position.Price, filled.OrderId));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task TheQuantityAValueBuysIsEstimatedAtTheMarketsPriceForTheDirectionAndNoneWithoutAValue()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            var estimate = Mvx.IoCProvider.Resolve<IGetEstimatedQuantityAction>();

            // The same value of 1000 is estimated for both directions.
            var bought = await estimate.ExecuteGuarded(new GetEstimatedQuantityActionParam(1000m, market, Direction.Buy));
            var sold = await estimate.ExecuteGuarded(new GetEstimatedQuantityActionParam(1000m, market, Direction.Sell));

            // A buy divides the value by the buy price and a sell by the sell price. For example,
            // a buy price of 125 and a sell price of 100 give estimates of 8 and 10.
            Assert.Equal((1000m / market.MarketPrice.BuyPrice, 1000m / market.MarketPrice.SellPrice), (bought, sold));
            // This holds only while the market's buy and sell prices differ.
            Assert.NotEqual(bought, sold);
            // A null value yields a null quantity, not zero.
            Assert.Null(await estimate.ExecuteGuarded(new GetEstimatedQuantityActionParam(null, market, Direction.Buy)));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task ACryptoOrdersSummaryIsItsValueAtTheMarketsPriceForTheDirectionWithItsFeesAndEmptyWithoutAQuantity()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            var summary = Mvx.IoCProvider.Resolve<ICalculateCryptoOrderSummaryAction>();
            var (buyPrice, sellPrice) = (market.MarketPrice.BuyPrice, market.MarketPrice.SellPrice);
            // Fees are fetched per direction, and the expectations below read them as percentages.
            var (buyFees, sellFees) = (market.GetFeesForDirection(Direction.Buy), market.GetFeesForDirection(Direction.Sell));

            // A buy of 2, measured in shares.
            var bought = await summary.ExecuteGuarded(new CalculateCryptoOrderSummaryV2ActionParameter(market, Direction.Buy, 2m, MarketOrderQuantityType.NumberOfShares));
            // A sell measured by value: 500 at an offered exchange rate of 2.
            var sold = await summary.ExecuteGuarded(new CalculateCryptoOrderSummaryV2ActionParameter(market, Direction.Sell, 500m, MarketOrderQuantityType.NotionalValue) { OrderOfferedExchangeRates = 2m });
            var none = await summary.ExecuteGuarded(new CalculateCryptoOrderSummaryV2ActionParameter(market, Direction.Buy, null, MarketOrderQuantityType.NumberOfShares));

            // By shares, the quantity stays 2, the value is 2 × the buy price, and the total adds
            // buyFees percent. For example, a price of 50 and fees of 1 give a value of 100 and a
            // total of 101.
            Assert.Equal((2m, 2m * buyPrice, 2m * buyPrice * (1 + buyFees / 100)), (bought.EstimatedQuantity, bought.EstimatedValue.Value, bought.TotalValue.Value));
            // By value, the quantity is 500 / the sell price and the value is 500 × the rate of 2
            // = 1000. The fees are |1000 × sellFees / 100| = |10 × sellFees|, and the total is
            // 1000 raised by sellFees percent. Rounding to 10 places absorbs the decimal error
            // from dividing and multiplying back.
            Assert.Equal((500m / sellPrice, 1000m, Math.Abs(10m * sellFees), 1000m * (1 + sellFees / 100)),
                (sold.EstimatedQuantity, Math.Round(sold.EstimatedValue.Value, 10), sold.Fees.Value, Math.Round(sold.TotalValue.Value, 10)));
            // A null quantity gives an empty summary.
            Assert.True(none.AreEmpty);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task TheTradeTicketOpensTheV2TicketForACashEquityUserAndTheClassicOneOtherwise()
    {
        // The market has id 42 and a web minimum size of 5, which is expected to become the V2
        // ticket's quantity.
        var market = F<IMarket>(("get_Id", _ => 42), ("get_WebMinSize", _ => (decimal?)5m));
        // Runs the navigation once for a user whose cash-equity role is the given flag. It returns
        // the parameters each ticket's navigation received, and the one not opened stays null.
        async Task<(ITradeTicketV2ViewModelParams V2, ITransactionPrepareParams Classic)> OpenAsync(bool cashEquity)
        {
            (ITradeTicketV2ViewModelParams V2, ITransactionPrepareParams Classic) opened = default;
            var user = F<IUser>(("get_Roles", _ => F<IUserRoles>(("get_IsCashEquityUser", _ => cashEquity))));
            await Guarded(new NavigateToTradeTicketAction(
                F<INavigateToViewModelAction<TradeTicketViewModel, ITransactionPrepareParams>>(("ExecuteGuarded", a => { opened.Classic = (ITransactionPrepareParams)a[0]; return Task.CompletedTask; })),
                F<INavigateToViewModelAction<TradeTicketV2ViewModel, ITradeTicketV2ViewModelParams>>(("ExecuteGuarded", a => { opened.V2 = (ITradeTicketV2ViewModelParams)a[0]; return Task.CompletedTask; })),
                F<IUserRepository>(("GetUser", _ => user)))).ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell));
            // Exactly one of the two fields is expected to be set, depending on the role.
            return opened;
        }

        var cashEquity = await OpenAsync(true);
        var cfd = await OpenAsync(false);

        // For a cash-equity user, only the V2 ticket opens, carrying the market, the sell
        // direction and the quantity 5 taken from the web minimum size.
        Assert.Equal((market, Direction.Sell, 5m), (cashEquity.V2.Market, cashEquity.V2.Direction, cashEquity.V2.Quantity));
        Assert.Null(cashEquity.Classic);
        // For any other user, only the classic ticket opens, on the same market.
        Assert.Equal((null, market), (cfd.V2, cfd.Classic.Market));
    }
}
