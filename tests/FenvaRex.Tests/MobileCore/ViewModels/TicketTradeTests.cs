using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests.MobileCore.ViewModels;

/// <summary>The classic ticket places its trades through the trade screen it hosts (its place command runs the trade action).</summary>
public class TicketTradeTests
{
    /// <summary>A market trade placed on the ticket opened from a market row is a position on the server, of the quantity the ticket handed its trade screen,
    /// and in the open positions pool (the orders stream's change reloads it).</summary>
    [Fact]
    public async Task MarketTradeFromTheHostedTradeScreenOpensThePosition()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            Assert.Empty(await pool.GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20)));
            // The pool's stream is subscribed a subscription delay after the pool starts.
            await Task.Delay(2 * Mvx.IoCProvider.Resolve<ITimeSpanProvider>().GetTimeSpanFor(TimeSpanType.SubscriptionDelay));
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 3;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal((ticket.Market.Id, 3m), (position.MarketId, position.Quantity));
            Assert.Equal(3m, ((TradeViewModel)ticket.TradeViewModel).Quantity);
            Assert.Equal(position.PositionId, ticket.TransactionResponse.OrderId);
            for (var i = 0; i < 200 && !(await pool.GetOpenPositions()).Any(); i++) await Task.Delay(50);
            Assert.Equal(position.PositionId, Assert.Single(await pool.GetOpenPositions()).OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With the pre-submit message on in the client's preferences, a trade placed on the ticket first shows the trade's message;
    /// its submit places the trade.</summary>
    [Fact]
    public async Task PreSubmitMessageShowsBeforeTheTradeAndItsSubmitPlacesIt()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IClientPreferencesRepository>().Save(PreferenceKeysStrings.ShowTradeOrderConfirmationsPrefKey, true);
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 2;
            var place = ticket.PlaceTransactionCommand.ExecuteAsync();

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            for (var i = 0; i < 100 && view.Current is not TradeOrderConfirmationMessageViewModel; i++) await Task.Delay(50);
            var message = Assert.IsType<TradeOrderConfirmationMessageViewModel>(view.Current);
            Assert.NotEmpty(message.InfoFormattedText.FullText);
            Assert.Empty(state.Positions(state.FindUser("ann")));
            await ((IMvxAsyncCommand)message.SubmitCommand).ExecuteAsync();
            await place;
            Assert.Equal(2m, Assert.Single(state.Positions(state.FindUser("ann"))).Quantity);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The trade validator refuses a quantity below the market's minimum: the trade action does not run.</summary>
    [Fact]
    public async Task TradeValidatorRefusesAQuantityBelowTheMinimum()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = ticket.Market.WebMinSize / 2;

            Assert.False(ticket.TradeViewModel.PlaceTransactionCommand.CanExecute(null));
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.Empty(state.Positions(state.FindUser("ann")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A Sell ticket's ticked stop loss and take profit go out with its trade and are held on its position; a stop below
    /// the price (the wrong side for a Sell) is refused by the ticket, nothing placed.</summary>
    [Fact]
    public async Task TicketsStopLossAndTakeProfitAreHeldOnThePositionAndAWrongSideStopIsRefused()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Direction = Direction.Sell;
            var trade = (TradeViewModel)ticket.TradeViewModel;
            var price = Math.Round(state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid);
            trade.StopLossOption.IsSelected = trade.TakeProfitOption.IsSelected = true;
            trade.StopLossOption.PriceValue = price - 200;
            trade.TakeProfitOption.PriceValue = price - 300;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.Empty(state.Positions(ann));

            trade.StopLossOption.PriceValue = price + 200;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            var position = Assert.Single(state.Positions(ann));
            Assert.False(position.IsBuy);
            var orders = state.Orders(ann).Where(o => o.PositionId == position.PositionId);
            Assert.Equal(price + 200, Assert.Single(orders, o => o.Type == OrderV2Type.Stop).Level);
            Assert.Equal(price - 300, Assert.Single(orders, o => o.Type == OrderV2Type.Limit).Level);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The order validator refuses a stop/limit order below the market's minimum quantity: the create order action does not run,
    /// and the ticket shows the order screen's quantity error.</summary>
    [Fact]
    public async Task OrderValidatorRefusesAnOrderBelowTheMinimum()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.TransactionGeneralType = Mobile.Core.Enums.TransactionGeneralType.Order;
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            ticket.Quantity = ticket.Market.WebMinSize / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            Assert.Empty(state.Orders(state.FindUser("ann")));
            Assert.Null(ticket.TransactionResponse);
            Assert.NotNull(ticket.QuantityError);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
