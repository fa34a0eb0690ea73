using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using FenvaRex.Mobile.Core.Utilities;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using Refit;
using Xamarin.Essentials;

namespace FenvaRex.Tests.MobileCore.Observers;

/// <summary>Exception handlers and message observers: what the user sees of a failure, and what a reconnection reloads.</summary>
public class FailureAndReconnectionObserversTests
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
            for (var i = 0; i < 100 && position == null; i++, await Task.Delay(50)) position = (await pool.GetOpenPositions())?.FirstOrDefault();
            Assert.NotNull(position);

            await Mvx.IoCProvider.Resolve<SOLRIRO.FenvaRex.Common.IConnectivityWatcher>().RefreshNetworkState();
            Assert.Same(position, Assert.Single(await pool.GetOpenPositions()));
            Connectivity.CurrentNetworkAccess = NetworkAccess.None;
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;

            Assert.Equal(["start", "attach", "lost", "restored"], screen.Calls);
            IList<IPosition> positions = null;
            for (var i = 0; i < 100 && positions?.Contains(position) != false; i++, await Task.Delay(50)) positions = await pool.GetOpenPositions();
            Assert.NotSame(position, Assert.Single(positions));
            Assert.NotNull(user.LoggedInAccountInformation);
            Assert.NotSame(accountInformation, user.LoggedInAccountInformation);
        }
        finally
        {
            Connectivity.CurrentNetworkAccess = NetworkAccess.Internet;
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A trade or an order that the server refuses with its own code and message shows that message in the error dialog, and the
    /// handling ends there (no command-exception message follows).</summary>
    [Fact]
    public async Task AServerRefusalOfATradeOrAnOrderShowsTheServersMessage()
    {
        var output = new ConsoleOutput();
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync(output.Writer);
        var errors = new List<ExceptionMessage>();
        using var errorToken = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ExceptionMessage>(errors.Add);
        try
        {
            var url = ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia];
            using var http = new HttpClient();
            // No session header: the server refuses the request with its own code and message.
            var response = await http.GetAsync($"{url.TrimEnd('/')}/tradingapi/news/story?storyId=1");
            var refusal = await ApiException.Create(response.RequestMessage!, HttpMethod.Get, response, new RefitSettings());
            var guard = Mvx.IoCProvider.Resolve<IExceptionGuard>();
            foreach (var action in new object[] { Mvx.IoCProvider.Resolve<ITradeAction>(), Mvx.IoCProvider.Resolve<ICreateOrderAction>() })
            {
                var before = output.ToString().Length;
                await guard.Guard(action, () => Task.FromException(refusal));
                for (var i = 0; i < 40 && !output.ToString()[before..].Contains("**"); i++) await Task.Delay(50);
                Assert.Contains("** Error: The session is not valid.", output.ToString()[before..]);
            }

            Assert.Empty(errors);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
