using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.Actions.PushNotifications.Handlers.ForegroundHandlers;
using FenvaRex.Mobile.Core.Models.PushNotifications;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using Xamarin.Essentials;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>What the app's persistent observers show the user: a push received in the foreground, the connection's snackbar.</summary>
public class PersistentObserversTests
{
    /// <summary>A lost connection shows the no-internet snackbar once through the head's snackbar observer, and its return hides it.</summary>
    [Fact]
    public async Task ALostConnectionShowsTheSnackbarUntilItReturns()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            for (var i = 0; i < 100 && !output.ToString().Contains("(snackbar) "); i++) await Task.Delay(20);
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            for (var i = 0; i < 100 && !output.ToString().Contains("(snackbar hidden)"); i++) await Task.Delay(20);
            var lines = output.ToString().Split('\n').Where(l => l.Contains("(snackbar")).Select(l => l.Trim()).ToList();
            Assert.Equal(["(snackbar) No internet connection", "(snackbar hidden)"], lines);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A price alert's push asks the logged-in user whether to trade now, and the answered prompt clears the saved notification; a push
    /// of a category no foreground action takes is kept as the last unhandled notification.</summary>
    [Fact]
    public async Task AForegroundPushPromptsItsActionOrIsKeptForLater()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<IDialogService>();
            var unknown = new PushPayload { Payload = new() { Category = "XX" }, MarketId = 101 };
            await NewNotificationAction.Execute(unknown);
            for (var i = 0; i < 100 && Settings.Notification == null; i++) await Task.Delay(20);
            Assert.Equal("XX", Settings.Notification?.Payload.Category);

            await NewNotificationAction.Execute(new PushPayload { Payload = new() { Category = "PA" }, MarketId = 101 });
            for (var i = 0; i < 100 && !output.ToString().Contains("answer 1 = Trade now"); i++) await Task.Delay(20);
            Assert.Contains("answer 1 = Trade now", output.ToString());
            view.Handle("answer 2");
            for (var i = 0; i < 100 && Settings.Notification != null; i++) await Task.Delay(20);
            Assert.Null(Settings.Notification);
        }
        finally
        {
            Settings.Notification = null;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An executed order's push tapped from the background while the user is in opens its position's details.</summary>
    [Fact]
    public async Task AnExecutedOrdersPushTappedFromTheBackgroundOpensItsPosition()
    {
        var (app, _, position) = await MarketPricesAndCloseTests.StartWithAPositionAsync();
        try
        {
            var view = (ConsoleView)Mvx.IoCProvider.Resolve<MvvmCross.Presenters.IMvxViewPresenter>();
            view.Handle($"push background category=OE oId={position.OrderId}");
            for (var i = 0; i < 100 && view.Current is not FenvaRex.Mobile.Core.ViewModels.Positions.PositionDetailsViewModel; i++) await Task.Delay(50);
            var details = Assert.IsType<FenvaRex.Mobile.Core.ViewModels.Positions.PositionDetailsViewModel>(view.Current);
            Assert.Equal(position.OrderId, details.PositionsAggregate.Positions.Single().OrderId);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A log-out tells the open screens: a positions screen that followed the positions stops following them and turns back to its
    /// open items.</summary>
    [Fact]
    public async Task ALogOutTurnsTheOpenPortfolioScreenBackToItsDefaults()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var positions = (PositionsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PositionsViewModel));
            positions.ViewCreated();
            positions.Subscribe();
            positions.ItemsStatus = PortfolioItemStatus.Completed;

            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.DueToInactivity);

            Assert.False(positions.Subscribed);
            Assert.Equal(PortfolioItemStatus.Open, positions.ItemsStatus);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
