using FenvaRex.Host;
using TradingServer;

namespace FenvaRex.Tests.Host;

/// <summary>The console head's cold start through the real App and FenvaRexAppStart, against the stand-in server its settings name.</summary>
public class StartTests
{
    [Fact(Skip = "FenvaRexAppStart and its first screens are held out of FenvaRex.Mobile.Core (see its csproj), and App.InitializeLastChance resolves services the tree lacks (IPatchInitializer ...)")]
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
