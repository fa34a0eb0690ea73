using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.PriceAlerts;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Tests.MobileCore.PriceAlerts;

public class PriceAlertsViewModelTests
{
    /// <summary>The container-built alerts tab lists the signed-in user's alerts from the server.</summary>
    [Fact]
    public async Task TheAlertsTabShowsTheUsersAlertsFromTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var alert = state.AddAlert(state.FindUser("ann"), state.Prices.First().Market.Id, 1.25m, true);
            var vm = await StartAlertsTabAsync(alert.AlertId);

            var row = Assert.Single(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            Assert.Equal((alert.AlertId, alert.MarketId, 1.25m), (row.AlertId, row.Market.Id, row.Price.Value));
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>Deleting a row hides it behind an undo snackbar: undo keeps the alert; letting the snackbar expire deletes it on the server.</summary>
    [Fact]
    public async Task DeletingAnAlertWaitsForTheUndoSnackbarThenDeletesItOnTheServer()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var alert = state.AddAlert(ann, state.Prices.First().Market.Id, 1.25m, true);
            var vm = await StartAlertsTabAsync(alert.AlertId);
            var snackbars = new List<SnackbarDisplayRequestedMessage<DeleteAlertAndHideSnackbarAction>>();
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<SnackbarDisplayRequestedMessage<DeleteAlertAndHideSnackbarAction>>(snackbars.Add);

            async Task DeleteRowAsync()
            {
                var row = vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>().Single();
                var shown = snackbars.Count;
                row.DeletePriceAlertSwipeMenuCommand.Execute(row);
                for (var i = 0; i < 100 && snackbars.Count == shown; i++) await Task.Delay(50);
                Assert.Empty(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            }

            await DeleteRowAsync();
            await snackbars.Last().SnackbarPayload.ActionButtonTappedCommand.ExecuteAsync();
            Assert.Single(vm.PresentationObject.PriceAlerts.OfType<IPriceAlertPO>());
            Assert.Single(state.Alerts(ann));

            await DeleteRowAsync();
            await snackbars.Last().SnackbarPayload.SnackbarExpiredCommand.ExecuteAsync();
            Assert.Empty(state.Alerts(ann));
            Assert.Empty(Mvx.IoCProvider.Resolve<IPriceAlertPool>().PriceAlerts);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>The tab built by the container and started once the pool holds the alert.</summary>
    private static async Task<PriceAlertsViewModel> StartAlertsTabAsync(int alertId)
    {
        var pool = Mvx.IoCProvider.Resolve<IPriceAlertPool>();
        for (var i = 0; i < 200 && pool.PriceAlerts?.Any(a => a.AlertId == alertId) != true; i++) await Task.Delay(50);
        var vm = (PriceAlertsViewModel)Mvx.IoCProvider.IoCConstruct(typeof(PriceAlertsViewModel));
        vm.ViewStart();
        return vm;
    }
}
