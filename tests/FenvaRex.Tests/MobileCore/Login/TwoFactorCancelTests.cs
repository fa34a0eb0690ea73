/*
 * Drives a log-in through the host's container against a server started by
 * StreamingTests.StartServerAsync, waits for the second-factor screen, then leaves it with the
 * console's "back" command. It checks that the pending log-in returns and that the captured output
 * holds no "** " dialog line. The server is stopped in finally, so a failed assertion still
 * releases it.
 */
using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.Login;

public class TwoFactorCancelTests
{
    /// <summary>Leaving the second-factor screen without a code hands the log-in a null result (MvvmCross's Navigate returns default), so the log-in stops quietly instead of showing the error dialog.</summary>
    [Fact]
    public async Task LeavingTheSecondFactorScreenStopsTheLogInWithoutAnError()
    {
        var (server, url, _) = await StreamingTests.StartServerAsync();
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);
        // Runs after HostStart.Start so the factory is resolved from the container the host has
        // just set up, and points the managed REST clients at the started server's url.
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        try
        {
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("tess", "tess-pass-1");
            // Not awaited here: the command stays pending while the second-factor screen is open,
            // so the test polls for that screen instead.
            var logIn = login.LogInCommand.ExecuteAsync();
            // Polls up to 100 times at 50 ms, about 5 seconds, for the second-factor screen to
            // become current.
            for (var i = 0; i < 100 && view.Current is not TwoFactorAuthenticationViewModel; i++) await Task.Delay(50);
            Assert.IsType<TwoFactorAuthenticationViewModel>(view.Current);

            view.Handle("back");
            // WaitAsync throws a TimeoutException after 5 seconds if the log-in never returns, so
            // the test fails instead of hanging.
            await logIn.WaitAsync(TimeSpan.FromSeconds(5));
            // Gives any dialog queued after the command returns time to reach the output before
            // the output is checked.
            await Task.Delay(200);
            // Dialog lines in the console output carry a "** " prefix, as the messages asserted in
            // TwoFactorCodeTests show, so no such text means no error dialog.
            Assert.DoesNotContain("** ", output.ToString());
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
