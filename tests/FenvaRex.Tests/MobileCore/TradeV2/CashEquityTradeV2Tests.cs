using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using FenvaRex.Tests.Streaming;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;

namespace FenvaRex.Tests.MobileCore.TradeV2;

/// <summary>The cash-equity user of the stand-in server, through the app the host starts.</summary>
public class CashEquityTradeV2Tests
{
    [Fact]
    public async Task ACashEquityUsersTradeTicketOpensAsTheV2TicketOnTheMarketAndSide()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var view = await LogInAsync(url, "cara", "cara-pass-1");
            Assert.True(Mvx.IoCProvider.Resolve<IUserRepository>().GetUser().Roles.IsCashEquityUser);
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);

            await Mvx.IoCProvider.Resolve<INavigateToTradeTicketAction>().ExecuteGuarded(new NavigateToTradeTicketParams(market, Direction.Sell));

            var ticket = Assert.IsType<TradeTicketV2ViewModel>(view.Current);
            Assert.Equal((market.Id, TradeDirection.Sell), (ticket.Market.Id, ticket.SelectedDirection));
        }
        finally
        {
            await server.StopAsync();
        }
    }

    /// <summary>The host started against the server at <paramref name="url"/>, and the user logged in through the log-in screen.</summary>
    internal static async Task<ConsoleView> LogInAsync(string url, string user, string password)
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
        view.Run(new StringReader($"run GoToLoginCommand\nset Username {user}\nset Password {password}\nrun LogInCommand"));
        for (var i = 0; i < 400 && view.Current is not ShellViewModel; i++)
            await Task.Delay(50);
        Assert.IsType<ShellViewModel>(view.Current);
        return view;
    }
}
