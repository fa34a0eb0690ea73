using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Markets.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Messenger.Messages.Connectivity;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Mobile.Core.ViewModels.Search;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using Xamarin.Essentials;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Refit;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The handlers that a command names: a failure of the command, or of an action it runs, shows the command's own message.</summary>
public class CommandExceptionHandlersTests
{
    /// <summary>A cancel the server refuses, failing in the cancel action the cancel command runs, reaches the command's handler: the user sees
    /// the cancellation error with the server's reason, once; so does a refused alert delete. A price alert created past the server's limit
    /// shows the limit's message.</summary>
    [Fact]
    public async Task ARefusedCancelOrAlertShowsItsCommandsMessage()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var errors = new List<ExceptionMessage>();
        using var errorToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ExceptionMessage>(errors.Add);
        try
        {
            var localization = Mvx.IoCProvider.Resolve<ILocalizationProvider>();
            var guard = Mvx.IoCProvider.Resolve<IExceptionGuard>();
            var url = ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia];
            using var http = new HttpClient();
            // No session header: the server refuses the cancel.
            var response = await http.PostAsync($"{url.TrimEnd('/')}/tradingapi/order/cancel", new StringContent("{}"));
            var refusal = await ApiException.Create(response.RequestMessage!, HttpMethod.Post, response, new RefitSettings());
            var cancelAction = Mvx.IoCProvider.Resolve<ICancelOrderAction>();
            await guard.Guard(Mvx.IoCProvider.Resolve<ICancelOrderCommandBuilder>(), () => guard.Guard(cancelAction, () => Task.FromException(refusal)));
            Assert.Equal($"{localization["OrderCancellationError"]} {refusal.Content}", Assert.Single(errors).Message);

            // A refused delete, failing in the delete action the delete command runs, shows the delete's message.
            errors.Clear();
            var deleteAction = Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces.IDeleteAlertAndHideSnackbarAction>();
            await guard.Guard(Mvx.IoCProvider.Resolve<IDeleteWithUndoPriceAlertCommandBuilder>(), () => guard.Guard(deleteAction, () => Task.FromException(refusal)));
            Assert.Equal(localization["PriceAlertDeleteFailed"], Assert.Single(errors).Message);

            errors.Clear();
            var ann = state.FindUser("ann");
            var price = state.Prices.First();
            for (var i = 0; i < 50; i++) state.AddAlert(ann, price.Market.Id, price.Bid + 1m + i, true);
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(price.Market.Id);
            var alert = Mvx.IoCProvider.Resolve<IPriceAlertFactory>().Create(0, market, Direction.Buy, AlertCriterion.AtOrAbove, price.Bid + 100m, AlertExpiry.GTC, null, null, null);
            await guard.Guard(Mvx.IoCProvider.Resolve<ICreatePriceAlertCommandBuilder>(), () => Mvx.IoCProvider.Resolve<IPriceAlertsRepository>().SavePriceAlert(alert));
            Assert.Equal(localization["PriceAlertLimitReached"], Assert.Single(errors).Message);
            Assert.Equal(50, state.Alerts(ann).Count);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A search that finds no connection leaves its screen with no results and shows the no-internet dialog (the request's
    /// failure is known for a lost connection).</summary>
    [Fact]
    public async Task ASearchWithNoConnectionShowsNoResultsAndTheNoInternetDialog()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var noInternet = new List<NoInternetConnectionMessage>();
        using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<NoInternetConnectionMessage>(noInternet.Add);
        try
        {
            var vm = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));
            vm.Settings = Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.Markets.IInitializeSearchFilterSettingsAction>().Run();
            var search = Mvx.IoCProvider.Resolve<ISearchMarketsAction>();
            ((IExecutionContextHolder)search).ExecutionContext.Attach(ExecutionContextKeys.DataContext, vm);
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            // Nothing listens there: the request cannot reach a server.
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration("http://127.0.0.1:9", "http://127.0.0.1:9", "http://127.0.0.1:9");
            await search.ExecuteGuarded("usd");

            Assert.Equal(SearchMarketState.NoResults, vm.State);
            Assert.IsType<SOLRIRO.FenvaRex.Common.Exceptions.CiNoInternetConnectionException>(Assert.Single(noInternet).Exception);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A failure after the log-in, while the account details load, logs the user out and tells the user.</summary>
    [Fact]
    public async Task AFailedAccountDetailsLoadLogsTheUserOut()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var errors = new List<ExceptionMessage>();
        using var errorToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ExceptionMessage>(errors.Add);
        try
        {
            // The log-out lets go of the screens that were open.
            var screens = Mvx.IoCProvider.Resolve<IActiveViewModelsService>();
            var screen = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));
            screens.Add(screen);
            await Mvx.IoCProvider.Resolve<IExceptionGuard>().Guard(Mvx.IoCProvider.Resolve<IOnSuccessfulLogInAction>(), () => Task.FromException(new HttpRequestException("refused")));

            Assert.False(screens.IsActive(screen));
            Assert.Equal(Mvx.IoCProvider.Resolve<ILocalizationProvider>()["ApiErrorMessage"], Assert.Single(errors).Message);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A quote that fails ends its run on the quoting screen: the loading stops and the run counts as completed.</summary>
    [Fact]
    public async Task AFailedQuoteStopsTheScreensLoading()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var screen = new QuotingScreen();
            var quote = Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.Trade.Interfaces.IRunQuoteDataContextResultAction>();
            ((IExecutionContextHolder)quote).ExecutionContext.Attach(ExecutionContextKeys.DataContext, screen);
            await Mvx.IoCProvider.Resolve<IExceptionGuard>().Guard(quote, () => Task.FromException(new InvalidOperationException("no quote")));

            Assert.Equal((true, true), (screen.Stopped, screen.Completed));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The quoting screen's part the quote's handler reads (no screen of this tree quotes yet).</summary>
    private sealed class QuotingScreen : FenvaRex.Mobile.Core.Property.Interfaces.IQuoteProperties
    {
        public bool Stopped, Completed;
        public bool IsQuotingInProgress => !Stopped;
        public bool ExecutionCompleted { set => Completed = value; }
        public string TradeErrorText { set { } }
        public void StopLoading() => Stopped = true;
    }
}
