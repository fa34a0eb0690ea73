/*
 * Logs in through the host's container against a server started for the test, picks the only send
 * option on the second-factor screen, and waits for the "code sent" dialog. It then enters a wrong
 * code and waits for the retry dialog, answering each dialog with "answer 1". The second-factor
 * screen must still be current after the retry. Console.Out is silenced during the test and
 * restored in finally, together with the server stop.
 */
using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.Login;

public class TwoFactorCodeTests
{
    /// <summary>Through the host's container: the sent code is confirmed, and a wrong code is answered with the retry message while the screen stays for another try.</summary>
    [Fact]
    public async Task SentCodeIsConfirmedAndAWrongCodeAsksToRetry()
    {
        var (server, url, _) = await StreamingTests.StartServerAsync();
        var output = new ConsoleOutput();
        var view = new ConsoleView(output.Writer);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        // Keeps the current console writer so the finally block can restore it, since
        // Console.SetOut changes it for the whole process.
        var console = Console.Out;
        try
        {
            Console.SetOut(TextWriter.Null);
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("tess", "tess-pass-1");
            // Discarded, because the log-in stays pending on the second-factor screen for the rest
            // of the test.
            _ = login.LogInCommand.ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not TwoFactorAuthenticationViewModel; i++) await Task.Delay(50);
            var twoFactor = Assert.IsType<TwoFactorAuthenticationViewModel>(view.Current);

            // Assert.Single fails unless exactly one send option is offered; setting the selection
            // is what leads to the "code sent" dialog awaited below.
            twoFactor.SelectedSendOption = Assert.Single(twoFactor.SendOptions);
            // Polls the captured output for "** answer 1" before checking the success text and
            // answering the dialog.
            for (var i = 0; i < 100 && !output.ToString().Contains("** answer 1"); i++) await Task.Delay(50);
            Assert.Contains("** Success: Your authentication code has been sent.", output.ToString());
            view.Handle("answer 1");

            twoFactor.TwoFaCode = "wrong";
            for (var i = 0; i < 100 && !output.ToString().Contains("Wrong code"); i++) await Task.Delay(50);
            Assert.Contains("** Wrong code: The code you entered is not valid. Please try again.", output.ToString());
            view.Handle("answer 1");
            // The same view model instance is still current, so the wrong code did not navigate
            // away from the screen.
            Assert.Same(twoFactor, view.Current);
        }
        finally
        {
            Console.SetOut(console);
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
