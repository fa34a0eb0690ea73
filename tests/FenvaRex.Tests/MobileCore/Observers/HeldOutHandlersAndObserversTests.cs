using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using Xamarin.Essentials;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>The exception handlers and message observers that joined last: what the user sees of a failure, and what a reconnection reloads.</summary>
public class HeldOutHandlersAndObserversTests
{
    /// <summary>An open screen that hears the connection come back reloads the fed products (its open positions come anew from the server) and the
    /// client's account information from the server; a repeated message of the same state reloads nothing.</summary>
    [Fact]
    public async Task AReconnectionReloadsTheFedProductsAndTheAccountInformation()
    {
        var (app, state) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var screen = (HandlersAndObserversTests.ConnectionScreen)Mvx.IoCProvider.IoCConstruct(typeof(HandlersAndObserversTests.ConnectionScreen));
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(screen);
            var user = Mvx.IoCProvider.Resolve<IUserRepository>().GetUser();
            var accountInformation = user.LoggedInAccountInformation;
            var ann = state.FindUser("ann");
            state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id, true, SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderV2Type.Market, 3, null, null, Guid.NewGuid());
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            IPosition position = null;
            for (var i = 0; i < 100 && position == null; i++, await Task.Delay(50)) position = (await pool.GetOpenPositions()).FirstOrDefault();
            Assert.NotNull(position);

            await Mvx.IoCProvider.Resolve<SOLRIRO.FenvaRex.Common.IConnectivityWatcher>().RefreshNetworkState();
            Assert.Same(position, Assert.Single(await pool.GetOpenPositions()));
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;

            Assert.Equal(["start", "attach", "lost", "restored"], screen.Calls);
            Assert.NotSame(position, Assert.Single(await pool.GetOpenPositions()));
            Assert.NotNull(user.LoggedInAccountInformation);
            Assert.NotSame(accountInformation, user.LoggedInAccountInformation);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
