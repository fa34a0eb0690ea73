using System.Globalization;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Tests.Adapter;
using Plugin.Fingerprint.Abstractions;
using FenvaRex.Mobile.Core.Actions.LinkedAccounts.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Preferences.Interfaces;
using FenvaRex.Mobile.Core.Actions.Preferences.Parameters;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers.Interfaces;
using FenvaRex.Mobile.Core.Models.PushNotifications.Localytics;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Account.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Biometric;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.Orders;
using FenvaRex.Mobile.Core.PresentationObjects;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Tests.Streaming;
using Microsoft.AspNetCore.Builder;
using MvvmCross.Navigation;
using MvvmCross;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using TradingServer;

namespace FenvaRex.Tests.MobileCore.Account;

public class AccountTests
{
    /// <summary>Through the host's container: a foreground stop/limit alert is left unhandled (kept for later) with no user, and handled once the user answers its prompt: its button opens the orders.</summary>
    [Fact]
    public async Task ForegroundAlertIsKeptWithoutAUserAndHandledOnceItsPromptIsAnswered()
    {
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);
        var action = Mvx.IoCProvider.Resolve<IStopLimitAlertNotificationFromForegroundAction>();
        var alert = new PushPayload { Payload = new ApsPayload { Category = "OSL" } };

        Assert.False(await action.ExecuteGuarded(alert));

        Mvx.IoCProvider.Resolve<IUserRepository>().SetCurrentUserFromSessionId("ann", "s-1");
        var handled = action.ExecuteGuarded(alert);
        for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 ="); i++) await Task.Delay(50);
        Assert.Contains("answer 1 =", output.ToString());
        view.Handle("answer 1");

