using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Providers.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.Menu;

public class FeedbackTests
{
    /// <summary>From the Account tab's help screen: empty feedback is not sent and the screen stays; written feedback goes to the
    /// e-mail composer, to the brand's support address, and the screen closes once, with it sent, back to the screen below.</summary>
    [Fact]
    public async Task FeedbackFromTheHelpScreenGoesToTheEmailComposer()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
        // The e-mail composer stand-in writes the message to the log: the console window log type, switched on as the dev
        // options switch it, keeps the console window (the console view) in the rules that every refresh of them builds.
        var config = Mvx.IoCProvider.Resolve<IConfigService>();
        var logging = Mvx.IoCProvider.Resolve<ILoggerConfigurator>();
        config.SetDevOption(LogType.ConsoleLogWindow.GetDevOptionName(), true);
        logging.RefreshRules();
        try
        {
            var support = (SupportViewModel)Mvx.IoCProvider.IoCConstruct(typeof(SupportViewModel));
            var below = view.Current;
            var opening = support.Items[1].ActionCommand.ExecuteAsync();
            for (var i = 0; i < 100 && view.Current is not FeedbackViewModel; i++) await Task.Delay(50);
            var feedback = Assert.IsType<FeedbackViewModel>(view.Current);

            await feedback.SendFeedbackCommand.ExecuteAsync();
            Assert.Same(feedback, view.Current);

            feedback.FeedbackPO.Content = "Charts load slowly";
            await feedback.SendFeedbackCommand.ExecuteAsync();
            Assert.Equal(ProcessFeedbackRequestState.Success, feedback.FeedbackPO.ProcessFeedbackRequestState);
            Assert.Contains(view.Logs.ToArray(), log => log.Contains("to support@localhost: Feedback") && log.Contains(" ann ") && log.EndsWith("Charts load slowly"));
            await opening;
            Assert.Same(below, view.Current);
        }
        finally
        {
            config.SetDevOption(LogType.ConsoleLogWindow.GetDevOptionName(), false);
            logging.RefreshRules();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
