using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Models.Application;
using FenvaRex.Mobile.Core.Services.Application;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Tests.Streaming;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using FenvaRex.Tests.Adapter;
using SOLRIRO.FenvaRex.Endpoints.ClientApplication;
using SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO;
using MvvmCross;
using TradingServer;

// The start registers the maps into Mapster's global settings, which other tests register too: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvaRex.Tests.Host;

/// <summary>The console head's cold start through the real App and FenvaRexAppStart, against the stand-in server its settings name.</summary>
public class StartTests
{
    [Fact]
    public async Task ColdStartShowsInitialLogin()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            Assert.Equal("InitialLoginViewModel", view.Current?.GetType().Name);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    [Fact]
    public async Task LogInThroughTheLogInScreenShowsTheShell()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("ann", "ann-pass-1");
            await login.LogInCommand.ExecuteAsync();
            Assert.Equal("ShellViewModel", view.Current?.GetType().Name);
            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            Assert.Equal(("ann", 700101, false), (users.GetLogonUserName(), users.GetClientAccountId(), users.GetUser().Roles.IsCryptoUser));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>A price alert's push tapped from the background before the log-in is kept; the log-in then opens its market's trade ticket.
    /// A log-out signs the user out: a link then opens the log-in screen, not her old session's shell, and a push tapped then is kept
    /// and opens the ticket after the next log-in.</summary>
    [Fact]
    public async Task APushKeptBeforeTheLogInOpensItsMarketsTicketAfterIt()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            var market = ((TradingState)server.Services.GetService(typeof(TradingState))).Prices.First().Market;
            view.Handle($"push background category=PA mId={market.Id}");
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("ann", "ann-pass-1");
            await login.LogInCommand.ExecuteAsync();
            for (var i = 0; i < 200 && view.Current is not TradeTicketViewModel; i++) await Task.Delay(50);
            Assert.Equal(market.Id, Assert.IsType<TradeTicketViewModel>(view.Current).Market.Id);

            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None);
            var loggedOut = view.Current;
            view.Handle("link https://forex.onelink.me/open?username=ann");
            await Until(() => view.Current != loggedOut);
            Assert.IsType<InitialLoginViewModel>(view.Current);
            view.Handle($"push background category=PA mId={market.Id}");
            await login.LogInCommand.ExecuteAsync();
            await Until(() => view.Current is TradeTicketViewModel);
            Assert.Equal(market.Id, Assert.IsType<TradeTicketViewModel>(view.Current).Market.Id);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The app opened from a link: one without a session is logged and opens the log-in screen; one whose session the server
    /// refuses fails the log-in and leaves no one signed in; one with the username and a session the server gave logs that user in with
    /// it, the shell opens and her account's data loads (the header's profit or loss).</summary>
    [Fact]
    public async Task ALinkWithASessionLogsItsUserIn()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        try
        {
            var output = new ConsoleOutput();
            var view = new ConsoleView(output.Writer);
            HostStart.Start(view);
            var first = view.Current;
            view.Handle("link https://forex.onelink.me/open?username=ann");
            for (var i = 0; i < 100 && view.Current == first; i++) await Task.Delay(50);
            Assert.NotSame(first, Assert.IsType<InitialLoginViewModel>(view.Current));

            var users = Mvx.IoCProvider.Resolve<IUserRepository>();
            view.Handle("link https://forex.onelink.me/open?username=ann&sessionId=0123456789abcdef");
            await Until(() => output.ToString().Contains("Something went wrong") && !users.TryGetUser(out _));
            Assert.False(users.TryGetUser(out _));

            var session = ((TradingState)server.Services.GetService(typeof(TradingState))).IssueSession("ann", 700101);
            view.Handle($"link https://forex.onelink.me/open?username=ann&sessionId={session}");
            for (var i = 0; i < 200 && view.Current is not ShellViewModel; i++) await Task.Delay(50);
            var shell = Assert.IsType<ShellViewModel>(view.Current);
            Assert.Equal(("ann", session), (users.GetLogonUserName(), users.GetUser().SessionId));
            await Until(() => !string.IsNullOrEmpty(shell.ClientFinancialOverviewHeaderPO?.FirstValue));
            Assert.Equal("0.0 GBP", shell.ClientFinancialOverviewHeaderPO.FirstValue);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    [Fact]
    public async Task TwoFactorLogInSendsACodeAndTheVerifiedCodeOpensTheSession()
    {
        var server = ServerApp.Build(["--urls", "http://127.0.0.1:5050"], tickMilliseconds: 100);
        await server.StartAsync();
        var console = Console.Out;
        var serverOutput = new ConsoleOutput();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("tess", "tess-pass-1");
            var logIn = login.LogInCommand.ExecuteAsync();
            await Until(() => view.Current is TwoFactorAuthenticationViewModel);
            var twoFactor = (TwoFactorAuthenticationViewModel)view.Current;
            // The stand-in server prints the code it sends.
            Console.SetOut(serverOutput.Writer);
            twoFactor.SelectedSendOption = Assert.Single(twoFactor.SendOptions);
            await Until(() => serverOutput.ToString().Contains("tess: "));
            view.Handle("answer 1");
            twoFactor.TwoFaCode = serverOutput.ToString().Split("tess: ")[1].Trim();
            await logIn;
            Assert.Equal("ShellViewModel", view.Current?.GetType().Name);
            Assert.True(Mvx.IoCProvider.Resolve<IUserRepository>().IsCurrentUserAuthenticatedFromSessionId);
        }
        finally
        {
            Console.SetOut(console);
            await server.StopAsync();
        }
    }

    /// <summary>Typed after the log-in: the shell's portfolio tab opens through the navigation service, its positions page
    /// (a row) opens, the server's position is read back as a row, and that row's more-menu command shows the market's menu;
    /// the trade's row shows its realised profit or loss as the heads show it (the formatted text's text, the money's amount).</summary>
    [Fact]
    public async Task TypedLinesOpenATabAndAPageAndRunARowsCommand()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var (ann, market, output) = (state.FindUser("ann"), state.Prices.First().Market, new ConsoleOutput());
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market.Id, true, OrderV2Type.Market, 2, null, null, Guid.NewGuid());
            var view = new ConsoleView(output.Writer);
            HostStart.Start(view);
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            view.Run(new StringReader("run GoToLoginCommand\nset Username ann\nset Password ann-pass-1\nrun LogInCommand"));
            await Until(() => view.Current is ShellViewModel);
            view.Run(new StringReader("tab 1\nrow 1"));
            var positions = Assert.IsType<PositionsViewModel>(view.Current);
            await Until(() => positions.ClosedItems.Any() && positions.OpenItems.OfType<PositionPO>().Any(row => row.OpenMoreMenuCommand != null));
            // The page's lists by name: the closed trades' rows, then the open positions'.
            var row = positions.ClosedItems.Count() + 1;
            view.Run(new StringReader($"show\nrow {row} run OpenMoreMenuCommand"));
            await Until(() => output.ToString().Contains("** answer"));
            var shown = output.ToString().Split($"#{row} PositionPO: ");
            Assert.Contains($"MarketName = {market.Name}", shown[^1]);
            Assert.Contains("** answer", shown[^1]);
            Assert.Contains("ProfitAndLossFormatted = £0.0, RealisedProfitAndLoss = 0.0 GBP,", shown[^2]);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The server's isMetaAccount item makes the user a MetaTrader user, whose shell opens the MetaTrader tabs; an article
    /// opened on his News tab is closed by back.</summary>
    [Fact]
    public async Task MetaTraderUserIsReadFromTheInterestingItemsAndGetsTheMetaTraderTabs()
    {
        var (server, url, _) = await StreamingTests.StartServerAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            view.Run(new StringReader("run GoToLoginCommand\nset Username mark\nset Password mark-pass-1\nrun LogInCommand"));
            await Until(() => view.Current is ShellViewModel);
            Assert.True(Mvx.IoCProvider.Resolve<IUserRepository>().GetUser().IsMetaTraderUser);
            view.Handle("tab 3");
            Assert.IsType<AddFundsMetaTraderViewModel>(view.Current);
            // His News tab: a headline's article opens down the typed path, and back closes the article, not the tab.
            view.Handle("tab 1");
            var news = Assert.IsType<NewsMetaTraderViewModel>(view.Current).PresentationObject;
            await Until(() => news.Items.Any());
            view.Run(new StringReader("run PresentationObject.ItemSelectedCommand #1"));
            await Until(() => news.ArticlePO.IsVisible);
            view.Handle("back");
            Assert.False(news.ArticlePO.IsVisible);
            Assert.Same(news, ((NewsMetaTraderViewModel)view.Current).PresentationObject);
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>At the first log-in a typed back on the tooltips step skips it, as the phone's back does: the log-in ends on the shell.</summary>
    [Fact]
    public async Task BackOnTheFirstLogInsSetUpStepSkipsItAndTheLogInGoesOn()
    {
        var (server, url, _) = await StreamingTests.StartServerAsync();
        try
        {
            var view = new ConsoleView(TextWriter.Null);
            HostStart.Start(view);
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = true;
            view.Run(new StringReader("run GoToLoginCommand\nset Username ann\nset Password ann-pass-1\nrun LogInCommand"));
            await Until(() => view.Current is PlatformTooltipsSetUpViewModel);
            view.Handle("back");
            await Until(() => view.Current is ShellViewModel);
            Assert.IsType<ShellViewModel>(view.Current);
        }
        finally
        {
            FenvaRex.Mobile.Core.Storage.Settings.IsFirstTimeLogIn = false;
            await server.StopAsync();
        }
    }

    /// <summary>A second start's ticket maps its trades with its own maps: its simulation goes on after the first start's user
    /// is signed out (as a log-out of a test's app left running does, e.g. for inactivity), whose maps compiled the trade's conversion.
    /// The first app, replaced, no longer hears the device's connection change.</summary>
    [Fact]
    public async Task ASecondStartsTradeIsMappedWithItsOwnUser()
    {
        var (first, _) = await FenvaRex.Tests.MobileCore.ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        var firstUsers = Mvx.IoCProvider.Resolve<IUserRepository>();
        var heardByFirst = 0;
        Mvx.IoCProvider.Resolve<SOLRIRO.FenvaRex.Common.IConnectivityWatcher>().ConnectivityChanged += (_, _) => heardByFirst++;
        await (await FenvaRex.Tests.MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync()).SimulateCommand.ExecuteAsync();
        await first.StopAsync(new CancellationTokenSource(1000).Token);
        var (second, _) = await FenvaRex.Tests.MobileCore.ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            firstUsers.ClearUser();
            var ticket = await FenvaRex.Tests.MobileCore.ViewModels.TradeTicketTests.OpenTicketFromMarketRowAsync();
            await ticket.SimulateCommand.ExecuteAsync();
            Assert.NotNull(ticket.RequiredMargin);

            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.None;
            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
            Assert.Equal(0, heardByFirst);
        }
        finally
        {
            Xamarin.Essentials.Connectivity.CurrentNetworkAccess = Xamarin.Essentials.NetworkAccess.Internet;
            await second.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    private static async Task Until(Func<bool> condition)
    {
        for (var i = 0; i < 400 && !condition(); i++)
            await Task.Delay(50);
    }

    [Fact]
    public async Task VersionCheckThatFailedIsAskedAgainAndBelowTheMinimumRequiresTheUpgrade()
    {
        var answers = new Queue<VersionInformationResponseDTO>([null, new() { MinimumRequiredVersion = "9.0", LatestVersion = "9.1", UpgradeUrl = "u" }]);
        var api = Fake<IClientApplicationService>.Of((_, _) => answers.Dequeue() is { } dto ? Task.FromResult(dto) : Task.FromException<VersionInformationResponseDTO>(new HttpRequestException()));
        var validator = new ApplicationVersionValidatorService(api, Fake<IApplicationInfoProvider>.Of((m, _) => m.Name == "get_VersionString" ? "1.0.0.0" : "key"));
        validator.StartVersionValidation();
        var answer = await validator.GetValidationAnswer();
        Assert.Equal((VersionState.HardUpgradeRequired, "u"), (answer.State, answer.AppUpgradeUrl));
    }
}
