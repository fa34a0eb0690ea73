using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces;
using FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Streaming;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Strategies.PushNotification;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Tests;

/// <summary>The Account tab's other parts as the app reaches them: the research items of its menu, the settings' updates intervals,
/// the push soft ask's re-asking rule, the warning that the device's notifications are off, a log-in failing with an API error.</summary>
public class AccountTabAndNotificationsTests
{
    private static async Task<MenuViewModel> AccountTabAsync()
    {
        var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
        for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
        return menu;
    }

    /// <summary>The research links the server's interesting items hold (Trading Central, then Autochartist) stand in the Account
    /// tab's research section, and one opens its page in the app's web browser.</summary>
    [Fact]
    public async Task TheAccountTabShowsTheResearchLinksAndOpensThem()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var research = (await AccountTabAsync()).Items.SelectMany(s => s.MenuItems)
                .OfType<IMenuItemPO>().Where(item => item.Text is "Technical Insights" or "Chart Patterns").ToList();
            Assert.Equal(["Technical Insights", "Chart Patterns"], research.Select(item => item.Text));

            await research[0].ActionCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.Contains("/pages/research/technical-insights?", ((WebBrowserViewModel)view.Current).Url);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The Account tab shows the server's promo banner, whose tap opens the promo screen; once closed it
    /// is not shown again, and the tab lists its other sections (the dismissal the server keeps reads back).</summary>
    [Fact]
    public async Task TheAccountTabsPromoBannerOpensThePromoScreenUntilClosed()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var banner = (await AccountTabAsync()).Items.SelectMany(s => s.MenuItems).OfType<MenuObsaToOneBannerPO>().Single();
            banner.ClickedCommand.Execute(null);
            for (var i = 0; i < 100 && view.Current is not FenvaRex.Mobile.Core.ViewModels.PromoScreen.PromoScreenViewModel; i++) await Task.Delay(50);
            Assert.Equal("Trade and invest in one place", Assert.IsType<FenvaRex.Mobile.Core.ViewModels.PromoScreen.PromoScreenViewModel>(view.Current).Title);

            banner.CloseCommand.Execute(null);
            for (var i = 0; i < 100 && (await AccountTabAsync()).Items.SelectMany(s => s.MenuItems).OfType<MenuObsaToOneBannerPO>().Any(); i++) await Task.Delay(50);
            var menu = await AccountTabAsync();
            Assert.Empty(menu.Items.SelectMany(s => s.MenuItems).OfType<MenuObsaToOneBannerPO>());
            Assert.Equal(["Account", "Funding options", "Research and trade ideas", "Trading history", "Log out"], menu.Items.Select(s => s.SectionTitle));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The settings opened from the Account tab have an updates-interval row; its screen offers the intervals with the
    /// stored one selected, and another interval picked there is the one selected when the screen opens again.</summary>
    [Fact]
    public async Task AnUpdatesIntervalPickedInTheSettingsIsReadBack()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            async Task<UpdatesIntervalsViewModel> OpenUpdatesIntervalsAsync()
            {
                var header = (await AccountTabAsync()).Items.SelectMany(s => s.MenuItems).OfType<IMenuHeaderPO>().Single();
                await header.SettingsMenuItem.ActionCommand.ExecuteAsync();
                var settings = Assert.IsType<SettingsViewModel>(view.Current);
                for (var i = 0; i < 100 && settings.SectionItems.Count == 0; i++) await Task.Delay(50);
                var row = (MenuItemPO)settings.SectionItems
                    .Single(s => s.SectionTitle == "Price updates").MenuItems.Single();
                await row.ActionCommand.ExecuteAsync();
                var screen = Assert.IsType<UpdatesIntervalsViewModel>(view.Current);
                for (var i = 0; i < 100 && screen.UpdateIntervals.Count == 0; i++) await Task.Delay(50);
                return screen;
            }