        Assert.True(await handled);
        Assert.IsType<OrdersViewModel>(view.Current);
    }

    /// <summary>The host started on a fresh stand-in server (REST and streaming), the user (ann by default) logged in.</summary>
    internal static async Task<(WebApplication Server, ConsoleView View, TradingState State)> LogInAnnAsync(string user = "ann", TextWriter output = null, Action<TradingState> before = null)
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        before?.Invoke(state);
        var view = new ConsoleView(output ?? TextWriter.Null);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<ICredentialsHolder>().ApiUrl = url;
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        // The log-in's streaming client takes the streaming URL from the settings: this server's.
        ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<IConfigService>().Current)[ConfigKeys.Urls.Dralelia] = url;
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User(user, user + "-pass-1"), default));
        // The log-in's background start (system values, then the pools) ends before a test can stop the server.
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<IMarginPool>().Get().WaitAsync(TimeSpan.FromSeconds(20)));
        return (server, view, state);
    }

    /// <summary>On a device without a fingerprint reader: with biometric log-in switched on, the first screen offers no biometrics,
    /// its biometric button leaves the user there (still enabled), and the biometric log-in says the reader is not available.</summary>
    [Fact]
    public async Task WithoutAFingerprintReaderTheBiometricLogInIsNotOffered()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        Mvx.IoCProvider.RegisterSingleton<Plugin.Fingerprint.Abstractions.IFingerprint>(new Plugin.Fingerprint.NoFingerprintReader());
        Mvx.IoCProvider.RegisterSingleton<IBiometricAuthenticationService>((FenvaRex.Mobile.Core.Services.BiometricAuthenticationService)Mvx.IoCProvider.IoCConstruct(typeof(FenvaRex.Mobile.Core.Services.BiometricAuthenticationService)));
        var before = Settings.IsBiometricAuthenticationEnabled;
        try
        {
            Settings.IsBiometricAuthenticationEnabled = true;
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InitialLoginViewModel, LogOutMode>(LogOutMode.None);
            var screen = Assert.IsType<InitialLoginViewModel>(view.Current);

            await screen.BiometricLoginCommand.ExecuteAsync();

            Assert.Equal((false, true), (screen.IsBiometricsVisible, screen.BiometricButtonEnabled));
            Assert.Same(screen, view.Current);
            Assert.Equal(BiometricAuthenticationState.NotAvailable, await Mvx.IoCProvider.Resolve<ILogInViaBiometricAuthenticationAction>().ExecuteGuarded());
        }
        finally
        {
            Settings.IsBiometricAuthenticationEnabled = before;
        }
    }

    /// <summary>On a device whose reader recognises the finger: ann turns biometrics on with her settings' switch (which then reads on) and logs out; the first screen offers biometrics and her finger logs her in again, to the shell.</summary>
    [Fact]
    public async Task ARecognisedFingerLogsTheUserInAgain()
    {
        var (server, view, _) = await LogInAnnAsync();
        var before = Settings.IsBiometricAuthenticationEnabled;
        try
        {
            Mvx.IoCProvider.RegisterSingleton(Fake<IFingerprint>.Of((m, _) => m.Name == "IsAvailableAsync" ? Task.FromResult(true)
                : Task.FromResult(new FingerprintAuthenticationResult { AuthenticationResult = FingerprintAuthenticationResultStatus.Succeeded })));
            // The device's reader is in place from the start: the biometric service (kept since the log-in) is made on it.
            Mvx.IoCProvider.RegisterSingleton<IBiometricAuthenticationService>((FenvaRex.Mobile.Core.Services.BiometricAuthenticationService)Mvx.IoCProvider.IoCConstruct(typeof(FenvaRex.Mobile.Core.Services.BiometricAuthenticationService)));
            static IMenuSwitchItemPO Biometrics(SettingsViewModel settings) => settings.SectionItems.SelectMany(s => s.MenuItems).OfType<IMenuSwitchItemPO>().Single(item =>
                item.Text == LocalizationProviderLocator.LocalizationProvider[SettingsMenuResourceNames.SETTINGS_SWITCH_USE_BIOMETRIC_MENU_ITEM_TEXT]);
            var settings = await AppSettings.SettingsTests.OpenSettingsFromTheAccountTabAsync(view);
            await ((IMvxAsyncCommand<bool>)Biometrics(settings).SwitchOnChangedCommand).ExecuteAsync(true);
            for (var i = 0; i < 100 && !Mvx.IoCProvider.Resolve<IUserRepository>().BiometricEnabled; i++) await Task.Delay(50);
            // The settings opened again read the switch on.
            await settings.CloseCommand.ExecuteAsync();
            Assert.True(Biometrics(await AppSettings.SettingsTests.OpenSettingsFromTheAccountTabAsync(view)).IsOn);
            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None);
            var first = Assert.IsType<InitialLoginViewModel>(view.Current);
            for (var i = 0; i < 100 && !first.IsBiometricsVisible && view.Current == first; i++) await Task.Delay(50);
            Assert.True(first.IsBiometricsVisible);
            await first.BiometricLoginCommand.ExecuteAsync();

            for (var i = 0; i < 100 && view.Current is not ShellViewModel; i++) await Task.Delay(50);
            Assert.IsType<ShellViewModel>(view.Current);
            Assert.Equal("ann", Mvx.IoCProvider.Resolve<IUserRepository>().GetLogonUserName());
        }
        finally
        {
            Settings.IsBiometricAuthenticationEnabled = before;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The log-in screen's forgotten-password link opens the brand's reset page, in the device language's culture, in the in-app browser;
    /// its forgotten-username link the brand's username page. The links are the username and password runs of its forgotten line. The stand-in
    /// server serves both pages.</summary>
    [Fact]
    public async Task ForgottenPasswordOpensTheBrandsResetPage()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            Assert.True(login.ForgotPasswordVisible);

            Assert.Equal("Forgot your username or password", login.ForgotFormattedText.FullText);
            var forgot = login.ForgotFormattedText.StyledTexts;
            forgot[3].OnTextTapped();

            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.Equal("http://127.0.0.1:5050/en/forgotten-password?brand=FenvaRex", ((WebBrowserViewModel)view.Current).Url);
            Assert.Contains("<h1>Reset your password</h1>", await new HttpClient().GetStringAsync(((WebBrowserViewModel)view.Current).Url));
            forgot[1].OnTextTapped();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url?.Contains("username") != true; i++) await Task.Delay(50);
            Assert.StartsWith("http://127.0.0.1:5050/forgotten-username", ((WebBrowserViewModel)view.Current).Url);
            Assert.Contains("<h1>Recover your username</h1>", await new HttpClient().GetStringAsync(((WebBrowserViewModel)view.Current).Url));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The log-in screen's country code opens the region's countries list; the country picked there is the phone number's.</summary>
    [Fact]
    public async Task TheCountryPickedInTheCountriesListIsThePhoneNumbers()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        var login = Mvx.IoCProvider.Resolve<LoginViewModel>();

        var picking = login.OpenCountriesTapCommand.ExecuteAsync();
        var countries = Assert.IsType<CountriesViewModel>(view.Current);
        for (var i = 0; i < 100 && countries.Countries == null; i++) await Task.Delay(50);
        countries.SelectedCountry = countries.Countries.Single(country => country.Code == "IE");
        await countries.CloseCountriesListCommand.ExecuteAsync();
        await picking;

        Assert.Equal("353", login.PhoneNumberPO.CountryInfoPO.DialingCode);
    }

    /// <summary>nina's contract is not in good order, so her shell shows the NIGO state, and a tap on her trade ticket's disabled button shows the NIGO alert, whose first button opens her document verification page.</summary>
    [Fact]
    public async Task TheShellOfANigoUserShowsTheNigoStateAndHerTicketTheNigoAlert()
    {
        var output = new ConsoleOutput();
        var (server, view, state) = await LogInAnnAsync("nina", output.Writer);
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            Assert.True(shell.IsNIGO);

            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Last().Market.Id);
            await Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.Transactions.Interfaces.ISearchMarketNavigateToTradeAction>()
                .ExecuteGuarded(new FenvaRex.Mobile.Core.NavigationParams.NavigateToTradeTicketParams(market, Direction.Sell));
            // Her place button is disabled (the Android head enables it at CandidateForPossibility); its tap runs the NIGO alert.
            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
            Assert.Equal(FenvaRex.Mobile.Core.Enums.Trade.TransactionPossibilityState.Blocked, ticket.TransactionPossibilityState);
            var alert = ticket.ShowNIGOMessageIfNeededCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 ="); i++) await Task.Delay(50);
            Assert.Contains("** Verify your account: We need more documents to verify your account.", output.ToString());
            view.Handle("answer 1");
            await alert;

            // Its document verification button opens the server's verification page for her.
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            var page = Assert.IsType<WebBrowserViewModel>(view.Current).Url;
            Assert.Contains("nina", await new HttpClient().GetStringAsync(page));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>nina's documents are verified on the server while her ticket shows: her contract's streamed change
    /// (the shell's NIGO follow) unblocks her place button, and her shell reads her in good order.</summary>
    [Fact]
    public async Task ANigoUsersVerifiedContractUnblocksHerTicket()
    {
        var (server, view, state) = await LogInAnnAsync("nina");
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.Last().Market.Id);
            await Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Actions.Transactions.Interfaces.ISearchMarketNavigateToTradeAction>()
                .ExecuteGuarded(new FenvaRex.Mobile.Core.NavigationParams.NavigateToTradeTicketParams(market, Direction.Sell));
            var ticket = Assert.IsType<TradeTicketViewModel>(view.Current);
            var followed = new TaskCompletionSource();
            ticket.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(ticket.TransactionPossibilityState)) followed.TrySetResult(); };
            Assert.Equal(FenvaRex.Mobile.Core.Enums.Trade.TransactionPossibilityState.Blocked, ticket.TransactionPossibilityState);

            // Her verification is sent again until her contract stream (subscribed as the shell starts) has told it.
            for (var i = 0; i < 100 && !followed.Task.IsCompleted; i++)
            {
                state.VerifyDocuments(state.FindUser("nina"));
                await Task.WhenAny(followed.Task, Task.Delay(200));
            }

            await followed.Task.WaitAsync(TimeSpan.FromSeconds(1));
            Assert.Equal(FenvaRex.Mobile.Core.Enums.Trade.TransactionPossibilityState.CandidateForPossibility, ticket.TransactionPossibilityState);
            Assert.False(shell.IsNIGO);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>dan's contract is a demo one, so his shell stays open (telling him of his close-only account's restrictions) and his portfolio tab shows the demo state, not a real client's.</summary>
    [Fact]
    public async Task DansPortfolioShowsTheDemoState()
    {
        var output = new ConsoleOutput();
        var (server, view, _) = await LogInAnnAsync("dan", output.Writer);
        try
        {
            Assert.IsType<ShellViewModel>(view.Current);
            // The started shell runs its platform start, which tells dan of his close-only account's restrictions.
            for (var i = 0; i < 100 && !output.ToString().Contains("** Account restrictions:"); i++) await Task.Delay(50);
            Assert.Contains("** Account restrictions: Some actions are restricted on your account.", output.ToString());
            view.Handle("tab 1");
            var portfolio = Assert.IsType<PortfolioViewModel>(view.Current);
            Assert.Equal((true, false), (portfolio.IsDemoAccount, portfolio.IsRealClient));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>rita, a MiFID client without her personal details, is asked at log-in to verify them ("Verify" opens the page the server
    /// names and serves, Mobile_MyAccount_PII), then shown the anti-money-laundering message the server has due for her; after "not now" she
    /// lands on the shell, the messages' screen closed. A switch from the
    /// Account tab to her linked account (tess's) shows the anti-money-laundering message again, fetched anew.</summary>
    [Fact]
    public async Task DueRegulatoryMessagesAreShownAtLogInAndOnAnAccountSwitch()
    {
        var output = new ConsoleOutput();
        var (server, view) = await LogInRitaAsync(output);
        try
        {
            Assert.Contains("** Check your details: Your personal details need checking. Please confirm them now.", output.ToString());
            var page = System.Text.RegularExpressions.Regex.Match(output.ToString(), @"Url = (\S+/pages/personal-details)").Groups[1].Value;
            Assert.Contains("<h1>personal-details</h1>", await new HttpClient().GetStringAsync(page));
            Assert.Contains("** Source of funds: Please tell us where your funds come from.", output.ToString());
            // The shell is a root screen: the first screen and the messages' screen are not kept under it.
            Assert.IsType<ShellViewModel>(Assert.Single(view.NavigationStacks.Single()));

            output.Clear();
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.ClientAccountId == 700103);
            await AnswerTheMessages(output, "2", "** Source of funds");
            await switching;
            // The personal details are the account's (tess's are given); the anti-money-laundering message is due to rita.
            Assert.Contains("** Source of funds: Please tell us where your funds come from.", output.ToString());
            Assert.DoesNotContain("** Check your details", output.ToString());
            Assert.DoesNotContain("** Account restrictions", output.ToString());
            Assert.Equal(700103, Mvx.IoCProvider.Resolve<IUserRepository>().GetClientAccountId());
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Answers the dialogs with these titles as each shows.</summary>
    private static async Task AnswerTheMessages(StringWriter output, string answer, params string[] titles)
    {
        foreach (var title in titles)
        {
            for (var i = 0; i < 400 && !output.ToString().Contains(title); i++) await Task.Delay(50);
            ((ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>()).Handle($"answer {answer}");
        }
    }

    /// <summary>rita logged in, her personal-details message answered "Verify" and her anti-money-laundering one "not now"; the page
    /// "Verify" opened closed (the log-in goes on then).</summary>
    private static async Task<(WebApplication Server, ConsoleView View)> LogInRitaAsync(ConsoleOutput output)
    {
        var loggingIn = LogInAnnAsync("rita", output.Writer);
        await AnswerTheMessages(output, "1", "** Check your details");
        await AnswerTheMessages(output, "2", "** Source of funds");
        ((ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>()).Handle("back");
        var (server, view, _) = await loggingIn;
        return (server, view);
    }

    /// <summary>"View my account" on rita's anti-money-laundering message shows its page; the log-in goes on to the shell
    /// once the page is closed.</summary>
    [Fact]
    public async Task TheAmlMessagesPageShowsUntilClosedThenTheShellOpens()
    {
        var output = new ConsoleOutput();
        var loggingIn = LogInAnnAsync("rita", output.Writer);
        await AnswerTheMessages(output, "2", "** Check your details");
        await AnswerTheMessages(output, "1", "** Source of funds");
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        await Task.WhenAny(loggingIn, Task.Delay(2000));
        var page = view.Current as WebBrowserViewModel;
        view.Handle("back");
        var (server, _, _) = await loggingIn;
        try
        {
            Assert.EndsWith("/pages/aml/source-of-funds", page?.Url);
            Assert.IsType<ShellViewModel>(Assert.Single(view.NavigationStacks.Single()));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>rita's switch to her linked close-only account (dan's) tells her of its restrictions, as dan's shell start does.</summary>
    [Fact]
    public async Task ASwitchToARestrictedLinkedAccountTellsOfItsRestrictions()
    {
        var output = new ConsoleOutput();
        var (server, view) = await LogInRitaAsync(output);
        try
        {
            output.Clear();
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.First(a => a.ClientAccountId == 700102);
            await AnswerTheMessages(output, "2", "** Source of funds");
            await AnswerTheMessages(output, "1", "** Account restrictions");
            await switching.WaitAsync(TimeSpan.FromSeconds(30));
            Assert.Contains("** Account restrictions: Some actions are restricted on your account.", output.ToString());
            Assert.Equal(700102, Mvx.IoCProvider.Resolve<IUserRepository>().GetClientAccountId());
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>sam's trading account is closed, so his shell tells him so, and his answer logs him out to the log-in screen.</summary>
    [Fact]
    public async Task ASuspendedUserIsToldAndLoggedOut()
    {
        var output = new ConsoleOutput();
        var (server, view, _) = await LogInAnnAsync("sam", output.Writer);
        try
        {
            for (var i = 0; i < 100 && !output.ToString().Contains("has been suspended"); i++) await Task.Delay(50);
            Assert.Contains("** Account suspended: Your account has been suspended. Please contact us.", output.ToString());
            view.Handle("answer 1");

            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            for (var i = 0; i < 100 && (view.Current is ShellViewModel || users.TryGetUser(out _)); i++) await Task.Delay(50);
            Assert.IsType<InitialLoginViewModel>(view.Current);
            Assert.False(users.TryGetUser(out _));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After a server restart the session is refused; the Markets tab's request (a REST 401) logs the user out
    /// with the server-side mode, whose log-in screen says so.</summary>
    [Fact]
    public async Task ASessionTheServerEndedLogsTheUserOutAndTheLogInScreenSaysSo()
    {
        var output = new ConsoleOutput();
        var (server, view, _) = await LogInAnnAsync("ann", output.Writer);
        var url = server.Urls.First();
        await server.StopAsync(new CancellationTokenSource(1000).Token);
        server = ServerApp.Build(["--urls", url], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            for (var i = 0; i < 100 && view.Current is not ShellViewModel; i++) await Task.Delay(50);
            view.Handle("tab 3");
            for (var i = 0; i < 200 && !output.ToString().Contains("** Logged out: You have been logged out."); i++) await Task.Delay(50);
            Assert.Contains("** Logged out: You have been logged out.", output.ToString());
            Assert.IsType<LoginViewModel>(view.Current);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The shell's header, once its view subscribes it, shows the open positions' profit or loss and follows the streamed margin when a trade opens a position.</summary>
    [Fact]
    public async Task TheShellsHeaderFollowsTheOpenPositionsProfitOrLoss()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            for (var i = 0; i < 100 && shell.ClientFinancialOverviewHeaderPO == null; i++) await Task.Delay(50);
            var header = shell.ClientFinancialOverviewHeaderPO;
            await header.Subscribe();
            Assert.Equal("0.0 GBP", header.FirstValue);

            string streamed = null;
            state.AccountItemChanged += (adapter, _, fields) => { if (adapter == "CLIENTACCOUNTMARGIN") streamed = fields["OpenTradeEquity"]; };
            string Streamed() => streamed == null ? null : $"{decimal.Parse(streamed, CultureInfo.InvariantCulture):#,##0.0#} GBP";
            // Each trade makes the server stream the margin; the header's stream opens after a short delay (and may first stream the empty account), so trades go on until a position's margin is followed.
            var ann = state.FindUser("ann");
            for (var i = 0; i < 40 && (header.FirstValue != Streamed() || Streamed() == "0.0 GBP"); i++)
            {
                state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
                await Task.Delay(250);
            }
            Assert.Equal(Streamed(), header.FirstValue);
            Assert.NotEqual("0.0 GBP", header.FirstValue);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>With a position open, the header follows its profit or loss as the prices move (no trade), the server streaming the client account's margin.</summary>
    [Fact]
    public async Task TheShellsHeaderMovesWithThePricesOfAnOpenPosition()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var ann = state.FindUser("ann");
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            for (var i = 0; i < 100 && shell.ClientFinancialOverviewHeaderPO == null; i++) await Task.Delay(50);
            var header = shell.ClientFinancialOverviewHeaderPO;
            await header.Subscribe();
            var seen = new HashSet<string>();
            for (var i = 0; i < 200 && seen.Count < 3; i++) { seen.Add(header.FirstValue); await Task.Delay(50); }
            Assert.True(seen.Count >= 3, string.Join(" | ", seen));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After the last position's close the header reads 0.0 GBP: a close streamed just after the margin's tick (both
    /// in one cycle of its listener) while the shell shows, and a close while a tab covers the shell (its header subscribed again on its return).</summary>
    [Fact]
    public async Task AfterTheLastPositionsCloseTheHeaderReadsNoProfitOrLoss()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            for (var i = 0; i < 100 && shell.ClientFinancialOverviewHeaderPO == null; i++) await Task.Delay(50);
            await Task.Delay(1000);
            view.Handle("tab 1");
            view.Handle("back");
            string Header() => shell.ClientFinancialOverviewHeaderPO.FirstValue;
            var (ann, market, streamed) = (state.FindUser("ann"), state.Prices.First().Market.Id, new SemaphoreSlim(0));
            state.AccountItemChanged += (adapter, _, _) => { if (adapter == "CLIENTACCOUNTMARGIN") streamed.Release(); };
            for (var round = 0; round < 8; round++)
            {
                var order = state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
                for (var i = 0; i < 100 && Header() is "" or "0.0 GBP"; i++) await Task.Delay(50);
                if (round == 7) view.Handle("tab 1");
                await Task.Delay(500);
                while (streamed.Wait(0)) { }
                await streamed.WaitAsync();
                state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market, false, OrderV2Type.Market, 1, null, order.OrderId, Guid.NewGuid());
                if (round == 7) view.Handle("back");
                await Task.Delay(1000);
                Assert.Equal("0.0 GBP", Header());
            }
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The Account tab's switcher names ann's account and can expand; its list has a row per trading account (ann's CFD one
    /// selected) and an add-account button; picking her spread-bet account, then the linked one, then her CFD one from the linked one's list,
    /// puts the user on each, and the switcher names it.</summary>
    [Fact]
    public async Task TheAccountSwitcherSwitchesToAnnsSpreadBetAccountAndToTheLinkedOne()
    {
        var (server, view, _) = await LogInAnnAsync();
        try
        {
            var menu = (MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel));
            for (var i = 0; i < 100 && !menu.AccountSwitcherPO.ExpandEnabled; i++) await Task.Delay(50);
            Assert.Equal((true, "CFD live / LV7001011"), (menu.AccountSwitcherPO.ExpandEnabled, menu.AccountSwitcherPO.Text));
            async Task<LinkedAccountsViewModel> Pick(int row)
            {
                var switching = menu.OpenAccountListCommand.ExecuteAsync();
                var screen = Assert.IsType<LinkedAccountsViewModel>(view.Current);
                screen.SelectedLinkedAccount = screen.LinkedAccounts.ElementAt(row);
                await switching;
                return screen;
            }

            var screen = await Pick(1);
            Assert.Equal([(7001011, true), (7001012, false), (7001031, false)], screen.LinkedAccounts.Select(a => (a.TradingAccountId, a.IsSelected)));
            Assert.Equal(7001012, Mvx.IoCProvider.Resolve<ITradingAccountsService>().SelectedTradingAccountId);
            // The switched account is the current one, which the switcher names.
            for (var i = 0; i < 100 && !menu.AccountSwitcherPO.Text.StartsWith("Spread"); i++) await Task.Delay(50);
            Assert.Equal((7001012, "Spread Betting live / LV7001012"),
                (Mvx.IoCProvider.Resolve<IUserRepository>().GetUser().CurrentTradingAccount.TradingAccountId, menu.AccountSwitcherPO.Text));
            // Under several accounts, the small add-account button opens the promotions page.
            Assert.True(screen.ShowAddAccountButtonForMoreAccounts);
            await screen.AddLiveAccountCommand.ExecuteAsync();
            for (var i = 0; i < 100 && (view.Current as WebBrowserViewModel)?.Url == null; i++) await Task.Delay(50);
            Assert.EndsWith("/pages/promotions", ((WebBrowserViewModel)view.Current).Url);
            await Pick(2);
            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.Equal((700103, "ann"), (users.GetClientAccountId(), users.GetUser().Username));
            // The linked account's list leads back to ann's own accounts.
            screen = await Pick(1);
            Assert.Equal([(7001031, true), (7001011, false), (7001012, false)], screen.LinkedAccounts.Select(a => (a.TradingAccountId, a.IsSelected)));
            for (var i = 0; i < 100 && !menu.AccountSwitcherPO.Text.EndsWith("7001011"); i++) await Task.Delay(50);
            Assert.Equal((700101, "CFD live / LV7001011"), (users.GetClientAccountId(), menu.AccountSwitcherPO.Text));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After ann's switch to her spread-bet account the streams run for it: a trade there shows in her open positions
    /// (streamed), and the shell's header moves with its prices.</summary>
    [Fact]
    public async Task AfterASwitchToTheSpreadBetAccountItsTradeAndItsProfitOrLossAreStreamed()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            for (var i = 0; i < 100 && shell.ClientFinancialOverviewHeaderPO == null; i++) await Task.Delay(50);
            await shell.ClientFinancialOverviewHeaderPO.Subscribe();
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001012);
            await switching;

            // A trade streamed before the new connection has opened its tables is missed: one goes every 2 s until one shows.
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            for (var i = 0; i < 300 && !(await pool.GetOpenPositions()).Any(); i++, await Task.Delay(50))
                if (i % 40 == 0) state.PlaceOrder(state.FindUser("ann"), 7001012, 400494226, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            Assert.Equal("Germany 40", (await pool.GetOpenPositions()).First().Market.Name);
            var seen = new HashSet<string>();
            for (var i = 0; i < 200 && seen.Count < 3; i++) { seen.Add(shell.ClientFinancialOverviewHeaderPO.FirstValue); await Task.Delay(50); }
            Assert.True(seen.Count >= 3, string.Join(" | ", seen));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>After ann's switch to tess's linked account (no position) the client margin is tess's: ann's open trade does
    /// not move the shell's header.</summary>
    [Fact]
    public async Task AfterASwitchToTheLinkedAccountTheHeaderNoLongerMovesWithTheFirstAccountsTrade()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            for (var i = 0; i < 100 && shell.ClientFinancialOverviewHeaderPO == null; i++) await Task.Delay(50);
            await shell.ClientFinancialOverviewHeaderPO.Subscribe();
            state.PlaceOrder(state.FindUser("ann"), 7001011, 400494226, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            var seen = new HashSet<string>();
            for (var i = 0; i < 200 && seen.Count < 3; i++) { seen.Add(shell.ClientFinancialOverviewHeaderPO.FirstValue); await Task.Delay(50); }
            Assert.True(seen.Count >= 3, string.Join(" | ", seen));
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001031);
            await switching;

            await Task.Delay(3000);
            seen.Clear();
            for (var i = 0; i < 60; i++) { seen.Add(shell.ClientFinancialOverviewHeaderPO.FirstValue); await Task.Delay(50); }
            Assert.True(seen.Count == 1, string.Join(" | ", seen));
            // The pools were read again for tess's account (her funds, none of ann's positions), and a trade placed on it is hers.
            var (margin, positions) = (Mvx.IoCProvider.Resolve<IMarginPool>(), Mvx.IoCProvider.Resolve<IOpenPositionsPool>());
            Assert.Equal((15000m, 0), ((await margin.Get()).TradeableFunds.Value, (await positions.GetOpenPositions()).Count()));
            await Mvx.IoCProvider.Resolve<SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.ITradesAndOrdersEndpoint>().PlaceTrade(
                new SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request.NewTradeOrderRequestDTO { MarketId = 400516270, Direction = "buy", Quantity = 1, TradingAccountId = 7001031 });
            for (var i = 0; i < 100 && !(await positions.GetOpenPositions()).Any(); i++) await Task.Delay(50);
            Assert.Equal(("Gold", 700103), ((await positions.GetOpenPositions()).Single().Market.Name, state.Positions(state.FindUser("tess")).Single().ClientAccountId));
            // An order from the ticket on her account is hers: it is confirmed, and its results, the portfolio's orders, list it.
            var ticket = await MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync();
            ticket.TransactionGeneralType = TransactionGeneralType.Order;
            ticket.OrderPrice = Math.Round(state.Prices.Single(p => p.Market.Id == ticket.Market.Id).Bid / 2);
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            for (var i = 0; i < 300 && view.Current is not FenvaRex.Mobile.Core.ViewModels.Trade.OrderConfirmationViewModel; i++) await Task.Delay(50);
            var confirmation = Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Trade.OrderConfirmationViewModel>(view.Current);
            Assert.Equal(7001031, state.Orders(state.FindUser("tess")).Single(o => o.OrderId == confirmation.TransactionResult.OrderId).TradingAccountId);
            await ((IMvxAsyncCommand)confirmation.ViewTransactionResultsCommand).ExecuteAsync();
            for (var i = 0; i < 200 && view.Current is not PortfolioViewModel; i++) await Task.Delay(50);
            var orders = Assert.IsType<OrdersViewModel>(Assert.IsType<PortfolioViewModel>(view.Current).CurrentItem);
            orders.ViewStart();
            for (var i = 0; i < 100 && !orders.OpenItems.Any(); i++) await Task.Delay(50);
            var row = Assert.Single(orders.OpenItems);
            Assert.Equal(confirmation.TransactionResult.OrderId, Assert.IsType<FenvaRex.Mobile.Core.PresentationObjects.OrderPO>(row).Order.OrderId);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On tess's linked account what ann does is tess's: the ticket's margin preview is in tess's currency, a stop set in
    /// her position's details is kept on her position, and her order's edit and cancel from its details are her order's on the server.</summary>
    [Fact]
    public async Task OnTheLinkedAccountThePreviewTheStopAndTheOrdersEditAndCancelAreThatAccounts()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var (tess, price) = (state.FindUser("tess"), state.Prices.Single(p => p.Market.Name == "Gold"));
            var position = state.PlaceOrder(tess, 7001031, price.Market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            var order = state.PlaceOrder(tess, 7001031, price.Market.Id, true, OrderV2Type.Limit, 1, Math.Round(price.Bid / 2), null, Guid.NewGuid());
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001031);
            await switching;
            var ticket = await MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync();
            await ticket.SimulateCommand.ExecuteAsync();
            Assert.Equal("EUR", ticket.RequiredMargin?.Currency.ISO);

            var details = await MobileCore.ViewModels.PositionDetailsEditTests.OpenDetailsAsync();
            details.StopLossOption.Selected = true;
            details.StopLossOption.PriceValue = Math.Round(price.Bid * 0.9m);
            await ((IMvxAsyncCommand)details.UpdateOrClosePositionCommand).ExecuteAsync();
            Assert.Equal(Math.Round(price.Bid * 0.9m), state.Orders(tess).Single(o => o.PositionId == position.OrderId && o.Type == OrderV2Type.Stop).Level);

            var row = Assert.Single((await MobileCore.ViewModels.OrderDetailsAndCreateOrderTests.OpenOrdersAsync()).OpenItems);
            await Assert.IsAssignableFrom<IMvxAsyncCommand<IPOBase>>(((OrderPO)row).EditOrderCommand).ExecuteAsync(row).WaitAsync(TimeSpan.FromSeconds(20));
            var orderDetails = Assert.IsType<OrderDetailsViewModel>(view.Current);
            var level = orderDetails.OrderPrice = order.Level - 50;
            var update = orderDetails.UpdateOrderCommand.ExecuteAsync();
            for (var i = 0; i < 100 && !update.IsCompleted; i++, await Task.Delay(50)) view.Handle("answer 2");
            await update.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(level, state.Orders(tess).Single(o => o.OrderId == order.OrderId).Level);
            var cancel = orderDetails.CancelOrderCommand.ExecuteAsync(orderDetails.Order);
            for (var i = 0; i < 100 && !cancel.IsCompleted; i++, await Task.Delay(50)) view.Handle("answer 1");
            await cancel.WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal(SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderStatus.Cancelled, state.Orders(tess).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On tess's linked account her Gold position's close page gets its quote and closes 1 of her 2 on her account;
    /// ann's own Gold position is untouched.</summary>
    [Fact]
    public async Task OnTheLinkedAccountTheClosePageClosesThatAccountsPosition()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var (ann, tess, gold) = (state.FindUser("ann"), state.FindUser("tess"), state.Prices.Single(p => p.Market.Name == "Gold").Market.Id);
            state.PlaceOrder(ann, 7001011, gold, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            state.PlaceOrder(tess, 7001031, gold, true, OrderV2Type.Market, 2, null, null, Guid.NewGuid());
            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001031);
            await switching;

            var page = await MobileCore.ViewModels.ClosePositionTests.OpenTheClosePageFromItsRowAsync();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));
            page.QuantityToClose = 1;
            var close = (IMvxAsyncCommand)page.ClosePositionCommand;
            await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            Assert.Equal((1m, QuoteStatus.Accepted), (page.Quote.Quantity, page.QuoteCurrentStatus));
            await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(state.Positions(tess).SingleOrDefault()?.Quantity == 1));
            Assert.Equal(1m, state.Positions(ann).Single().Quantity);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>ann's Germany 40 (on her spread-bet account) closed from its close page, 1 of 2 then the rest, is quoted and
    /// closed on that account: it leaves her positions and both closes' realised P&L is on 7001012.</summary>
    [Fact]
    public async Task TheClosePageQuotesAndClosesOnTheAccountOfItsPosition()
    {
        var (server, view, state) = await LogInAnnAsync(before: s => s.PlaceOrder(s.FindUser("ann"), 7001012, 400494226, true, OrderV2Type.Market, 2, null, null, Guid.NewGuid()));
        try
        {
            var ann = state.FindUser("ann");
            var page = await MobileCore.ViewModels.ClosePositionTests.OpenTheClosePageFromItsRowAsync();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));
            page.QuantityToClose = 1;
            var close = (IMvxAsyncCommand)page.ClosePositionCommand;
            // Each close is asked a quote for 1, then accepted: 1 of 2, then the rest.
            for (var i = 0; i < 4; i++) await close.ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            await MobileCore.ViewModels.ClosePositionTests.Until(async () => !state.Positions(ann).Any() && !(await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions()).Any());
            Assert.Equal(new[] { 7001012, 7001012 }, state.Fills(ann).Where(f => f.RealisedPnl != null).Select(f => f.TradingAccountId));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A trade goes out for the trading account of its market's kind, as its close does: ann's Germany 40 (a spread-bet
    /// market) from the ticket is on her spread-bet account and the positions' close-all closes it; on tess's account (CFD only) a Germany 40
    /// ticket is refused with the reason, nothing placed, and a close-all of her Germany 40 position (placed elsewhere) leaves it, the app going on.</summary>
    [Fact]
    public async Task ATradeGoesOutForTheAccountOfItsMarketsKindAndOneWithNoneIsRefused()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            var (ann, tess) = (state.FindUser("ann"), state.FindUser("tess"));
            var held = state.PlaceOrder(tess, 7001031, 400494226, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
            // The close-all closes each market's positions at its next price through the close-position action.
            async Task CloseAllAsync()
            {
                var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
                await positions.Initialize();
                for (var i = 0; i < 100 && !positions.OpenItems.Any(); i++) await Task.Delay(50);
                var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create(positions.OpenItems.Cast<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>().Select(row => row.Position).ToList());
                await Mvx.IoCProvider.Resolve<IClosePositionAction>().ExecuteGuarded(aggregate).WaitAsync(TimeSpan.FromSeconds(20));
            }

            var ticket = await MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync("Germany 40");
            ticket.Quantity = 1;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.Equal(7001012, Assert.Single(state.Positions(ann)).TradingAccountId);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Close(ticket);

            var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
            var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
            accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001031);
            await switching;
            ticket = await MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync("Germany 40");
            ticket.Quantity = 1;
            await ticket.PlaceTransactionCommand.ExecuteAsync();
            Assert.Equal("No appropriate trading account found for trading on SpreadBetting", Assert.Single(ticket.Errors).ErrorMessage);
            await CloseAllAsync();
            Assert.Equal(held.OrderId, Assert.Single(state.Positions(tess)).PositionId);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On tess's linked account (EUR) her UK 100 (priced in GBP) row reads its profit or loss in EUR on each update, the price
    /// ticks' (worked out in the app, converted at the GBP/EUR rate it holds) as the streamed trade margin's.</summary>
    [Fact]
    public async Task OnTheEurAccountAPositionsRowReadsItsProfitOrLossInEurAfterAPriceTick()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            await SwitchToTessAccountHoldingUk100Async(view, state);
            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(screen.OpenItems.Count() == 1));
            var row = Assert.IsType<FenvaRex.Mobile.Core.PresentationObjects.Positions.PositionPO>(screen.OpenItems.First());
            row.Subscribe();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(row.CurrencyISO != null));
            var seen = new HashSet<string>();
            for (var i = 0; i < 80; i++) { seen.Add(row.CurrencyISO); await Task.Delay(50); }
            row.Unsubscribe();
            Assert.Equal(["EUR"], seen);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On tess's linked account (EUR) her UK 100 (priced in GBP) closed from its close page reads in her closed row
    /// the realised P&amp;L of the close in EUR: the pounds between its open and close prices at the GBP/EUR rate her open P&amp;L reads at.</summary>
    [Fact]
    public async Task OnTheEurAccountAClosedRowReadsItsRealisedProfitOrLossInEur()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            await SwitchToTessAccountHoldingUk100Async(view, state);
            var tess = state.FindUser("tess");
            var page = await MobileCore.ViewModels.ClosePositionTests.OpenTheClosePageFromItsRowAsync();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(page.Quote != null && page.QuoteCurrentStatus == QuoteStatus.Accepted));
            await ((IMvxAsyncCommand)page.ClosePositionCommand).ExecuteAsync().WaitAsync(TimeSpan.FromSeconds(20));
            await MobileCore.ViewModels.ClosePositionTests.Until(async () => (await Mvx.IoCProvider.Resolve<ITradesHistoryPool>().GetTradeHistory()).Count == 2);

            var screen = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            await screen.Initialize();
            screen.ViewStart();
            await MobileCore.ViewModels.ClosePositionTests.Until(() => Task.FromResult(screen.ClosedItems.Count() == 2));
            var (opened, closed) = (state.Fills(tess).Single(f => f.RealisedPnl == null), state.Fills(tess).Single(f => f.RealisedPnl != null));
            var row = screen.ClosedItems.Cast<FenvaRex.Mobile.Core.PresentationObjects.Portfolio.ClosedPositionPO>().Single(r => r.OrderId == closed.OrderId);
            Assert.Equal("EUR", row.RealisedProfitAndLoss.Currency.ISO);
            Assert.Equal((closed.Price - opened.Price) * state.Rate("GBP", "EUR"), row.RealisedProfitAndLoss.Value, 2);
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On tess's linked account a connection lost and back keeps her account, as it keeps ann's own: the reloaded open
    /// positions are hers (her UK 100), the Account tab's switcher names her account and the shell's header, shown again, reads EUR.</summary>
    [Fact]
    public async Task OnTheLinkedAccountAConnectionLostAndBackKeepsThatAccount()
    {
        var (server, view, state) = await LogInAnnAsync();
        try
        {
            await SwitchToTessAccountHoldingUk100Async(view, state);
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            FenvaRex.Domain.Models.Interfaces.IPosition position = null;
            for (var i = 0; i < 100 && position == null; i++, await Task.Delay(50)) position = (await pool.GetOpenPositions())?.FirstOrDefault();
            Assert.NotNull(position);
            var user = Mvx.IoCProvider.Resolve<IUserRepository>().GetUser();
            var information = user.AccountInformation;

            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.None;
            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;

            IList<FenvaRex.Domain.Models.Interfaces.IPosition> positions = null;
            for (var i = 0; i < 100 && (positions?.Contains(position) != false || user.LoggedInAccountInformation == information); i++, await Task.Delay(50))
                positions = (await pool.GetOpenPositions()).ToList();
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            view.Handle("tab 5");
            var switcher = Assert.IsType<MenuViewModel>(view.Current).AccountSwitcherPO.Text;
            view.Handle("tab 1");
            Assert.Equal((700103, "CFD live / LV7001031", "EUR", "UK 100"), (Mvx.IoCProvider.Resolve<IUserRepository>().GetClientAccountId(), switcher,
                ((FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview.ClientFinancialOverviewHeaderPO)shell.ClientFinancialOverviewHeaderPO).CurrencyIsoCode,
                positions.SingleOrDefault()?.Market.Name));
        }
        finally
        {
            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>tess (EUR) holds 1 UK 100 (priced in GBP), and ann switches through her linked accounts to tess's account.</summary>
    private static async Task SwitchToTessAccountHoldingUk100Async(ConsoleView view, TradingState state)
    {
        state.PlaceOrder(state.FindUser("tess"), 7001031, 400494179, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
        var switching = ((MenuViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MenuViewModel))).OpenAccountListCommand.ExecuteAsync();
        var accounts = Assert.IsType<LinkedAccountsViewModel>(view.Current);
        accounts.SelectedLinkedAccount = accounts.LinkedAccounts.Single(a => a.TradingAccountId == 7001031);
        await switching;
    }

    /// <summary>Through the host's container: a settings toggle is saved as the client's preference on the server, then set on the device.</summary>
    [Fact]
    public async Task SwitchingASettingOnSavesItsPreferenceThenTheSetting()
    {
        var (server, _, state) = await LogInAnnAsync();
        var before = Settings.PushOrderNotificationsEnabled;
        try
        {
            Settings.PushOrderNotificationsEnabled = false;
            await Mvx.IoCProvider.Resolve<ISavePreferenceAction<ToggleState>>().ExecuteGuarded(
                new SetPreferenceParameter<bool, ToggleState>(() => Settings.PushOrderNotificationsEnabled, true, ToggleState.On, "PushOrderNotifications"));

            Assert.Equal(("On", true), (state.FindUser("ann").Preferences["PushOrderNotifications"], Settings.PushOrderNotificationsEnabled));
        }
        finally
        {
            Settings.PushOrderNotificationsEnabled = before;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
