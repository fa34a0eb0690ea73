using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Presenters;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class InboxCampaignsViewModelTests
{
    /// <summary>An inbox campaign (format filter 2) the marketing SDK (the host's wrapper) holds shows unread in the inbox screen, another format does not; opened, its page marks it read in the ledger, which the screen shows on return; deleted with no undo, it leaves the list and the SDK.</summary>
    [Fact]
    public async Task ACampaignShowsOpensReadAndIsDeleted()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var sdk = Mvx.IoCProvider.Resolve<HostLocalyticsWrapper>();
            sdk.Add(new HostInboxCampaign { CampaignId = 7, Title = "Rates", FormatFilter = 2, ReceivedDate = DateTime.UtcNow });
            sdk.Add(new HostInboxCampaign { CampaignId = 8, Title = "Pop-up" });
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            await navigation.Navigate<InboxCampaignsViewModel>();
            var inbox = Assert.IsType<InboxCampaignsViewModel>(view.Current);
            for (var i = 0; i < 100 && inbox.InboxCampaigns.Count == 0; i++) await Task.Delay(50);
            Assert.Equal(("Rates", InboxCampaignState.UnRead), (inbox.InboxCampaigns.Single().TitleText, inbox.InboxCampaigns[0].State));

            await inbox.OpenInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]);
            var page = Assert.IsType<InboxCampaignViewModel>(view.Current);
            await page.SelectionChangedCommand.ExecuteAsync(page.SelectedInboxCampaignPO);
            var ledger = Mvx.IoCProvider.Resolve<ILocalyticsInboxService>();
            for (var i = 0; i < 100 && (await ledger.FetchAll()).Single().State != InboxCampaignState.Read; i++) await Task.Delay(50);
            await navigation.Close(page);
            for (var i = 0; i < 100 && inbox.InboxCampaigns.FirstOrDefault() is var c && (c == null || c == page.SelectedInboxCampaignPO); i++) await Task.Delay(50);
            Assert.Equal(InboxCampaignState.Read, inbox.InboxCampaigns.Single().State);

            inbox.WillRestoreInteraction.Requested += (_, e) => e.Value.SetResult(false);
            await inbox.DeleteInboxCampaignCommand.ExecuteAsync(inbox.InboxCampaigns[0]);
            Assert.Empty(inbox.InboxCampaigns);
            Assert.Equal([8L], (await sdk.RefreshInboxCampaigns()).Select(c => c.CampaignId));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
