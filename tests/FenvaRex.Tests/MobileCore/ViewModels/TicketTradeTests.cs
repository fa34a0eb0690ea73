using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.ViewModels;

/// <summary>The classic ticket places its trades through the trade screen it hosts (its place command runs the trade action).</summary>
public class TicketTradeTests
{
    /// <summary>A market trade placed on the ticket opened from a market row is a position on the server, of the quantity the ticket handed its trade screen.</summary>
    [Fact]
    public async Task MarketTradeFromTheHostedTradeScreenOpensThePosition()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.Quantity = 3;
            await ticket.PlaceTransactionCommand.ExecuteAsync();

            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal((ticket.Market.Id, 3m), (position.MarketId, position.Quantity));
            Assert.Equal(3m, ((TradeViewModel)ticket.TradeViewModel).Quantity);
            Assert.Equal(position.PositionId, ticket.TransactionResponse.OrderId);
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
}
