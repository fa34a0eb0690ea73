using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Presenters;
using PriceAlertDetailsViewModel = FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails.PriceAlertDetailsViewModel;

namespace FenvaRex.Tests.MobileCore.PushNotifications;

/// <summary>The notification confirmation the app offers after a price alert is saved or a trade or order is made.</summary>
public class NotificationConfirmationTests
{
    /// <summary>A first alert created from a market's details screen offers the price-alert notification confirmation;
    /// its yes is stored in the server's preferences and the screen closes.</summary>
    [Fact]
    public async Task AFirstAlertOffersTheNotificationConfirmationAndStoresTheAnswer()
    {
        var output = new ConsoleOutput();
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var price = state.Prices.First();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(null, market));
            var details = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            for (var i = 0; i < 100 && details.MarketPO?.OfferValue == null; i++) await Task.Delay(50);
            details.AlertPrice = Math.Round(price.Offer * 1.1m);

            var create = Mvx.IoCProvider.Resolve<ICreatePriceAlertCommandBuilder>().Get(details).ExecuteAsync();
            for (var i = 0; i < 200 && !output.ToString().Contains(AppResources.EnableNotificationToReceivePriceAlertsInfo); i++) await Task.Delay(50);
            Assert.Contains(AppResources.EnableNotificationToReceivePriceAlertsInfo, output.ToString());
            view.Handle("answer 1");
            await create.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal("True", state.FindUser("ann").Preferences["NotificationConfirmationDialogHasBeenShown.PriceAlertNotification"]);
            Assert.NotSame(details, view.Current);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The offer after a trade or order waits for its strategy, which asks at the tenth: the first offers no
    /// confirmation and waits for no answer.</summary>
    [Fact]
    public async Task TheFirstTradeOrOrderOffersNoNotificationConfirmation()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            await Mvx.IoCProvider.Resolve<TradeAndOrderNotificationConfirmationTriggerAction>()
                .ExecuteAsync(NotificationConfirmationSource.TradesAndOrdersNotification).WaitAsync(TimeSpan.FromSeconds(10));

            Assert.DoesNotContain(AppResources.EnableNotificationToReceiveOrderInfo, output.ToString());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
