using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Commands.News.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The observers and services that joined last: what they show the user and what they keep up to date.</summary>
public class ObserversAndServicesTests
{
    /// <summary>The account details refresher fetches the client's account anew from the server: a change made there (a new e-mail address)
    /// becomes the logged-in user's.</summary>
    [Fact]
    public async Task TheRefresherTakesTheAccountAnewFromTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var user = Mvx.IoCProvider.Resolve<IUserRepository>().GetUser();
            Assert.NotEqual("ann.new@example.com", user.AccountInformation.PersonalEmailAddress);
            state.FindUser("ann").Email = "ann.new@example.com";

            await Mvx.IoCProvider.Resolve<IUserAccountDetailsRefresher>().Refresh();

            Assert.Equal("ann.new@example.com", user.AccountInformation.PersonalEmailAddress);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A command the user started that fails, in the development build, offers the failure's stack trace: the error dialog's
    /// second button shows a dialog with the whole exception, which has no further button.</summary>
    [Fact]
    public async Task AFailedCommandsDialogShowsItsStackTraceOnRequest()
    {
        var output = new StringWriter();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(TextWriter.Synchronized(output));
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            var news = (NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(news, Mvx.IoCProvider.Resolve<IMarketFactory>().Create(0, FenvaRex.Mobile.Core.Constants.MarketNames.News));
            var builder = Mvx.IoCProvider.Resolve<IOpenArticleCommandBuilder>();
            ((IExecutionContextHolder)builder).ExecutionContext.Attach(ExecutionContextKeys.ActionSource, ActionSource.UserInteraction);
            await builder.Get(news.PresentationObject).ExecuteAsync(Fake<IHeadlinePO>.Of((m, _) => m.Name == "get_StoryId" ? 999 : null));
            for (var i = 0; i < 100 && !output.ToString().Contains("answer 2 = Show StackTrace"); i++) await Task.Delay(50);

            view.Handle("answer 2");
            for (var i = 0; i < 100 && !output.ToString().Contains("** StackTrace:"); i++) await Task.Delay(50);

            var trace = output.ToString()[output.ToString().IndexOf("** StackTrace:")..];
            Assert.Contains("Exception", trace);
            Assert.Contains("   at ", trace);
            Assert.DoesNotContain("answer 2", trace);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
