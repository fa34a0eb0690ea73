using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.App.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.PresentationObjects.News.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Xamarin.Essentials;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>A failed command reaches the user through the app's exception handlers and observers, and the screen on top hears of connection changes.</summary>
public class HandlersAndObserversTests
{
    public class ConnectionScreen : ViewModelBase
    {
        public ConnectionScreen(IReloadPoolsWhenReconnectedAction reloadPools) : base(reloadPools)
        {
        }

        public List<string> Calls { get; } = new();
        public override void WillStart() => Calls.Add("start");
        public override void OnAttachEvents() => Calls.Add("attach");
        public override void OnDetachEvents() => Calls.Add("detach");
        public override void OnConnectionLost() => Calls.Add("lost");
        public override void OnConnectionRestored()
        {
            base.OnConnectionRestored();
            Calls.Add("restored");
        }
    }

    /// <summary>The news screen's article command: a story the server does not know gives the server's own message. Screens shown by the
    /// console view start, attach their events once while on top, and, covered or not, hear of the lost and restored connection (their pools
    /// reload; the snackbar shows and hides). Offline, the article's failed request shows the no-internet dialog and tells no connection change again.</summary>
    [Fact]
    public async Task AFailedCommandShowsItsMessageAndTheScreenOnTopHearsOfTheConnection()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        Settings.ReadNews = new();
        var messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        var errors = new List<ExceptionMessage>();
        var snackbars = new List<SnackbarMessage>();
        using var errorToken = messenger.Subscribe<ExceptionMessage>(errors.Add);
        using var snackbarToken = messenger.Subscribe<SnackbarMessage>(snackbars.Add);
        try
        {
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            var news = (NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel));
            await navigation.Navigate(news, Mvx.IoCProvider.Resolve<IMarketFactory>().Create(0, FenvaRex.Mobile.Core.Constants.MarketNames.News));
            for (var i = 0; i < 100 && !news.PresentationObject.Items.Any(); i++) await Task.Delay(50);
            var unknownStory = Fake<IHeadlinePO>.Of((m, _) => m.Name == "get_StoryId" ? 999 : null);
            await news.PresentationObject.ItemSelectedCommand.ExecuteAsync(unknownStory);
            Assert.Equal("Unknown story.", Assert.Single(errors).Message);

            var reloads = 0;
            Mvx.IoCProvider.RegisterSingleton(Fake<IReloadPoolsWhenReconnectedAction>.Of((_, _) => { reloads++; return Task.CompletedTask; }));
            var (screen, top) = ((ConnectionScreen)Mvx.IoCProvider.IoCConstruct(typeof(ConnectionScreen)), (ConnectionScreen)Mvx.IoCProvider.IoCConstruct(typeof(ConnectionScreen)));
            await navigation.Navigate(screen);
            await navigation.Navigate(top);
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await top.CloseCommand.ExecuteAsync();
            await screen.CloseCommand.ExecuteAsync();
            Assert.Equal(["start", "attach", "lost", "restored", "detach"], top.Calls);
            Assert.Equal(["start", "attach", "detach", "lost", "restored", "attach", "detach"], screen.Calls);
            Assert.Equal(2, reloads);
            Assert.Equal([true, false], snackbars.Select(s => s.ShouldShowSnackbar));

            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
            // The failed request checks the network again, which tells no change that was told already.
            var changes = 0;
            using var changeToken = messenger.Subscribe<FenvaRex.Mobile.Core.Messenger.Messages.Connectivity.InternetConnectionChangedMessage>(_ => changes++);
            await news.PresentationObject.ItemSelectedCommand.ExecuteAsync(news.PresentationObject.Items.First());
            Assert.Single(errors);
            Assert.Contains("** Error: No internet connection", output.ToString());
            Assert.Equal(0, changes);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Each screen's appearance enters the history service's route: a screen shown on top is added, and the one below, back on top
    /// when the top one closes, drops the entries above it.</summary>
    [Fact]
    public async Task TheHistoryFollowsTheScreensAsTheyAppear()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var navigation = Mvx.IoCProvider.Resolve<IMvxNavigationService>();
            var history = Mvx.IoCProvider.Resolve<IHistoryService>();
            var below = (ConnectionScreen)Mvx.IoCProvider.IoCConstruct(typeof(ConnectionScreen));
            await navigation.Navigate(below);
            var count = history.History.Count;
            var news = (NewsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(NewsViewModel));
            await navigation.Navigate(news, Mvx.IoCProvider.Resolve<IMarketFactory>().Create(0, FenvaRex.Mobile.Core.Constants.MarketNames.News));
            Assert.Equal([typeof(ConnectionScreen), typeof(NewsViewModel)], history.History.Skip(count - 1).Select(e => e.ViewModelType));

            await navigation.Close(news);
            Assert.Equal(count, history.History.Count);
            Assert.Equal(typeof(ConnectionScreen), history.Current.ViewModelType);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
