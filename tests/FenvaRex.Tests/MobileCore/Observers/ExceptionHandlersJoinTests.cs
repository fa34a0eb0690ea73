using FenvaRex.Mobile.Core.Actions.Interfaces.Login;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Refit;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The handlers that decide by their OnHandle: the log-out's, the V2 trade's and the version prompt's.</summary>
public class ExceptionHandlersJoinTests
{
    /// <summary>A refusal the server explains (its error code and message), during a log-out or a V2 trade, shows the server's message in the
    /// error dialog and ends there (no later handler publishes its message); a failure it does not explain goes on to the default handlers'
    /// message. A failed upgrade prompt is only logged: the log-in's failure dialog does not show for it.</summary>
    [Fact]
    public async Task AServerRefusalDuringALogOutOrATradeShowsTheServersMessage()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        var errors = new List<ExceptionMessage>();
        using var errorToken = messenger.Subscribe<ExceptionMessage>(errors.Add);
        try
        {
            var url = ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia];
            using var http = new HttpClient();
            // No session header: the server refuses the request with its own code and message.
            var response = await http.GetAsync($"{url.TrimEnd('/')}/tradingapi/news/story?storyId=1");
            var refusal = await ApiException.Create(response.RequestMessage!, HttpMethod.Get, response, new RefitSettings());
            var guard = Mvx.IoCProvider.Resolve<IExceptionGuard>();
            async Task<string> FailAsync(object sender, Exception exception)
            {
                var before = output.ToString().Length;
                await guard.Guard(sender, () => Task.FromException(exception));
                for (var i = 0; i < 40 && !output.ToString()[before..].Contains("**"); i++) await Task.Delay(50);
                return output.ToString()[before..];
            }

            Assert.Contains("** Error: The session is not valid.", await FailAsync(Mvx.IoCProvider.Resolve<ILogOutAction>(), refusal));
            Assert.Contains("** Error: The session is not valid.", await FailAsync(Fake<IPlaceTradeV2Action>.Of((_, _) => null), refusal));
            Assert.Empty(errors);

            await FailAsync(Mvx.IoCProvider.Resolve<ILogOutAction>(), new InvalidOperationException("unexplained"));
            Assert.Single(errors);

            Assert.DoesNotContain("**", await FailAsync(Fake<IApplicationVersionValidationAction>.Of((_, _) => null), new InvalidOperationException("prompt")));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
