/*
 * Opens three of the UI library's sample pages after logging in, going from the log-in view
 * model's library tap through each page's entry in the list, and checks the page the console view
 * shows. Pages that fill in a market or an option in the background are polled for up to five
 * seconds, 100 times 50 ms, before asserting. The SegmentedControls test reads the page's
 * non-public _market field by reflection and compares it with the first popular market from the
 * repository. Each test stops its server in a finally block.
 */
using System.Reflection;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Enums.FormattedText;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.UILibrary.TemporaryPOs;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.UILibrary;
using FenvaRex.Mobile.Core.ViewModels.UILibrary.Root;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.UILibrary;

public class UILibraryMarketPagesTests
{
    /// <summary>After ann's log-in the library's Accordions page opens on the first popular market's take-profit, auto-rollover,
    /// stop-loss and hedging options, titled and none switched on.</summary>
    [Fact]
    public async Task TheAccordionsPageShowsTheFirstPopularMarketsFourOptions()
    {
        // Logs the test user in and returns the server and the console view, whose Current
        // property is the page on screen.
        var (server, view, _) = await FenvaRex.Tests.MobileCore.Account.AccountTests.LogInAnnAsync();
        try
        {
            // The library is reached through the log-in view model's tap command even with a user
            // logged in. The entry is then picked by title, and Single fails if that title is
            // missing or repeated.
            await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
            await Assert.IsType<UILibraryViewModel>(view.Current).Items.Single(i => i.Title == "Accordions").ClickCommand.ExecuteAsync();
            var accordions = Assert.IsType<UILibraryAccordionViewModel>(view.Current);
            // Polls until the hedging option is set. If it never is, the dereference below fails
            // the test.
            for (var i = 0; i < 100 && accordions.HedgingOption == null; i++) await Task.Delay(50);

            // Two titles are compared exactly, while the other two only need to be non-empty.
            Assert.Equal(["Take profit", "Stop loss"], new[] { accordions.TakeProfitOption.Title, accordions.StopLossOption.Title });
            Assert.All(new[] { accordions.AutoRolloverOption.Title, accordions.HedgingOption.Title }, title => Assert.False(string.IsNullOrEmpty(title)));
            // The hedging option exposes Selected rather than IsSelected, and none of the four may
            // be switched on.
            Assert.False(accordions.TakeProfitOption.IsSelected || accordions.AutoRolloverOption.IsSelected || accordions.StopLossOption.IsSelected || accordions.HedgingOption.Selected);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After ann's log-in the library's SegmentedControls page shows its segments and builds its market row on the
    /// first popular market.</summary>
    [Fact]
    public async Task TheSegmentedControlsPageShowsItsSegmentsWithTheFirstPopularMarket()
    {
        var (server, view, _) = await FenvaRex.Tests.MobileCore.Account.AccountTests.LogInAnnAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
            await Assert.IsType<UILibraryViewModel>(view.Current).Items.Single(i => i.Title == "SegmentedControls").ClickCommand.ExecuteAsync();
            var page = Assert.IsType<UILibrarySegmentedControlsViewModel>(view.Current);
            // The field handle is looked up once and read on each poll. The ! asserts the field
            // exists, since GetField returns null for an unknown name.
            var market = typeof(UILibrarySegmentedControlsViewModel).GetField("_market", BindingFlags.NonPublic | BindingFlags.Instance)!;
            // Waits up to five seconds for the page to set its market.
            for (var i = 0; i < 100 && market.GetValue(page) == null; i++) await Task.Delay(50);

            Assert.Equal(["SL", "TP"], page.StopLossSegmentsOne.Values);
            Assert.Equal(["Closed", "Nearly open", "Open", "Market indicated closed"], page.MarketStatusControl.Values);
            Assert.Equal(["Not daily", "Daily"], page.GoodTillSegments.Values);
            // Takes index 0 of the popular markets, so an empty list throws here.
            var firstPopular = (await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetPopularMarkets()).GetMarkets()[0];
            // The stored value must be the page's market wrapper, holding the same market id.
            Assert.Equal(firstPopular.Id, Assert.IsType<UILibraryMarketPO>(market.GetValue(page)).Market.Id);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After ann's log-in the library's Labels page shows its sample labels: the close time a day off, its
    /// superscript copy, the sell side in the confirmation's direction style and the daily change in the sell colour.</summary>
    [Fact]
    public async Task TheLabelsPageShowsItsLabels()
    {
        var (server, view, _) = await FenvaRex.Tests.MobileCore.Account.AccountTests.LogInAnnAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<LoginViewModel>().UILibraryTapCommand.ExecuteAsync();
            await Assert.IsType<UILibraryViewModel>(view.Current).Items.Single(i => i.Title == "Labels").ClickCommand.ExecuteAsync();
            var page = Assert.IsType<UILibraryLabelsViewModel>(view.Current);

            // A span of one day is formatted as days, hours and minutes.
            Assert.Equal("1d 0h 0m", page.FormattedText.FullText);
            // The superscript copy appends a 3 to the same text, which FullText shows inline.
            Assert.Equal("1d 0h 0m3", page.FormattedTextWithSuperscript.FullText);
            Assert.True(page.FormattedTextWithSuperscript.HasSuperscript);
            Assert.Equal(LabelStyle.TradeOrderConfirmationMessageDirection, Assert.Single(page.SellLabelFormattedText.StyledTexts).Style);
            // The text is checked against the localization provider's Sell entry rather than a
            // fixed word.
            Assert.Equal(page.LocalizationProvider["Sell"], page.SellLabelFormattedText.FullText);
            // The first styled run's foreground colour is the named colour key, not a resolved
            // colour.
            Assert.Equal("sellLabelsActiveTextColor", page.FormattedDailyChange.StyledTexts[0].GetStyledProperty<string>(StyledProperty.ForegroundColor));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
