/*
 * Drives the logged-in app through its console view to check four things: a smart signal card's
 * more-menu, the research screen, an aggregated position row's edit command, and two UI library
 * pages. Each test resolves services from the MvvmCross container and acts on the current view
 * model. It then reads `ConsoleView.Current` or the captured console text, and the shared `Until`
 * helper polls for results that arrive asynchronously.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.UILibrary.Root;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using MvvmCross.Navigation;
using FenvaRex.Mobile.Core.Actions.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.SmartSignals.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Presenters;

namespace FenvaRex.Tests;

public class SignalsResearchAndLibraryPagesTests
{
    /// <summary>A signal card's more-menu shows the signal's sheet: "place trade" opens the ticket on the signal's market and
    /// direction, "open chart" the full-screen chart of its market.</summary>
    [Fact]
    public async Task ASignalsMenuOpensItsTradeOrItsChart()
    {
        // The more-menu prints its options into this captured text, so PickAsync reads it to know
        // when to answer.
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            // Accepting the signals terms is what leaves the signals screen current, which the
            // next line asserts.
            await Mvx.IoCProvider.Resolve<IOnConfirmSignalsTermsAndConditionsAction>().ExecuteGuarded();
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var signals = Assert.IsType<SmartSignalsViewModel>(view.Current);
            // Signals load asynchronously after the screen opens, so selecting the card before
            // then would find none.
            await Until(() => signals.CurrentSignalsCount > 0);
            var card = signals.Signals.Single(s => s.SmartSignal.SignalId == 802);

            async Task<object> PickAsync(string option, Func<object, bool> opened)
            {
                // Only text written after this length is searched, so the menu printed by the
                // first pick cannot satisfy the second pick's wait.
                var shown = output.ToString().Length;
                // Not awaited here because the command waits for the menu's answer, and awaiting
                // it first would block before the answer is given.
                var menu = ((IMvxAsyncCommand<ISmartSignalPO>)card.OpenMoreMenuCommand).ExecuteAsync(card);
                // The option 2 line is printed once the whole menu is out, so the answer reaches a
                // menu that is ready to read it.
                await Until(() => output.ToString()[shown..].Contains("** answer 2 = Open chart"));
                view.Handle($"answer {option}");
                await menu;
                // The screen opens after the command returns, so its type is polled rather than
                // read at once.
                await Until(() => opened(view.Current));
                return view.Current;
            }

            var ticket = (TradeTicketViewModel)await PickAsync("1", screen => screen is TradeTicketViewModel);
            // Market and direction are compared as one tuple, and for this signal the ticket must
            // open on its market with a sell direction.
            Assert.Equal((card.Market.Id, Direction.Sell), (ticket.Market.Id, ticket.Direction));
            var chart = (FullscreenChartViewModel)await PickAsync("2", screen => screen is FullscreenChartViewModel);
            Assert.Equal(card.Market.Id, chart.Market.Id);
        }
        finally
        {
            // The one-second token bounds the server's shutdown so a stuck stop cannot hang the
            // test run.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The research screen, opened after the log-in, shows the account's research links (from the server's interesting
    /// items) as its one section.</summary>
    [Fact]
    public async Task TheResearchScreenShowsTheAccountsResearchLinks()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<MarketAnalysisViewModel>();

            var research = Assert.IsType<MarketAnalysisViewModel>(view.Current);
            var section = Assert.Single(research.SectionItems);
            Assert.Equal(["Technical Insights", "Chart Patterns"], section.MenuItems.OfType<IMenuItemPO>().Select(item => item.Text));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An aggregated position row's edit command reloads the open positions of its market and direction and opens their
    /// details screen.</summary>
    [Fact]
    public async Task AnAggregatedPositionRowsEditCommandOpensItsDetails()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create([position]);
            // The fake answers by member name: property getters arrive as "get_" plus the property
            // name, and any other member returns null.
            var row = Fake<IPositionsAggregatePO>.Of((m, _) => m.Name switch
            {
                "get_PositionsAggregate" => aggregate,
                "get_MarketId" => position.Market.Id,
                "get_Direction" => position.Direction,
                _ => null,
            });

            var edit = Mvx.IoCProvider.Resolve<IPositionsAggregateEditCommandBuilder>().BuildCommand();
            // Bounded to 20 seconds so a reload that never finishes fails the test instead of
            // hanging it.
            await edit.ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));

            var details = Assert.IsType<PositionDetailsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current);
            Assert.Equal(position.OrderId, details.PositionsAggregate.Positions.Single().OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>From the log-in screen, the UI library's Icons entry opens the icons page, which lists the icon keys.</summary>
    [Fact]
    public async Task TheLibrarysIconsPageListsTheIcons()
    {
        // There is no log-in here, so the host starts on the log-in screen. The writer is
        // synchronized because the view may write from more than one thread.
        var view = new ConsoleView(TextWriter.Synchronized(new StringWriter()));
        HostStart.Start(view);

        await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
        var library = Assert.IsType<UILibraryViewModel>(view.Current);
        await library.Items.Single(i => i.Title == "Icons").ClickCommand.ExecuteAsync();

        var icons = Assert.IsType<UILibraryIconsViewModel>(view.Current);
        Assert.Contains("BriefCaseIcon", icons.IconsPathsCollection.Select(icon => icon.ImagePath));
    }

    /// <summary>The UI library's Snackbars page publishes its sample snackbar, which the head's snackbar observer shows.</summary>
    [Fact]
    public async Task TheLibrarysSnackbarsPageShowsItsSnackbar()
    {
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);

        await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
        await Assert.IsType<UILibraryViewModel>(view.Current).Items.Single(i => i.Title == "Snackbars").ClickCommand.ExecuteAsync();
        await Assert.IsType<UILibrarySnackbarsViewModel>(view.Current).PublishSnackbarCommand.ExecuteAsync();

        // The snackbar is shown asynchronously, so its rendered text is polled in the console
        // output.
        await Until(() => output.ToString().Contains("(snackbar) BODY TEXT<br /> Some Placeholder text"));
    }

    /// <summary>
    /// Polls every 50 ms up to 10000 ms of counted delay (200 checks), then asserts once more so a
    /// condition still false fails the test. For example, a condition true at the third check
    /// returns after two delays.
    /// </summary>
    private static async Task Until(Func<bool> condition)
    {
        for (var waited = 0; !condition() && waited < 10000; waited += 50)
            await Task.Delay(50);
        Assert.True(condition());
    }
}
