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
using MvvmCross.Plugin.Messenger;
using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll.Interfaces;
using FenvaRex.Mobile.Core.Messenger;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using SOLRIRO.FenvaRex.Common;
using Xamarin.Essentials;
using FenvaRex.Mobile.Core.ViewModels.LogIn;
using SOLRIRO.Shared.Abstractions.Dev;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Commands.Orders.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using Refit;
using FenvaRex.Mobile.Core.Utilities;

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
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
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

    /// <summary>The app goes to the background and comes back (the console's lifecycle commands): each change tells the screens the
    /// connection the app has then. A connection lost while the app was away (nothing heard it) turns the open screen disconnected when the
    /// app comes back; back on the internet, the screen turns connected, reloads its pools and its views read anew.</summary>
    [Fact]
    public async Task TheAppsStateChangeTellsTheOpenScreenItsConnection()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var watcher = Mvx.IoCProvider.Resolve<IConnectivityWatcher>();
        try
        {
            var reloads = 0;
            Mvx.IoCProvider.RegisterSingleton(Fake<IReloadPoolsWhenReconnectedAction>.Of((_, _) => { reloads++; return Task.CompletedTask; }));
            var screen = (HandlersAndObserversTests.ConnectionScreen)Mvx.IoCProvider.IoCConstruct(typeof(HandlersAndObserversTests.ConnectionScreen));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(screen);
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            watcher.StopWatching();
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;

            view.Handle("background");
            Assert.False(screen.IsConnected);
            var refreshes = 0;
            screen.PropertyChanged += (_, e) => refreshes += string.IsNullOrEmpty(e.PropertyName) ? 1 : 0;
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            view.Handle("foreground");

            Assert.True(screen.IsConnected);
            Assert.Equal(["lost", "restored"], screen.Calls.Where(c => c is "lost" or "restored"));
            Assert.Equal(1, reloads);
            Assert.Equal(1, refreshes);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            watcher.StartWatching();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Closing all positions tells of its long run as one operation of the close-all group, which the app's busy observer hears.</summary>
    [Fact]
    public async Task ClosingAllPositionsTellsTheBusyObserverOfItsLongRun()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            Assert.True(messenger.HasSubscriptionsFor<RunningAsyncOperationMessage>());
            var operations = new List<RunningAsyncOperationMessage>();
            using var token = messenger.Subscribe<RunningAsyncOperationMessage>(operations.Add);

            await Mvx.IoCProvider.Resolve<ICloseAllPositionsAction>().ExecuteGuarded(Array.Empty<IPOBase>());

            var operation = Assert.Single(operations);
            Assert.Equal(("CloseAllTradesActionBase", "CloseAllPositionsAction"), (operation.GroupId, operation.OperationId));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>On the log-in screen, a shake (the console's device command) with "shake"/"me" typed arms the developer options and clears
    /// the fields; "enable"/"dev" typed and a second shake switch them and tell the user so.</summary>
    [Fact]
    public async Task TwoShakesWithTheDevCredentialsOnTheLogInScreenSwitchTheDeveloperOptions()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var login = (LoginViewModel)Mvx.IoCProvider.IoCConstruct(typeof(LoginViewModel));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(login, new LoginViewModelParameter(FenvaRex.Mobile.Core.Enums.LogOutMode.NotLoggedIn));
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<INavigationInformationService>();
            var devOptions = Mvx.IoCProvider.Resolve<IDevOptionsService>();
            var wasVisible = devOptions.DevOptionsVisible;

            view.Handle("set Username shake");
            view.Handle("set Password me");
            view.Handle("shake");
            for (var i = 0; i < 100 && login.Username != null; i++) await Task.Delay(50);
            Assert.Null(login.Password);
            view.Handle("set Username enable");
            view.Handle("set Password dev");
            Assert.Equal(wasVisible, devOptions.DevOptionsVisible);
            var before = output.ToString().Length;
            view.Handle("shake");
            for (var i = 0; i < 100 && devOptions.DevOptionsVisible == wasVisible; i++) await Task.Delay(50);

            Assert.NotEqual(wasVisible, devOptions.DevOptionsVisible);
            Assert.Null(login.Username);
            for (var i = 0; i < 100 && !output.ToString()[before..].Contains("answer 1"); i++) await Task.Delay(50);
            Assert.Contains("answer 1", output.ToString()[before..]);
            devOptions.DevOptionsVisible = wasVisible;
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A cancel the server refuses while a close-all runs it is the close-all's: logged, no error shown, and the close-all goes on
    /// with the other trades; the same refusal of a single cancel still reaches its command's handler.</summary>
    [Fact]
    public async Task ARefusedCancelWithinACloseAllLetsTheCloseAllGoOn()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        var errors = new List<ExceptionMessage>();
        using var errorToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ExceptionMessage>(errors.Add);
        try
        {
            var guard = Mvx.IoCProvider.Resolve<IExceptionGuard>();
            var cancelRequest = new HttpRequestMessage(HttpMethod.Post, "http://localhost/tradingapi/order/cancel");
            var refusal = await ApiException.Create(cancelRequest, HttpMethod.Post, new HttpResponseMessage(System.Net.HttpStatusCode.BadRequest) { RequestMessage = cancelRequest }, new RefitSettings());
            var cancelAction = Mvx.IoCProvider.Resolve<ICancelOrderAction>();

            var wentOn = false;
            await guard.Guard(Mvx.IoCProvider.Resolve<ICloseAllOrdersAction>(), async () =>
            {
                await guard.Guard(cancelAction, () => Task.FromException(refusal));
                wentOn = true;
            });
            Assert.True(wentOn);
            Assert.Empty(errors);

            await guard.Guard(Mvx.IoCProvider.Resolve<ICancelOrderCommandBuilder>(), () => guard.Guard(cancelAction, () => Task.FromException(refusal)));
            Assert.Single(errors);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
