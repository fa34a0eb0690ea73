using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;

namespace FenvaRex.Tests;

/// <summary>The knockout ticket: the knockout part a knockout market's trade ticket opens with.</summary>
public class KnockoutTradeTicketTests
{
    /// <summary>A knockout market's ticket opens with its knockout part and its levels; the levels screen lists them, the ticket's level selected; a level picked on it (the
    /// select-level command) is the trade screen's knockout level, and the trade placed opens the position on the server with its
    /// stop at that level. The ticket's own side has its minimum distance; a level above the price is refused by the server, the
    /// ticket shows the refusal until a level is picked and simulated again, and places again.</summary>
    [Fact]
    public async Task LevelPickedOnTheKnockoutTicketIsTheStopOfTheTradePlaced()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Single(p => p.Market.Knockout && p.Market.BullBear == "Bull").Market.Id);
            await Mvx.IoCProvider.Resolve<ISearchMarketNavigateToTradeAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
            for (var i = 0; i < 100 && ticket.KnockoutTradeTicketViewModel?.SelectedKnockoutLevel == null; i++) await Task.Delay(50);
            var knockout = Assert.IsType<KnockoutTradeTicketViewModel>(ticket.KnockoutTradeTicketViewModel);
            Assert.True(ticket.ShowKnockoutViewModel.Value);
            Assert.Equal(market.Name, knockout.MarketName.Instrument);

            for (var i = 0; i < 100 && knockout.MinDistance == null; i++) await Task.Delay(50);
            Assert.NotNull(knockout.MinDistance);

            async Task PickAsync(FenvaRex.Mobile.Core.PresentationObjects.Knockouts.Interfaces.IKnockoutLevelPO level)
            {
                var select = ((MvvmCross.Commands.IMvxAsyncCommand)knockout.SelectKnockoutLevelCommand).ExecuteAsync();
                for (var i = 0; i < 100 && view.Current is not KnockoutLevelsViewModel; i++) await Task.Delay(50);
                var levels = Assert.IsType<KnockoutLevelsViewModel>(view.Current);
                Assert.Equal(knockout.KnockoutLevels, levels.KnockoutLevels);
                Assert.Same(knockout.SelectedKnockoutLevel, levels.SelectedKnockoutLevel);
                levels.KnockoutLevelClickedCommand.Execute(level);
                await levels.DoneCommand.ExecuteAsync();
                await select;
                Assert.Same(level, knockout.SelectedKnockoutLevel);
                Assert.Equal(level.Value, ticket.TradeViewModel.KnockoutTransactionOption.SelectedOption);
            }

            await PickAsync(knockout.KnockoutLevels.Last(l => l.Value > knockout.MarketPO.OfferValue));
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.Equal("A Bull knockout level must be below the price.", Assert.Single(ticket.Errors).ErrorMessage);
            Assert.Empty(state.Orders(state.FindUser("ann")));

            var level = knockout.KnockoutLevels.First(l => l.Value < knockout.MarketPO.OfferValue && l != knockout.SelectedKnockoutLevel);
            await PickAsync(level);
            await ticket.SimulateCommand.ExecuteAsync();
            Assert.Empty(ticket.Errors);
            ticket.Quantity = 2;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            // The server's orders stay after the price's moves knock the position out (its stop triggered).
            var orders = state.Orders(state.FindUser("ann"));
            var opened = Assert.Single(orders, o => o.Type == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Market);
            Assert.Equal((market.Id, 2m), (opened.MarketId, opened.Quantity));
            var stop = Assert.Single(orders, o => o.PositionId == opened.OrderId && o.Type == SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Stop);
            Assert.Equal(level.Value, stop.Level);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
