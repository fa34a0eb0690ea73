using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Presenters;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class InboxCampaignsViewModelTests
{
    /// <summary>The inbox campaigns (format filter 2) of the marketing SDK's data file (the host's wrapper) show unread in the inbox screen, another format does not; opened, its page marks it read in the ledger, which the screen shows on return; deleted with no undo, it leaves the list and the SDK.</summary>
    [Fact]
    public async Task ACampaignShowsOpensReadAndIsDeleted()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var sdk = Mvx.IoCProvider.Resolve<HostLocalyticsWrapper>();
            sdk.Add(new HostInboxCampaign { CampaignId = 8, Title = "Pop-up" });
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            await navigation.Navigate<InboxCampaignsViewModel>();
            var inbox = Assert.IsType<InboxCampaignsViewModel>(view.Current);
            for (var i = 0; i < 100 && inbox.InboxCampaigns.Count == 0; i++) await Task.Delay(50);
            Assert.Equal([("New markets", InboxCampaignState.UnRead), ("Holiday hours", InboxCampaignState.UnRead)], inbox.InboxCampaigns.Select(c => (c.TitleText, c.State)));

            var opening = inbox.OpenInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]);
            var page = Assert.IsType<InboxCampaignViewModel>(view.Current);
            await page.SelectionChangedCommand.ExecuteAsync(page.SelectedInboxCampaignPO);
            var ledger = Mvx.IoCProvider.Resolve<ILocalyticsInboxService>();
            for (var i = 0; i < 100 && (await ledger.FetchAll())[0].State != InboxCampaignState.Read; i++) await Task.Delay(50);
            await navigation.Close(page);
            await opening;
            for (var i = 0; i < 100 && inbox.InboxCampaigns.FirstOrDefault() is var c && (c == null || c == page.SelectedInboxCampaignPO); i++) await Task.Delay(50);
            Assert.Equal(InboxCampaignState.Read, inbox.InboxCampaigns[0].State);

            inbox.WillRestoreInteraction.Requested += (_, e) => e.Value.SetResult(false);
            await inbox.DeleteInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]);
            Assert.Equal([102L], inbox.InboxCampaigns.Select(c => c.CampaignId));
            Assert.Equal([102L, 8L], (await sdk.RefreshInboxCampaigns()).Select(c => c.CampaignId));
            // The screen's going deletes the campaign left to its undo on the server's ledger before the server stops.
            await navigation.Close(inbox);
            for (var i = 0; i < 100 && (await ledger.FetchAll()).Any(c => c.CampaignId == 101); i++) await Task.Delay(50);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>"Delete" on a campaign's own page closes it, and the campaign is deleted as from the list: it leaves the
    /// list and, with no undo, the SDK.</summary>
    [Fact]
    public async Task ACampaignDeletedOnItsPageIsDeleted()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InboxCampaignsViewModel>();
            var inbox = Assert.IsType<InboxCampaignsViewModel>(view.Current);
            for (var i = 0; i < 100 && inbox.InboxCampaigns.Count == 0; i++) await Task.Delay(50);
            inbox.WillRestoreInteraction.Requested += (_, e) => e.Value.SetResult(false);

            var opening = inbox.OpenInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]);
            await Assert.IsType<InboxCampaignViewModel>(view.Current).DeleteCommand.ExecuteAsync();
            await opening;
            var sdk = Mvx.IoCProvider.Resolve<HostLocalyticsWrapper>();
            for (var i = 0; i < 100 && (await sdk.RefreshInboxCampaigns()).Any(c => c.CampaignId == 101); i++) await Task.Delay(50);
            Assert.Same(inbox, view.Current);
            Assert.Equal([102L], inbox.InboxCampaigns.Select(c => c.CampaignId));
            Assert.Equal([102L], (await sdk.RefreshInboxCampaigns()).Select(c => c.CampaignId));
            // The list's leave deletes its pending campaigns on the server: it leaves while the server runs, not in a later test.
            view.Handle("back");
            await Task.Delay(1000);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A read that fails with the server out of reach leaves the ledger free: back on the list, the inbox lists again.</summary>
    [Fact]
    public async Task AReadThatFailsLeavesTheInboxListing()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var (view, url) = ((ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>(), app.Urls.First());
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            await navigation.Navigate<InboxCampaignsViewModel>();
            var inbox = Assert.IsType<InboxCampaignsViewModel>(view.Current);
            for (var i = 0; i < 100 && inbox.InboxCampaigns.Count == 0; i++) await Task.Delay(50);
            var (shown, opening) = (inbox.InboxCampaigns[0], inbox.OpenInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]));
            var page = Assert.IsType<InboxCampaignViewModel>(view.Current);
            var client = Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory();
            client.UpdateConfiguration("http://127.0.0.1:1", url, url);
            await page.SelectionChangedCommand.ExecuteAsync(page.SelectedInboxCampaignPO);
            client.UpdateConfiguration(url, url, url);
            await navigation.Close(page);
            await opening;
            for (var i = 0; i < 100 && inbox.InboxCampaigns.FirstOrDefault() == shown; i++) await Task.Delay(50);
            Assert.NotSame(shown, inbox.InboxCampaigns[0]);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
