using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Inputs.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Interfaces;
using FenvaRex.Mobile.Core.Commands.Settings.Notifications;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Constants.Preferences;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Factories.Strategies.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.ViewModels.Search;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class SettingsTests
{
    internal static async Task<SettingsViewModel> OpenSettingsFromTheAccountTabAsync(FenvaRex.Host.ConsoleView view)
    {
        var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
        for (var i = 0; i < 100 && menu.Items.Count == 0; i++) await Task.Delay(50);
        var header = menu.Items.SelectMany(s => s.MenuItems).OfType<IMenuHeaderPO>().Single();
        await header.SettingsMenuItem.ActionCommand.ExecuteAsync();
        var settings = Assert.IsType<SettingsViewModel>(view.Current);
        for (var i = 0; i < 100 && settings.SectionItems.Count == 0; i++) await Task.Delay(50);
        return settings;
    }

    private static IMenuSwitchItemPO OrderConfirmation(SettingsViewModel settings) =>
        settings.SectionItems.SelectMany(s => s.MenuItems).OfType<IMenuSwitchItemPO>()
            .Single(item => item.Text == LocalizationProviderLocator.LocalizationProvider[SettingsMenuResourceNames.SETTINGS_MULTILINE_SHOULD_ASK_FOR_CONFIRMATION_MENU_ITEM_TEXT]);

    /// <summary>The Account tab's settings entry opens the CFD account's settings (trading, profile, security, chart, watchlist);
    /// the order confirmation switch starts off, switching it on saves it in the server's preferences, and the settings opened
    /// again read it on.</summary>
    [Fact]
    public async Task ASettingSwitchedFromTheAccountTabIsSavedOnTheServerAndReadBack()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var settings = await OpenSettingsFromTheAccountTabAsync(view);
            Assert.Equal(["Trading", "Profile", "Security", "Chart", "Watchlist", "Notifications", "Price updates"],
                settings.SectionItems.Select(s => s.SectionTitle));
            var confirmation = OrderConfirmation(settings);
            Assert.False(confirmation.IsOn);

            await ((IMvxAsyncCommand<bool>)confirmation.SwitchOnChangedCommand).ExecuteAsync(true);
            Assert.Equal("True", state.FindUser("ann").Preferences[PreferenceKeys.ClientTERMS_SHOW_ORDER_CONFIRM]);

            await settings.CloseCommand.ExecuteAsync();
            Assert.True(OrderConfirmation(await OpenSettingsFromTheAccountTabAsync(view)).IsOn);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The security section's change-password row opens its screen; the passwords given change it on the server, and
    /// the screen closes.</summary>
    [Fact]
    public async Task ThePasswordChangedFromTheSettingsIsChangedOnTheServer()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var settings = await ChangePasswordFromTheSettingsAsync(view, "ann");
            Assert.Equal("ann-pass-2", state.FindUser("ann").Password);
            Assert.Same(settings, view.Current);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A wrong current password changes nothing: the server's refusal is shown and the change-password screen stays open.</summary>
    [Fact]
    public async Task AWrongCurrentPasswordShowsTheServersRefusal()
    {
        var output = new ConsoleOutput();
        var (server, view, state) = await AccountTests.LogInAnnAsync(output: output.Writer);
        try
        {
            await ChangePasswordFromTheSettingsAsync(view, "ann", "wrong-pass");
            for (var i = 0; i < 100 && !output.ToString().Contains("** Error"); i++) await Task.Delay(50);
            Assert.Contains("** Error: The user name or password is wrong.", output.ToString());
            Assert.Equal("ann-pass-1", state.FindUser("ann").Password);
            Assert.IsType<ChangePasswordViewModel>(view.Current);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The security section's change-password row opens its screen, which changes the user's password and closes (given the
    /// current password; another is refused and the screen stays).</summary>
    private static async Task<SettingsViewModel> ChangePasswordFromTheSettingsAsync(FenvaRex.Host.ConsoleView view, string user, string currentPassword = null)
    {
        var settings = await OpenSettingsFromTheAccountTabAsync(view);
        var row = settings.SectionItems.Single(s => s.SectionTitle == "Security").MenuItems
            .OfType<FenvaRex.Mobile.Core.PresentationObjects.Menu.MenuItemPO>().Single(item => item.Tag == SettingsMenuResourceNames.SETTINGS_MENU_ITEM_TEXT_CHANGE_PASSWORD);
        var opening = row.ActionCommand.ExecuteAsync();
        var screen = Assert.IsType<ChangePasswordViewModel>(view.Current);

        (screen.CurrentPassword, screen.NewPassword) = (currentPassword ?? $"{user}-pass-1", $"{user}-pass-2");
        await screen.ChangePasswordCommand.ExecuteAsync();
        if (currentPassword == null)
            await opening;
        return settings;
    }

    /// <summary>vera's account operator requires two-factor authentication: once her password is changed from the settings, it is
    /// switched on (saved in the server's preferences, so her next log-on asks a code) and the authentication codes' screen opens.</summary>
    [Fact]
    public async Task AChangedPasswordSwitchesTheRequiredTwoFactorAuthenticationOn()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync("vera");
        try
        {
            await ChangePasswordFromTheSettingsAsync(view, "vera");
            for (var i = 0; i < 200 && view.Current is not AuthenticationCodesViewModel; i++) await Task.Delay(50);
            Assert.IsType<AuthenticationCodesViewModel>(view.Current);
            Assert.Equal("True", state.FindUser("vera").Preferences[PreferenceKeys.Security2FAKey]);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The trading section's ignore-trading-restrictions switch asks to confirm the risk: declined, the switch is put back
    /// off and nothing is saved.</summary>
    [Fact]
    public async Task ADeclinedRiskSwitchIsPutBackAndNotSaved()
    {
        var output = new ConsoleOutput();
        var (server, view, state) = await AccountTests.LogInAnnAsync(output: output.Writer);
        try
        {
            var settings = await OpenSettingsFromTheAccountTabAsync(view);
            var restrictions = settings.SectionItems[0].MenuItems.OfType<IMenuSwitchItemPO>().Last();

            await ((IMvxAsyncCommand<bool>)restrictions.SwitchOnChangedCommand).ExecuteAsync(true);
            for (var i = 0; i < 100 && !output.ToString().Contains("answer 2 = No"); i++) await Task.Delay(50);
            view.Handle("answer 2");
            for (var i = 0; i < 100 && restrictions.IsOn; i++) await Task.Delay(50);
            Assert.False(restrictions.IsOn);
            Assert.False(state.FindUser("ann").Preferences.ContainsKey(PreferenceKeys.ClientCan_Override_Trading_Limits));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann switches "Log in with password" on in the security section; after a log-out and a log-in her settings read it on.</summary>
    [Fact]
    public async Task ThePasswordLogInSwitchReadsOnAfterALogOutAndALogIn()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            static IMenuSwitchItemPO PasswordLogIn(SettingsViewModel settings) => settings.SectionItems.SelectMany(s => s.MenuItems).OfType<IMenuSwitchItemPO>()
                .Single(item => item.Text == LocalizationProviderLocator.LocalizationProvider[SettingsMenuResourceNames.SETTINGS_SWITCH_USE_PASSWORD_MENU_ITEM_TEXT]);
            await ((IMvxAsyncCommand<bool>)PasswordLogIn(await OpenSettingsFromTheAccountTabAsync(view)).SwitchOnChangedCommand).ExecuteAsync(true);

            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None);
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            Assert.True(PasswordLogIn(await OpenSettingsFromTheAccountTabAsync(view)).IsOn);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The settings' notifications row opens the notification settings with the price-alert and order push switches,
    /// on as the log-in stored them; switching the order pushes off saves it in the server's preferences.</summary>
    [Fact]
    public async Task ANotificationSwitchOpenedFromTheSettingsIsSavedOnTheServer()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var settings = await OpenSettingsFromTheAccountTabAsync(view);
            var row = settings.SectionItems.Single(s => s.SectionTitle == "Notifications").MenuItems.Single();
            await ((FenvaRex.Mobile.Core.PresentationObjects.Menu.MenuItemPO)row).ActionCommand.ExecuteAsync();
            var notifications = Assert.IsType<NotificationSettingsViewModel>(view.Current);
            for (var i = 0; i < 100 && notifications.NotificationSettingsSections.Count == 0; i++) await Task.Delay(50);
            var switches = notifications.NotificationSettingsSections.Single().MenuItems.OfType<IMenuSwitchItemPO>().ToList();
            Assert.Equal([true, true], switches.Select(item => item.IsOn));

            await ((IMvxAsyncCommand<bool>)switches[1].SwitchOnChangedCommand).ExecuteAsync(false);
            Assert.False(switches[1].IsOn);
            Assert.Equal("Off", state.FindUser("ann").Preferences[NotificationPreferences.OrderPushNotifications]);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>While the device's notifications are off, a switch turned in the settings asks at once; a trade or order asks
    /// on every tenth trigger only.</summary>
    [Fact]
    public async Task TheNotificationConfirmationWaitsForTheTenthTradeButNotForTheSettingsSwitch()
    {
        var (server, _, _) = await AccountTests.LogInAnnAsync();
        try
        {
            var factory = Mvx.IoCProvider.Resolve<INotificationConfirmationTriggerStrategyFactory>();
            Assert.True(await factory.Create(NotificationConfirmationSource.SettingsToggle).ShouldConfirmAsync());

            var trades = factory.Create(NotificationConfirmationSource.TradesAndOrdersNotification);
            var answers = new List<bool>();
            for (var i = 0; i < 20; i++) answers.Add(await trades.ShouldConfirmAsync());
            Assert.Equal([9, 19], answers.Select((ask, i) => (ask, i)).Where(a => a.ask).Select(a => a.i));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The log-in's background start opts in to pushes: it registers this device with the token the (stand-in) push
    /// provider issues, on the server under the signed-in user.</summary>
    [Fact]
    public async Task OptingInToPushesRegistersThePushProvidersTokenOnTheServer()
    {
        var (server, _, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var tokens = state.FindUser("ann").PushTokens;
            for (var i = 0; i < 200 && tokens.Count == 0; i++) await Task.Delay(50);
            Assert.StartsWith("console-push-", Assert.Single(tokens).Value);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Switching to ann's linked account refreshes the client preferences and stores the notification preferences she
    /// never set as on.</summary>
    [Fact]
    public async Task SwitchingAccountStoresTheUnsetNotificationPreferencesAsOn()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            var switching = menu.OpenAccountListCommand.ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not LinkedAccountsViewModel; i++) await Task.Delay(50);
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.ClientAccountId == 700103);
            await switching;

            var preferences = state.FindUser("ann").Preferences;
            for (var i = 0; i < 100 && !preferences.ContainsKey(NotificationPreferences.OrderPushNotifications); i++) await Task.Delay(50);
            Assert.Equal(["On", "On"], NotificationPreferences.All.Select(key => preferences[key]));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The search screen's filter opens the filter screen with its rows (the search filters, those in use selected);
    /// switching the CFD filter off and going back saves it in the server's preferences and hands the search its settings,
    /// which its next search sends: the server lists the spread markets only (GBP/USD, not the CFD market EUR/USD). Spread bets
    /// switched off and cancelled leave the search's settings as they were; a search screen opened again starts from the saved filter.</summary>
    [Fact]
    public async Task TheSearchFilterSwitchedOffIsSavedOnTheServerAndUsedByTheSearch()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var search = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));
            search.OnAttachEvents();
            Assert.True(search.Settings[SearchFilters.ByCFDS].IsUsed);

            _ = ((IMvxAsyncCommand)search.NavigateToFilterCommand).ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not SearchFilterSettingsViewModel; i++) await Task.Delay(50);
            var filter = Assert.IsType<SearchFilterSettingsViewModel>(view.Current);
            for (var i = 0; i < 100 && !filter.Items.OfType<FilterSubCategoryPO>().Any(c => c.Children.OfType<MultiSelectableSettingPO>().Any(r => r.IsSelected)); i++) await Task.Delay(50);
            var rows = filter.Items.OfType<FilterSubCategoryPO>().Single().Children.Cast<MultiSelectableSettingPO>().ToList();
            Assert.Equal([SearchFilters.ByCFDS, SearchFilters.BySpreads], rows.Where(r => r.IsSelected).Select(r => r.Filter));

            rows.Single(r => r.Filter == SearchFilters.ByCFDS).SelectCommand.Execute(null);
            filter.BackCommand.Execute(null);
            var key = FilterSettingsExtensions.PreferenceKey(SearchFilters.ByCFDS);
            for (var i = 0; i < 100 && !state.FindUser("ann").Preferences.ContainsKey(key); i++) await Task.Delay(50);
            Assert.Equal("False", state.FindUser("ann").Preferences[key]);
            Assert.NotSame(filter, view.Current);
            for (var i = 0; i < 100 && search.Settings[SearchFilters.ByCFDS].IsUsed; i++) await Task.Delay(50);
            Assert.False(search.Settings[SearchFilters.ByCFDS].IsUsed);
            search.SearchText = "usd";
            for (var i = 0; i < 100 && search.Items == null; i++) await Task.Delay(50);
            Assert.Equal(["GBP/USD"], search.Items.Select(m => m.Name));

            search.SearchText = string.Empty; // (no search left to run after the server stops)
            var navigating = ((IMvxAsyncCommand)search.NavigateToFilterCommand).ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not SearchFilterSettingsViewModel; i++) await Task.Delay(50);
            var cancelled = Assert.IsType<SearchFilterSettingsViewModel>(view.Current);
            for (var i = 0; i < 100 && !cancelled.Items.OfType<FilterSubCategoryPO>().Any(c => c.Children.OfType<MultiSelectableSettingPO>().Any(r => r.IsSelected)); i++) await Task.Delay(50);
            cancelled.Items.OfType<FilterSubCategoryPO>().Single().Children.Cast<MultiSelectableSettingPO>().Single(r => r.Filter == SearchFilters.BySpreads).SelectCommand.Execute(null);
            cancelled.CancelCommand.Execute(null);
            await navigating.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.True(search.Settings[SearchFilters.BySpreads].IsUsed);
            var reopened = (SearchMarketsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SearchMarketsViewModel));
            reopened.OnAttachEvents();
            Assert.Equal([false, true], new[] { SearchFilters.ByCFDS, SearchFilters.BySpreads }.Select(f => reopened.Settings[f].IsUsed));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The chart settings (opened by the settings' chart overlays row, which reads no indicators and fixed volatility): volatility
    /// reads fixed until stored, switching the volume indicator on saves the chart indicators in the server's preferences, and the row reads it.</summary>
    [Fact]
    public async Task TheChartSettingsSaveTheIndicators()
    {
        var (server, view, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var overlays = (await OpenSettingsFromTheAccountTabAsync(view)).SectionItems.Single(s => s.SectionTitle == "Chart").MenuItems
                .OfType<FenvaRex.Mobile.Core.PresentationObjects.Menu.MenuInfoItemPO>().Single(item => item.Text == "Chart overlays");
            Assert.Equal($"None{Environment.NewLine}Volatility: Fixed", overlays.Description);
            overlays.SelectCommand.Execute(null);
            for (var i = 0; i < 100 && view.Current is not FenvaRex.Mobile.Core.ViewModels.Charts.ChartsSettingsViewModel; i++) await Task.Delay(50);
            var charts = Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Charts.ChartsSettingsViewModel>(view.Current);
            for (var i = 0; i < 100 && charts.ChartSettingsSections.Count == 0; i++) await Task.Delay(50);
            var switches = charts.ChartSettingsSections.SelectMany(s => s.MenuItems).OfType<IMenuSwitchItemPO>().ToList();
            Assert.True(switches.Single(item => item.Text == "Fixed").IsOn);

            await ((IMvxAsyncCommand<bool>)switches.Single(item => item.Text == "Volume").SwitchOnChangedCommand).ExecuteAsync(true);
            Assert.Equal($"[{(int)PrimaryIndicatorType.VOL}]", state.FindUser("ann").Preferences[PreferenceKeys.ChartIndicators]);
            for (var i = 0; i < 100 && !overlays.Description.StartsWith("Volume"); i++) await Task.Delay(50);
            Assert.Equal($"Volume{Environment.NewLine}Volatility: Fixed", overlays.Description);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
