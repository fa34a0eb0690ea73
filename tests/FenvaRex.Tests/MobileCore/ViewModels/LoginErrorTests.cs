/*
 * Starts the server and the host with a console view that writes into captured output, points the
 * REST clients at the server, and starts a log-in with a wrong password without awaiting it. The
 * test waits for the console's dialog marker, checks the error text and answers the dialog. The
 * log-in task must then finish within five seconds, with no shell as the current screen.
 */
using FenvaRex.Host;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.ViewModels;

public class LoginErrorTests
{
    /// <summary>A wrong password (the server answers 401) reaches the user as the unauthorized log-in handler's error dialog; answered, the log-in ends without the shell.</summary>
    [Fact]
    public async Task WrongPasswordShowsTheUnauthorizedLogInDialog()
    {
        var (app, url, _) = await StreamingTests.StartServerAsync();
        var output = new ConsoleOutput();
        try
        {
            var view = new ConsoleView(output.Writer);
            HostStart.Start(view);
            Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
            var login = Mvx.IoCProvider.Resolve<LoginViewModel>();
            (login.Username, login.Password) = ("ann", "wrong");
            var logIn = login.LogInCommand.ExecuteAsync();
            // Polls up to 100 times at 50 ms, about five seconds, for a dialog line.
            for (var i = 0; i < 100 && !output.ToString().Contains("** "); i++) await Task.Delay(50);

            Assert.Contains("** Error: The username or password is incorrect.", output.ToString());
            view.Handle("answer 1");
            await logIn.WaitAsync(TimeSpan.FromSeconds(5));
            // The null-conditional lets a missing current screen pass as well.
            Assert.NotEqual("ShellViewModel", view.Current?.GetType().Name);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
