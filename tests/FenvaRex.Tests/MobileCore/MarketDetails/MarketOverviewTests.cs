using FenvaRex.Mobile.Core.Commands.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;
using FenvaRex.Mobile.Core.PlatformActions;
using FenvaRex.Mobile.Core.Storage;
using SOLRIRO.Notifications.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market.Overview;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MarketDetails;
using FenvaRex.Host;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.MarketDetails;

/// <summary>The market overview: opened from a market row's menu, and from a push notification naming a market's page.</summary>
public class MarketOverviewTests
{
    /// <summary>"Market information" in a market row's menu opens the market's overview, which reads the market by its id from the server
    /// and shows its name and quote, then its information and research pages.</summary>
    [Fact]
    public async Task MarketRowOpensTheOverviewOfItsMarket()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var row = await FenvaRex.Tests.MobileCore.ViewModels.TradeTicketTests.FirstPricedMarketRowAsync();
            var overview = await OpenOverviewFromMarketRowAsync(row);
            var onServer = state.Prices.Single(price => price.Market.Id == row.Market.Id).Market;
            Assert.Equal((onServer.Id, onServer.Name), (overview.Market.Id, overview.Market.Name));
            Assert.Same(overview.Market, overview.TabsPO.PricePO.TitlePricePO);
            Assert.True(overview.Market.Market.HasPrice);
            // The market's information and research pages follow its quote among the tabs.
            for (var i = 0; i < 100 && overview.TabsPO.CollectionItems.Count < 3; i++) await Task.Delay(50);
            Assert.Equal(onServer.Id, Assert.IsType<MarketInformationTabPO>(overview.TabsPO.CollectionItems[1]).Market.Id);
            Assert.Equal(onServer.Id, Assert.IsType<TradingCentralWidgetPO>(overview.TabsPO.CollectionItems[2]).Market.Id);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Back online, the overview reads its market again: its header follows the new market's live prices, the old one's
    /// stream stops, and its chart and alerts tabs take the new market.</summary>
    [Fact]
    public async Task BackOnlineTheOverviewsHeaderFollowsTheMarketReadAgain()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var overview = await OpenOverviewFromMarketRowAsync(await TradeTicketTests.FirstPricedMarketRowAsync());
            var before = overview.Market;
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            view.Handle("offline");
            view.Handle("online");

            // The market read again is shown first, then the old one's stream is stopped.
            await ClosePositionTests.Until(() => Task.FromResult(overview.Market != before && !before.Subscribed));
            var price = overview.Market.OfferValue;
            await ClosePositionTests.Until(() => Task.FromResult(overview.Market.OfferValue != price));
            Assert.Same(overview.Market, overview.TabsPO.CollectionItems.OfType<IMarketDetailsPO>().Single().MarketPO);
            Assert.Same(overview.Market, overview.TabsPO.CollectionItems.OfType<IPriceAlertsPO>().Single().MarketPO);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>"Market information" in the row's menu (its third option) opens the overview; its market is read.</summary>
    internal static async Task<IMarketOverviewViewModel> OpenOverviewFromMarketRowAsync(IMarketPO row)
    {
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
        var menu = Mvx.IoCProvider.Resolve<IOpenMarketMenuCommandBuilder>().BuildCommand().ExecuteAsync(row);
        for (var i = 0; i < 100 && view.Current is not MarketOverviewViewModel; i++)
        {
            await Task.Delay(50);
            view.Handle("answer 3");
        }
        await menu;

        var overview = Assert.IsAssignableFrom<IMarketOverviewViewModel>(view.Current);
        for (var i = 0; i < 100 && overview.Market == null; i++) await Task.Delay(50);
        return overview;
    }

    /// <summary>A push notification kept until the user is in, whose category names the market overview page, opens the overview of the
    /// market its payload names when the shell starts, and is handled once.</summary>
    [Fact]
    public async Task APushNotificationNamingAMarketPageOpensItsOverview()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var onServer = state.Prices.First().Market;
            Settings.Notification = new PushPayload
            {
                Payload = new ApsPayload { Category = nameof(PageNavigationAction.OpenMarketOverviewScreen) },
                RawPayload = $"{{\"mId\":\"{onServer.Id}\"}}"
            };

            await Mvx.IoCProvider.Resolve<IStartShellPlatformAction>().Run();

            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var overview = Assert.IsAssignableFrom<IMarketOverviewViewModel>(view.Current);
            for (var i = 0; i < 100 && overview.Market == null; i++) await Task.Delay(50);
            Assert.Equal((onServer.Id, onServer.Name), (overview.Market.Id, overview.Market.Name));
            Assert.Null(Settings.Notification);
        }
        finally
        {
            Settings.Notification = null;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
