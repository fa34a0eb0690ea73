using FenvaRex.Domain.Enums;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SmartSignalsViewModelTests
{
    /// <summary>The Account tab's Smart signals item first asks a new user to accept the signals T&amp;C; accepting opens the
    /// container-built signals screen with the server's signals as cards (a further batch brings no repeats).</summary>
    [Fact]
    public async Task AcceptedTermsOpenTheServersSignals()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
            var opening = menu.Items.SelectMany(s => s.MenuItems).OfType<IMenuItemPO>().Single(item => item.Text == "Smart signals").ActionCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !output.ToString().Contains("** answer 1"); i++) await Task.Delay(50);
            Assert.Contains("** answer 1", output.ToString());
            view.Handle("answer 1");
            await opening;

            var vm = Assert.IsType<SmartSignalsViewModel>(view.Current);
            for (var i = 0; i < 100 && vm.CurrentSignalsCount == 0; i++) await Task.Delay(50);
            var served = TradingServer.TradingState.Load<List<SignalDTO>>("signals.json");
            Assert.Equal(served.Select(s => s.SignalId).Order(), vm.Signals.Select(s => s.SmartSignal.SignalId).Order());
            // The next batch asks only for what changed since the newest signal: nothing new marks the list's end.
            await vm.TryLoadNextBatch();
            Assert.True(vm.ReachedEnd);
            Assert.Equal(served.Count, vm.CurrentSignalsCount);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A signal card's trade opens the classic ticket on the signal's market, in the signal's direction, and saves the
    /// signal among the user's favourites on the server.</summary>
    [Fact]
    public async Task ASignalsTradeOpensTheTicketOnItsMarketAndDirectionAndFavouritesIt()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IOnConfirmSignalsTermsAndConditionsAction>().ExecuteGuarded();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var vm = Assert.IsType<SmartSignalsViewModel>(view.Current);
            for (var i = 0; i < 100 && vm.CurrentSignalsCount == 0; i++) await Task.Delay(50);
            var card = vm.Signals.Single(s => s.SmartSignal.SignalId == 802);

            await card.NavigateToTradeFromSignalCommand.ExecuteAsync();

            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
            Assert.Equal((card.Market.Id, Direction.Sell), (ticket.Market.Id, ticket.Direction));
            for (var i = 0; i < 100 && !state.FindUser("ann").FavouriteSignals.Contains((card.Market.Id, 802)); i++) await Task.Delay(50);
            Assert.Contains((card.Market.Id, 802), state.FindUser("ann").FavouriteSignals);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A triggered signal's card is live and shows its market and direction, its entry price, the time left to its
    /// expiry and how much of its time has gone by, which the screen's timer moves on; a signal not yet triggered is not live.</summary>
    [Fact]
    public async Task ATriggeredSignalsCardIsLiveAndTheScreensTimerMovesItsTimeOn()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IOnConfirmSignalsTermsAndConditionsAction>().ExecuteGuarded();
            var vm = Assert.IsType<SmartSignalsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            for (var i = 0; i < 100 && vm.CurrentSignalsCount == 0; i++) await Task.Delay(50);
            var card = vm.Signals.Single(s => s.SmartSignal.SignalId == 802);
            var shown = card.FormattedRemainingTime;
            for (var i = 0; i < 100 && card.FormattedRemainingTime == shown; i++) await Task.Delay(50);

            Assert.NotSame(shown, card.FormattedRemainingTime);
            Assert.Matches(@"^\d+d \d+h \d+m$", card.FormattedRemainingTime.FullText);
            Assert.InRange(card.TimeframeBarFillPercentage, 1, 99);
            Assert.Equal((true, "UK 100 Sell"), (card.IsLive, card.FormattedSignalTitle.FullText));
            Assert.StartsWith("8,120.0", card.FormattedEntryPriceAndDistance.FullText);
            Assert.False(vm.Signals.Single(s => s.SmartSignal.SignalId == 803).IsLive);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
