using FenvaRex.Mobile.Core.Commands.Settings.UpdatesIntervals;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;

namespace FenvaRex.Tests;

/// <summary>The Account tab's leftovers as the app reaches them: the research items of its menu, the settings' updates intervals.</summary>
public class AccountLeftoversTests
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
            Assert.StartsWith("https://127.0.0.1/research/technical-insights", ((WebBrowserViewModel)view.Current).Url);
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
                    .Single(s => s.SectionTitle == PrepareUpdatesIntervalsCommandBuilder.UpdatesIntervalsSectionTitle).MenuItems.Single();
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
}
