using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using NLog;
using NLog.Targets;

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
        var mails = new MemoryTarget { Layout = "${message}" };
        var logging = LogManager.Configuration ?? new NLog.Config.LoggingConfiguration();
        var rule = new NLog.Config.LoggingRule("Email", LogLevel.Info, mails);
        logging.LoggingRules.Add(rule);
        LogManager.Configuration = logging;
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
            Assert.Contains(mails.Logs, log => log.Contains("to support@localhost: Feedback") && log.Contains(" ann ") && log.EndsWith("Charts load slowly"));
            await opening;
            Assert.Same(below, view.Current);
        }
        finally
        {
            logging.LoggingRules.Remove(rule);
            LogManager.Configuration = logging;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
