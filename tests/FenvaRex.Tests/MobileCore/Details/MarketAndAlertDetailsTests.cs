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
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.Messenger.Messages;
using MvvmCross.Plugin.Messenger;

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

    /// <summary>An alert set from a market's menu: its new form, titled by the market whose price it follows, creates it on the server from the level entered
    /// (left good till cancelled: with no expiry date), with no error shown; its row on the alerts tab then opens its details, which take the stored
    /// alert (its id, level and market), and a new level saved from the screen updates that alert on the server, on its side.</summary>
    [Fact]
    public async Task AnAlertCreatedFromItsFormOpensFromItsRowAndItsNewLevelIsSavedOnTheServer()
    {
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var price = state.Prices.First();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(null, market));
            var form = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            Assert.Equal((market.Name, true), (form.Title, form.MarketPO.Subscribed));
            var level = Math.Round(price.Offer * 1.1m, price.Market.Decimals);
            form.AlertPrice = level;
            Assert.Empty(form.Errors?.Select(error => error.ErrorMessage) ?? []);
            await AnswerLaterAsync(form.CreateButtonCommand.ExecuteAsync(), view);
            var alert = Assert.Single(state.Alerts(state.FindUser("ann")));
            Assert.Equal((price.Market.Id, level, true, (DateTime?)null), (alert.MarketId, alert.Target, alert.Rising, alert.Expiry));

            var pool = Mvx.IoCProvider.Resolve<IPriceAlertPool>();
            for (var i = 0; i < 200 && !pool.PriceAlerts.Any(a => a.AlertId == alert.AlertId); i++) await Task.Delay(50);
            var tab = (PriceAlertsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PriceAlertsViewModel));
            tab.ViewStart();

            var row = Assert.Single(tab.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            tab.PresentationObject.PriceAlertSelectedCommand.Execute(row);
            for (var i = 0; i < 100 && (view.Current as PriceAlertDetailsViewModel)?.PriceAlertCopyForEdit == null; i++) await Task.Delay(50);

            var details = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            Assert.Equal((alert.AlertId, level, price.Market.Id), (details.Id, details.AlertPrice, details.MarketPO.Id));

            details.AlertPrice = level + 1m;
            await AnswerLaterAsync(details.UpdateButtonCommand.ExecuteAsync(), view);

            var onServer = Assert.Single(state.Alerts(state.FindUser("ann")));
            Assert.Equal((alert.AlertId, level + 1m, true), (onServer.AlertId, onServer.Target, onServer.Rising));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A new alert's form with its level emptied creates nothing; a past date shows its error, which the date corrected clears, as does good till cancelled; with a
    /// level and good till a date, it creates the alert on the server with that date and tells it placed.</summary>
    [Fact]
    public async Task AnAlertFormCreatesNothingWithoutALevelAndKeepsItsPickedDate()
    {
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var snackbars = new List<string>();
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<SnackbarMessage>(m => { lock (snackbars) snackbars.Add(m.SnackbarPayload?.Message); }, MvxReference.Strong);
            var price = state.Prices.First();
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(null, market));
            var form = Assert.IsType<PriceAlertDetailsViewModel>(view.Current);
            form.AlertPrice = null;
            await AnswerLaterAsync(form.CreateButtonCommand.ExecuteAsync(), view);
            Assert.Empty(state.Alerts(state.FindUser("ann")));

            form.PriceAlertExpirationTypeOption.ExpiryType = AlertExpiry.GTD;
            var date = form.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc;
            form.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc = DateTime.UtcNow.AddDays(-1);
            Assert.Equal("The expiry date is in the past", form.PriceAlertExpirationTypeOption.Error);
            form.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc = date;
            Assert.Null(form.PriceAlertExpirationTypeOption.Error);
            form.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc = DateTime.UtcNow.AddDays(-1);
            form.PriceAlertExpirationTypeOption.ExpiryType = AlertExpiry.GTC;
            Assert.Null(form.PriceAlertExpirationTypeOption.Error);
            form.PriceAlertExpirationTypeOption.ExpiryType = AlertExpiry.GTD;
            form.AlertPrice = Math.Round(price.Offer * 1.1m, price.Market.Decimals);
            await AnswerLaterAsync(form.CreateButtonCommand.ExecuteAsync(), view);
            var alert = Assert.Single(state.Alerts(state.FindUser("ann")));
            Assert.Equal((date != null, date), (true, alert.Expiry));
            for (var i = 0; i < 100 && !snackbars.Contains("Price alert placed"); i++) await Task.Delay(50);
            Assert.Contains("Price alert placed", snackbars);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A good till cancelled alert's details given a date on the edit screen: the update saves that date on the server.</summary>
    [Fact]
    public async Task AnAlertsDatePickedOnItsDetailsIsSavedOnTheServer()
    {
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var (alert, details) = await OpenAlertsDetailsAsync(state, p => p.Offer * 1.1m, true);

            details.PriceAlertExpirationTypeOption.ExpiryType = AlertExpiry.GTD;
            var date = details.PriceAlertExpirationTypeOption.ExpiryDateTimeUtc;
            await AnswerLaterAsync(details.UpdateButtonCommand.ExecuteAsync(), view);

            Assert.Equal((date != null, date), (true, alert.Expiry));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An alert below the price edited on its details to a level above the price is saved on the server at or above, as a new alert there would be.</summary>
    [Fact]
    public async Task AnAlertsLevelEditedAcrossThePriceTakesTheOtherSideOnTheServer()
    {
        var (server, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var price = state.Prices.First();
            var (alert, details) = await OpenAlertsDetailsAsync(state, p => p.Bid * 0.9m, false);

            var level = Math.Round(price.Offer * 1.1m, price.Market.Decimals);
            details.AlertPrice = level;
            await AnswerLaterAsync(details.UpdateButtonCommand.ExecuteAsync(), view);

            Assert.Equal((level, true), (alert.Target, alert.Rising));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann's alert on the first market, added on the server at a level off its price and on the side given, opened on its details.</summary>
    private static async Task<(TradingServer.PriceAlert, PriceAlertDetailsViewModel)> OpenAlertsDetailsAsync(TradingServer.TradingState state, Func<TradingServer.MarketPrice, decimal> level, bool rising)
    {
        var price = state.Prices.First();
        var alert = state.AddAlert(state.FindUser("ann"), price.Market.Id, Math.Round(level(price), price.Market.Decimals), rising);
        var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
        var pool = Mvx.IoCProvider.Resolve<IPriceAlertPool>();
        for (var i = 0; i < 200 && !pool.PriceAlerts.Any(a => a.AlertId == alert.AlertId); i++) await Task.Delay(50);
        await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(alert.AlertId, market));
        return (alert, Assert.IsType<PriceAlertDetailsViewModel>(((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>()).Current));
    }

    /// <summary>The command run, the notification confirmation it then offers left for later.</summary>
    private static async Task AnswerLaterAsync(Task command, ConsoleView view)
    {
        for (var i = 0; i < 200 && !command.IsCompleted; i++) { await Task.Delay(50); view.Handle("answer 2"); }
        await command;
    }
}
