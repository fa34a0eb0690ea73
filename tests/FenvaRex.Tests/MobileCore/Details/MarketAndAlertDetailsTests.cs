using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using MvvmCross.Presenters;
using PriceAlertDetailsViewModel = FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails.PriceAlertDetailsViewModel;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Details;

/// <summary>The details screens' jobs (price alert, market overview, full-screen chart) through the running app.</summary>
public class MarketAndAlertDetailsTests
{
    /// <summary>An alert created through the app's repository reaches the server with its level and side; moving its level below the price updates that same alert (the server's update, not a new alert).</summary>
    [Fact]
    public async Task AnAlertCreatedAndThenUpdatedIsSeenOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var price = state.Prices.First();
            var repository = Mvx.IoCProvider.Resolve<IPriceAlertsRepository>();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var above = price.Bid + 1m;
            var created = Mvx.IoCProvider.Resolve<IPriceAlertFactory>().Create(0, market, Direction.Buy, AlertCriterion.AtOrAbove, above, AlertExpiry.GTC, null, null, null);

            var alertId = await repository.SavePriceAlert(created);
            var onServer = Assert.Single(state.Alerts(ann));
            Assert.Equal((alertId, price.Market.Id, above, true), (onServer.AlertId, onServer.MarketId, onServer.Target, onServer.Rising));

            var stored = await repository.GetByIdOrDefaultAsync(alertId);
            stored.MinimumAlertValue = Mvx.IoCProvider.Resolve<IFormattedDecimalFactory>().CreatePrice(price.Bid - 1m, market.PriceDecimalPlaces, market.FractionalPipSuperscriptIndex);
            await repository.SavePriceAlertAsync(stored);

            onServer = Assert.Single(state.Alerts(ann));
            Assert.Equal((alertId, price.Bid - 1m, false), (onServer.AlertId, onServer.Target, onServer.Rising));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The alert's expiry starts good till cancelled; good till a date takes the default period ahead, and a date that has passed is refused.</summary>
    [Fact]
    public async Task AnAlertExpiryTakesTheDefaultPeriodAndRefusesAPassedDate()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            using var option = Mvx.IoCProvider.Resolve<IPriceAlertExpirationTypeOptionFactory>().CreateFromDefaultValue(30);
            Assert.Equal((AlertExpiry.GTC, true), (option.ExpiryType, option.Validate()));

            option.ExpiryType = AlertExpiry.GTD;
            Assert.Equal(DateTime.UtcNow.Date.AddDays(30), option.ExpiryDateTimeUtc);
            Assert.True(option.Validate());

            option.ExpiryDateTimeUtc = DateTime.UtcNow.AddDays(-1);
            Assert.False(option.Validate());
            Assert.False(string.IsNullOrEmpty(option.Error));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An alert's row tapped on the alerts tab opens its details screen, which takes the stored alert (its id, level and market);
    /// a new level saved from the screen updates that alert on the server, on its side.</summary>
    [Fact]
    public async Task AnAlertsRowOpensItsDetailsWhoseNewLevelIsSavedOnTheServer()
    {
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var price = state.Prices.First();
            var alert = state.AddAlert(state.FindUser("ann"), price.Market.Id, 1.25m, true);
            var pool = Mvx.IoCProvider.Resolve<IPriceAlertPool>();
            for (var i = 0; i < 200 && !pool.PriceAlerts.Any(a => a.AlertId == alert.AlertId); i++) await Task.Delay(50);
            var tab = (PriceAlertsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PriceAlertsViewModel));
            tab.ViewStart();

            var row = Assert.Single(tab.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            tab.PresentationObject.PriceAlertSelectedCommand.Execute(row);
            for (var i = 0; i < 100 && (view.Current as PriceAlertDetailsViewModel)?.PriceAlertCopyForEdit == null; i++) await Task.Delay(50);

            var details = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            Assert.Equal((alert.AlertId, 1.25m, price.Market.Id), (details.Id, details.AlertPrice, details.MarketPO.Id));

            details.AlertPrice = 1.5m;
            // The notification confirmation it then offers is left for later.
            var update = Mvx.IoCProvider.Resolve<IUpdatePriceAlertCommandBuilder>().Get(details).ExecuteAsync();
            for (var i = 0; i < 200 && !update.IsCompleted; i++) { await Task.Delay(50); view.Handle("answer 2"); }
            await update;

            var onServer = Assert.Single(state.Alerts(state.FindUser("ann")));
            Assert.Equal((alert.AlertId, 1.5m, true), (onServer.AlertId, onServer.Target, onServer.Rising));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
