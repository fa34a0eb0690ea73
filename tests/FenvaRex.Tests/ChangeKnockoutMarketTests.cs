using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Tests;

/// <summary>The knockout ticket's change of market: ChangeKnockoutMarketCommandBuilder, the trade ticket's command.</summary>
public class ChangeKnockoutMarketTests
{
    /// <summary>The knockout ticket moved to its paired market through its change-market command (which runs the ticket's) lists the
    /// paired market's levels, picks one of them, and the trade screen's knockout level follows (a refusal on the first market is gone);
    /// the trade placed then opens the position on the paired market on the server with its stop at that level, which the price's
    /// ticks below it leave open (a Bear level is hit as the price rises to it).</summary>
    [Fact]
    public async Task KnockoutTicketChangedToItsPairedMarketListsThatMarketsLevels()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var bull = state.Prices.Single(p => p.Market.Knockout && p.Market.BullBear == "Bull").Market;
            var bear = state.Prices.Single(p => p.Market.Id == bull.PairedMarket).Market;
            var (ticket, knockout) = await OpenKnockoutTicketAsync(bull.Id);
            Assert.All(knockout.KnockoutLevels, level => Assert.Equal(bull.Name, level.Symbol));
            // A Bull level above the price is refused.
            knockout.SelectedKnockoutLevel = knockout.KnockoutLevels.MaxBy(l => l.Value);
            for (var i = 0; i < 100 && !Equals(ticket.TradeViewModel.KnockoutTransactionOption.SelectedOption, knockout.SelectedKnockoutLevel.Value); i++)
                await Task.Delay(50);
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.NotEmpty(ticket.Errors);

            await knockout.ChangeKnockoutMarketCommand.ExecuteAsync();
            for (var i = 0; i < 100 && ticket.Errors.Any(); i++) await Task.Delay(50);
            Assert.Empty(ticket.Errors);

            Assert.Equal(bear.Id, knockout.MarketId);
            Assert.NotEmpty(knockout.KnockoutLevels);
            Assert.All(knockout.KnockoutLevels, level => Assert.Equal(bear.Name, level.Symbol));
            Assert.Contains(knockout.SelectedKnockoutLevel, knockout.KnockoutLevels);
            // The server refuses a Bear level below the price: the level furthest above it is picked, which the price's walk does not reach.
            knockout.SelectedKnockoutLevel = knockout.KnockoutLevels.MaxBy(l => l.Value);
            for (var i = 0; i < 100 && !Equals(ticket.TradeViewModel.KnockoutTransactionOption.SelectedOption, knockout.SelectedKnockoutLevel.Value); i++)
                await Task.Delay(50);
            Assert.Equal(knockout.SelectedKnockoutLevel.Value, ticket.TradeViewModel.KnockoutTransactionOption.SelectedOption);

            var level = knockout.SelectedKnockoutLevel.Value;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            var orders = state.Orders(state.FindUser("ann"));
            var opened = Assert.Single(orders, o => o.Type == OrderV2Type.Market);
            Assert.Equal(bear.Id, opened.MarketId);
            Assert.Equal(level, Assert.Single(orders, o => o.PositionId == opened.OrderId && o.Type == OrderV2Type.Stop).Level);
            await Task.Delay(1500);
            Assert.Single(state.Positions(state.FindUser("ann")), p => p.PositionId == opened.OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The knockout ticket switched to its paired market (and back) follows that market's live prices on its trade screen, the
    /// market it left no longer, and lists that market's levels from a price the server streamed since the switch (not the one the
    /// market was loaded or last streamed at), and picks by default the first level on
    /// its side of the price (above it for a Bear market, below for a Bull one), which the server takes.</summary>
    [Fact]
    public async Task KnockoutTicketChangedToItsPairedMarketListsLevelsFromItsLivePrice()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var ticked = new System.Collections.Concurrent.ConcurrentBag<(int, decimal)>();
        state.PriceTicked += price => ticked.Add((price.Market.Id, price.Offer));
        try
        {
            var bull = state.Prices.Single(p => p.Market.Knockout && p.Market.BullBear == "Bull").Market;
            var (ticket, knockout) = await OpenKnockoutTicketAsync(bull.Id);
            foreach (var (id, bear) in new[] { (bull.PairedMarket, true), (bull.Id, false) })
            {
                await Task.Delay(3000);
                ticked.Clear();
                await knockout.ChangeKnockoutMarketCommand.ExecuteAsync();
                Assert.Equal((id, knockout.MarketPO, true, false),
                    (knockout.MarketPO.Id, ticket.TradeViewModel.MarketPO, knockout.MarketPO.Subscribed, knockout.PairedMarket.Subscribed));
                var level = knockout.SelectedKnockoutLevel;
                Assert.Contains((id, level.Value + (bear ? -1 : 1) * level.PricePerPoint.GetValueOrDefault()), ticked);
                Assert.Equal(bear, level.Value > knockout.MarketPO.OfferValue);

                await ClosePositionTests.Until(() => Task.FromResult(Equals(ticket.TradeViewModel.KnockoutTransactionOption.SelectedOption, level.Value)));
                await ticket.PlaceTransactionCommand.ExecuteAsync();
                var opened = Assert.Single(state.Orders(state.FindUser("ann")), o => o.Type == OrderV2Type.Market && o.MarketId == id);
                Assert.Equal(level.Value, Assert.Single(state.Orders(state.FindUser("ann")), o => o.PositionId == opened.OrderId && o.Type == OrderV2Type.Stop).Level);
            }
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Opens the knockout market's ticket to buy, as a Markets row's Buy does, once its knockout part has its levels.</summary>
    private static async Task<(TradeTicketViewModel Ticket, KnockoutTradeTicketViewModel Knockout)> OpenKnockoutTicketAsync(int marketId)
    {
        var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(marketId);
        await Mvx.IoCProvider.Resolve<ISearchMarketNavigateToTradeAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
        var ticket = Assert.IsType<TradeTicketViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
        for (var i = 0; i < 100 && ticket.KnockoutTradeTicketViewModel is not { SelectedKnockoutLevel: not null, KnockoutUpDownMarketSelectionPO: not null }; i++)
            await Task.Delay(50);
        return (ticket, Assert.IsType<KnockoutTradeTicketViewModel>(ticket.KnockoutTradeTicketViewModel));
    }
}
