/*
 * Drives the classic trade ticket against a logged-in app. One test opens the ticket through the
 * search screen's navigate-to-trade action and changes its knockout level. The other calls the
 * trade action directly and checks the position the server records. Both load the market through
 * the app's repository by the first priced market's id and stop the app in a finally block.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using MvvmCross;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class ClassicTicketTests
{
    /// <summary>A knockout level picked on the ticket is kept and the ticket simulates again; when the margin is handled without
    /// price marks the pick is dropped.</summary>
    [Fact]
    public async Task KnockoutLevelPickedIsKeptAndSimulatedUnlessMarginIsHandledWithoutPriceMarks()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // The presenter is the console view, so its Current property is the ticket that
            // navigation opened.
            await Mvx.IoCProvider.Resolve<ISearchMarketNavigateToTradeAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Buy));
            var ticket = Assert.IsType<TradeTicketViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            ticket.Quantity = 2;

            // The refresh is called by hand after each change to the level or to the margin
            // handling.
            ticket.KnockoutPrices.SelectedLevelId = 3;
            ticket.RefreshPropertiesDependentOnSelectedKnockoutLevel();
            // Polls up to five seconds for the ticket to report it is up to date again after the
            // new level.
            for (var i = 0; i < 100 && !ticket.IsUpToDate; i++) await Task.Delay(50);
            Assert.Equal(3, ticket.KnockoutPrices.SelectedLevelId);
            Assert.True(ticket.IsUpToDate);
            // The new simulation produced a margin for level 3 at quantity 2.
            Assert.NotNull(ticket.RequiredMargin);

            // With margin handled without price marks, the same refresh clears the picked level to
            // null.
            ticket.MarginHandling.WithoutPriceExclamationMarks = true;
            ticket.RefreshPropertiesDependentOnSelectedKnockoutLevel();
            Assert.Null(ticket.KnockoutPrices.SelectedLevelId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The container's trade action builds the request from the ticket's values and opens the position on the server.</summary>
    [Fact]
    public async Task TradeActionOpensThePositionOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            // Sells 2 through the trade action with no ticket shown.
            await Mvx.IoCProvider.Resolve<ITradeAction>().ExecuteGuarded(new PrepareTradeTicketParams(market, Direction.Sell, 2));

            // Exactly one position exists on the server, on this market with quantity 2. Its
            // direction is not checked.
            var position = Assert.Single(state.Positions(state.FindUser("ann")));
            Assert.Equal((market.Id, 2m), (position.MarketId, position.Quantity));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
