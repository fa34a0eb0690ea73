using FenvaRex.Host;
using TradingServer;

namespace FenvaRex.Tests.Host;

/// <summary>The console head's cold start through the real App and FenvaRexAppStart, against the stand-in server its settings name.</summary>
public class StartTests
{
    [Fact(Skip = "InitialLoginViewModel cannot be built yet: its log-in action's OnSuccessfulLogInAction needs SaveCredentialsAndClearSettingsIfNeededAction, AppDataBackgroundInitializer and StartupInitializationService (held out of FenvaRex.Mobile.Core), FirstTimeSetUpOrchestrator needs FirstTimeSetUpStepsProvider (held out) and NavigateToApplyForAccountCommandBuilder an IApplyForAccountWebBrowserHandlerService (no implementation in the tree)")]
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
}
