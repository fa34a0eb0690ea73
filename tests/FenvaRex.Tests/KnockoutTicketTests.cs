/*
 * Two tests start the app and log in through a shared helper, then drive trade-ticket view models
 * resolved from the MvvmCross container and check them against the server's trading state. The
 * first switches an opened ticket to its order segment, answers the more menu's dialog, and places
 * an order whose level and quantity the state must hold. The second fills a levels screen for the
 * first priced market row from a made-up quote and checks the distance and selection rules. Each
 * test stops the app in a finally block, so a failed assertion still releases the server.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Host;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Transaction;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.Knockouts;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests;

/// <summary>The ticket's own commands (the ticket builders), through the ticket opened from a market row.</summary>
public class KnockoutTicketTests
{
    /// <summary>The segment command shows the order segment: the ticket's more menu then acts on the order screen (not the trade screen),
    /// and the order placed is on the server.</summary>
    [Fact]
    public async Task SegmentCommandShowsOrdersAndTheMoreMenuFollowsTheSegment()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ticket = await TradeTicketTests.OpenTicketFromMarketRowAsync();
            await Mvx.IoCProvider.Resolve<ISwitchSegmentsCommandBuilder>().Get(ticket).ExecuteAsync(TransactionGeneralType.Order);
            Assert.Equal(TransactionGeneralType.Order, ticket.TransactionGeneralType);

            var menu = Mvx.IoCProvider.Resolve<IOpenTransactionMoreMenuCommandBuilder>()
                .AttachDataContext(ticket).AttachActionSource(ActionSource.UserInteraction).BuildCommand().ExecuteAsync();
            // The menu waits on a dialog choice, so this polls up to 100 times at 50 ms (about 5
            // s), answering "answer 0" until the menu's task completes.
            for (var i = 0; i < 100 && !menu.IsCompleted; i++)
            {
                await Task.Delay(50);
                ((ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>()).Handle("answer 0");
            }
            await menu;
            Assert.True(ticket.OrderViewModel.IsAdvancedTicket);
            Assert.False(ticket.TradeViewModel.IsAdvancedTicket);

            ticket.Quantity = 2;
            // Half the current bid puts the level well below the market: a bid of 100 gives 50.
            ticket.OrderPrice = state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            // Assert.Single fails if ann holds any other order, so this relies on a freshly
            // started state.
            var order = Assert.Single(state.Orders(state.FindUser("ann")));
            Assert.Equal((ticket.OrderPrice, 2m), (order.Level, order.Quantity));
        }
        finally
        {
            // The token cancels after 1000 ms, so the stop waits about a second at most.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The levels screen's list: levels the server's minimum knockout distance away from the ask and further, the one at the
    /// quote's price per point picked.</summary>
    [Fact]
    public async Task KnockoutLevelsKeepTheServersMinimumDistanceAndTheQuotesLevelIsPicked()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var row = await TradeTicketTests.FirstPricedMarketRowAsync();
            // The expected minimum distance is ten spreads: a spread of 0.5 gives 5.
            var minDistance = state.Prices.Single(p => p.Market.Id == row.Id).Market.Spread * 10;
            var levels = (KnockoutLevelsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(KnockoutLevelsViewModel));
            levels.MarketPO = row;

            // The buy side's price per point is three minimum distances (15 in the example above),
            // and the sell side is left empty.
            var quote = new MarketKnockoutQuote { Buy = new KnockoutQuoteSide { PricePerPoint = 3 * minDistance }, Sell = new KnockoutQuoteSide() };
            await Mvx.IoCProvider.Resolve<IInitializeKnockoutLevelsListAction>().AttachDataContext(levels)
                .ExecuteGuarded(new KnockoutLevelsShouldSelectDefaultParam(true) { Market = row, Direction = Direction.Buy, MarketKnockoutQuote = quote });

            Assert.NotEmpty(levels.KnockoutLevels);
            // The check uses the absolute difference, so a level on either side of the offer
            // passes only if it is at least minDistance away.
            Assert.All(levels.KnockoutLevels, level => Assert.True(Math.Abs(level.Value - row.OfferValue) >= minDistance));
            Assert.Equal(3 * minDistance, levels.SelectedKnockoutLevel.PricePerPoint);
            // Exactly one level may be flagged selected, and it must be the same instance as
            // SelectedKnockoutLevel.
            Assert.Same(levels.SelectedKnockoutLevel, Assert.Single(levels.KnockoutLevels, level => level.IsSelected));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
