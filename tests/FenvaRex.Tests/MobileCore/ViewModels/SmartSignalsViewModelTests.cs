using FenvaRex.Domain.Enums;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Endpoints.Signals.DTO;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class SmartSignalsViewModelTests
{
    /// <summary>Accepting the signals T&amp;C opens the container-built signals screen; its load shows the server's signals as cards (a further batch brings no repeats), and favouriting a card saves it on the server.</summary>
    [Fact]
    public async Task AcceptedTermsOpenTheServersSignalsAndAFavouriteIsSavedOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IOnConfirmSignalsTermsAndConditionsAction>().ExecuteGuarded();
            var vm = Assert.IsType<SmartSignalsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);

            await vm.LoadSmartSignalsAction.ExecuteGuarded();

            var served = TradingServer.TradingState.Load<List<SignalDTO>>("signals.json");
            Assert.Equal(served.Select(s => s.SignalId).Order(), vm.Signals.Select(s => s.SmartSignal.SignalId).Order());
            // The next batch asks only for what changed since the newest signal: nothing new marks the list's end.
            await vm.TryLoadNextBatch();
            Assert.True(vm.ReachedEnd);
            Assert.Equal(served.Count, vm.CurrentSignalsCount);
            var card = vm.Signals.First(s => s.SmartSignal.SignalId == 802);
            Assert.Equal(served.Single(s => s.SignalId == 802).AvailableMarkets[0].Id, card.Market.Id);

            await Mvx.IoCProvider.Resolve<IAddSignalToFavouriteAction>().ExecuteGuarded(card);

            Assert.Contains((card.Market.Id, 802), state.FindUser("ann").FavouriteSignals);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A signal card's trade opens the classic ticket on the signal's market, in the signal's direction.</summary>
    [Fact]
    public async Task ASignalsTradeOpensTheTicketOnItsMarketAndDirection()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IOnConfirmSignalsTermsAndConditionsAction>().ExecuteGuarded();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var vm = Assert.IsType<SmartSignalsViewModel>(view.Current);
            await vm.LoadSmartSignalsAction.ExecuteGuarded();
            var card = vm.Signals.Single(s => s.SmartSignal.SignalId == 802);

            await card.NavigateToTradeFromSignalCommand.ExecuteAsync();

            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
            Assert.Equal((card.Market.Id, Direction.Sell), (ticket.Market.Id, ticket.Direction));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