            var intervals = await OpenUpdatesIntervalsAsync();
            Assert.Equal([0, 1, 5, 10], intervals.UpdateIntervals.Select(po => po.UpdatesInterval));
            Assert.Contains(intervals.SelectedUpdatesInterval, intervals.UpdateIntervals);

            var other = intervals.UpdateIntervals.First(po => po != intervals.SelectedUpdatesInterval);
            await intervals.ChangeUpdatesIntervalCommand.ExecuteAsync(other);
            await intervals.CloseCommand.ExecuteAsync();
            Assert.Equal(other.UpdatesInterval, (await OpenUpdatesIntervalsAsync()).SelectedUpdatesInterval.UpdatesInterval);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With the device's pushes off, the soft ask's strategy asks until the user declines; after a decline, on every tenth
    /// action while the count is 20 or less, and once it has switched to days, 90 days after the switch.</summary>
    [Fact]
    public async Task AfterADeclineTheSoftAskWaitsForTheTenthActionThenForNinetyDays()
    {
        var (server, _, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var storage = Mvx.IoCProvider.Resolve<IPushNotificationsStorage>();
            var strategy = Mvx.IoCProvider.Resolve<ActionsDaysCounterToWaitForConfirmationStrategy>();
            bool AsksAt(bool declined, ushort count, int? daysSinceSwitch)
            {
                (storage.ConfirmationUserChoiceSetAsDisabled, storage.CurrentActionsCountBeforeConfirmationTrigger) = (declined, count);
                storage.ConfirmationSwitchedToDaysCounterDate = daysSinceSwitch is { } days ? DateTime.Today.AddDays(-days) : null;
                return strategy.CanShowNotificationConfirmation;
            }

            Assert.Equal([false, true, true, false, false, true, true],
                new[] { AsksAt(true, 9, null), AsksAt(true, 10, null), AsksAt(true, 20, null),
                        AsksAt(true, 30, 10), AsksAt(true, 30, 89), AsksAt(true, 30, 90), AsksAt(false, 0, null) });
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With the device's notifications off and the remote switch on, the check warns once: the answer (go to settings) is
    /// recorded in the user's preferences on the server, and the next check asks nothing.</summary>
    [Fact]
    public async Task WithTheDevicesNotificationsOffTheCheckWarnsOnceAndRecordsItOnTheServer()
    {
        var output = new ConsoleOutput();
        var (server, view, state) = await AccountTests.LogInAnnAsync(output: output.Writer);
        var remoteConfig = Mvx.IoCProvider.Resolve<IConfigService>().RemoteConfig;
        try
        {
            (remoteConfig.ShouldWarnUserWithNotificationIsDisabled, Settings.PushNotificationsEnabled) = (true, false);
            var title = $"** {AppResources.ResourceManager.GetString("WarningNotificationDisabledTitle")}:";
            // The log-in's background start runs the check too: it warns if it reads the switch on after this, else the test runs it.
            for (var i = 0; i < 40 && !output.ToString().Contains(title); i++) await Task.Delay(50);
            if (!output.ToString().Contains(title)) _ = Mvx.IoCProvider.Resolve<ICheckNotificationEnabledAction>().ExecuteGuarded();
            for (var i = 0; i < 200 && !output.ToString().Contains(title); i++) await Task.Delay(50);
            Assert.Contains(title, output.ToString());
            view.Handle("answer 2");

            for (var i = 0; i < 100 && !state.FindUser("ann").Preferences.ContainsKey("ann"); i++) await Task.Delay(50);
            Assert.Contains("\"SystemNotificationDialogWasShown\"", state.FindUser("ann").Preferences["ann"]);
            var asked = output.ToString().Length;
            await Mvx.IoCProvider.Resolve<ICheckNotificationEnabledAction>().ExecuteGuarded().WaitAsync(TimeSpan.FromSeconds(10));
            Assert.DoesNotContain("**", output.ToString()[asked..]);
        }
        finally
        {
            remoteConfig.ShouldWarnUserWithNotificationIsDisabled = false;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
