/*
 * Integration tests that start and log in the app host, then resolve or build services through the
 * MvvmCross container and drive one feature each. Effects that arrive asynchronously are polled up
 * to 100 times, 50 ms apart. Every test stops the app in finally with a one-second cancellation.
 * The features are the diagnostic's streaming steps, the MetaTrader funding page event, the QA
 * market tool, and the inbox campaigns service.
 */
using FenvaRex.Mobile.Core.Actions.Dev.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.LocalyticsServices;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Dev;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.HeldOut;

public class ServicesAndDiagnosticStepsTests
{
    /// <summary>The diagnostic's streaming steps, as the container builds them: a client of their own connects with the signed-in
    /// session, the first price of a trending market comes on it, and the client is closed after.</summary>
    [Fact]
    public async Task TheStreamingStepsConnectTheirOwnClientAndTimeAMarketsFirstPrice()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // IoCConstruct builds a new instance with its dependencies filled from the container.
            var vm = (PerformanceDiagnosticViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PerformanceDiagnosticViewModel));
            var markets = Mvx.IoCProvider.Resolve<IFetchingMarketsPerformanceDiagnosticAction>();
            var connect = Mvx.IoCProvider.Resolve<ILsConnectionPerformanceDiagnosticAction>();
            var subscribe = Mvx.IoCProvider.Resolve<ILsSubscriptionPerformanceDiagnosticAction>();
            // Each step gets the view model as its data context; the steps write their result rows
            // into its DiagnosticResults.
            foreach (var step in new object[] { markets, connect, subscribe })
                ((IExecutionContextHolder)step).ExecutionContext.Attach(ExecutionContextKeys.DataContext, vm);

            // The first trending market feeds the subscription step below; an empty result would
            // make First throw.
            var market = (await markets.ExecuteGuarded()).Result.First();
            var connection = await connect.ExecuteGuarded();
            Assert.True(connection.IsSuccessful);

            // The subscription step takes the connection's result and the market as one tuple.
            // WaitAsync throws TimeoutException if the first price takes more than 20 seconds.
            var firstPrice = await subscribe.ExecuteGuarded((connection.Result, market)).WaitAsync(TimeSpan.FromSeconds(20));

            Assert.True(firstPrice.Result);
            // The step closes its client once the first price has arrived.
            Assert.False(connection.Result.LsClient.IsConnected);
            // Only the three steps ran, so the rows are the opening row and one row for each step.
            Assert.Equal(["Running the diagnostic...", "Trending markets, limit 3", "Establish LS connection for n timestamp", "LS Subscription"], vm.DiagnosticResults.Select(r => r.Title));
            Assert.DoesNotContain(vm.DiagnosticResults, r => r.Value == "Failed");
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The MetaTrader add-funds page's "fundingNavigate" event, as the container hands the page its handlers: the user's
    /// funding page opens in the secure browser and the funding is tracked.</summary>
    [Fact]
    public async Task TheFundingPagesNavigateEventOpensTheFundingPageAndTracksIt()
    {
        // ConsoleOutput captures what the host writes, so the test can search it for the browser
        // line.
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var vm = (AddFundsMetaTraderViewModel)Mvx.IoCProvider.IoCConstruct(typeof(AddFundsMetaTraderViewModel));
            // The fund link is an interesting item, loaded after the log-in.
            var createAddFundsUrl = Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.SideMenuServiceActions.Interfaces.ICreateAddFundsUrlAction>();
            var fundingUrl = await createAddFundsUrl.Create();
            // The link becomes available only after the log-in, so the test retries for up to
            // about 5 seconds (100 × 50 ms) until it is not empty.
            for (var i = 0; i < 100 && string.IsNullOrEmpty(fundingUrl); i++) { await Task.Delay(50); fundingUrl = await createAddFundsUrl.Create(); }
            // A baseline count, so the check looks for exactly one new FundAccount event.
            var tracked = Microsoft.AppCenter.Analytics.Analytics.TrackedEvents.Count(e => e.Name == "FundAccount");

            // Calls the page's handler directly, as the page's JavaScript event would.
            vm.JavaScriptEventHandlers["fundingNavigate"]("app://funded");

            for (var i = 0; i < 100 && Microsoft.AppCenter.Analytics.Analytics.TrackedEvents.Count(e => e.Name == "FundAccount") == tracked; i++)
                await Task.Delay(50);
            Assert.False(string.IsNullOrEmpty(fundingUrl));
            Assert.Contains($"(browser) {fundingUrl}", output.ToString());
            Assert.Equal(tracked + 1, Microsoft.AppCenter.Analytics.Analytics.TrackedEvents.Count(e => e.Name == "FundAccount"));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The QA market tool, with the dev options shown: its sheet's "Show market id" shows the market's id, and the dialog's
    /// second button copies it to the clipboard.</summary>
    [Fact]
    public async Task TheQaMarketToolCopiesAMarketsIdToTheClipboard()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            // The ConsoleView, resolved here as the navigation information service, is also what
            // answers the dialogs through Handle.
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            // The QA tool is used with the dev options switched visible.
            Mvx.IoCProvider.Resolve<SOLRIRO.Shared.Abstractions.Dev.IDevOptionsService>().DevOptionsVisible = true;
            var tool = (QAMarketService)Mvx.IoCProvider.IoCConstruct(typeof(QAMarketService));

            // The returned task finishes only after the sheet and the dialog have both been
            // answered.
            var shown = tool.ShowOptions(new MarketId(400494179));
            view.Handle("answer 0");
            // Waits until the dialog with the id text has been written before it is answered.
            for (var i = 0; i < 100 && !output.ToString().Contains("Market ID: 400494179"); i++)
                await Task.Delay(50);
            view.Handle("answer 2");
            await shown.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal("400494179", Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.Text);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The app's inbox campaigns service: several unread campaigns of the inbox's format go to the holding screen as one
    /// unread list, and a later refresh updates that same list in place.</summary>
    [Fact]
    public async Task UnreadCampaignsGoToTheHoldingScreenAndARefreshUpdatesTheSameList()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            // Campaigns added to the host wrapper become the inbox the service reads.
            var sdk = Mvx.IoCProvider.Resolve<HostLocalyticsWrapper>();
            sdk.Add(new HostInboxCampaign { CampaignId = 21, Title = "Rates", FormatFilter = 2, ReceivedDate = DateTime.UtcNow });
            sdk.Add(new HostInboxCampaign { CampaignId = 22, Title = "Fees", FormatFilter = 2, ReceivedDate = DateTime.UtcNow });
            // Checks the resolved service is the concrete InboxCampaignsService, whose
            // SetHolderViewModel and RaiseUnreadCampaigns are used below.
            var service = Assert.IsType<InboxCampaignsService>(Mvx.IoCProvider.Resolve<IInboxCampaignsService>());
            var holder = (NewsMetaTraderViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsMetaTraderViewModel));
            var raised = new List<IUnreadInboxCampaignsPO>();
            // Collects each unread list the holder's request event carries; the count shows how
            // many lists were sent.
            holder.UnreadInboxCampaignsUpdated.Requested += (_, e) => raised.Add(e.Value);
            service.SetHolderViewModel(holder);

            service.RaiseUnreadCampaigns();
            for (var i = 0; i < 100 && raised.Count == 0; i++) await Task.Delay(50);
            var unread = Assert.Single(raised);
            // Campaigns 101 and 102 were already in the inbox before this test; the two added here
            // follow them.
            Assert.Equal([101L, 102L, 21L, 22L], unread.InboxCampaigns.Select(c => c.CampaignId));

            sdk.Add(new HostInboxCampaign { CampaignId = 23, Title = "News", FormatFilter = 2, ReceivedDate = DateTime.UtcNow });
            service.RaiseUnreadCampaigns();
            // Waits until the list first sent has grown to 5, which shows it was updated in place.
            // The single raised entry confirms no second list was sent.
            for (var i = 0; i < 100 && unread.InboxCampaigns.Count < 5; i++) await Task.Delay(50);
            Assert.Equal([101L, 102L, 21L, 22L, 23L], unread.InboxCampaigns.Select(c => c.CampaignId));
            Assert.Single(raised);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
