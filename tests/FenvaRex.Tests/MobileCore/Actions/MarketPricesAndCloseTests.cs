using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Actions.Logout.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Tests.Streaming;
using Mapster;
using Microsoft.AspNetCore.Builder;
using MvvmCross;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Shared.Abstractions.Storage;
using TradingServer;

namespace FenvaRex.Tests.MobileCore;

public class MarketPricesAndCloseTests
{
    /// <summary>Closing a held position through the container's close action trades it away on the server (on the trading account of its
    /// market's settings type), and the open positions pool drops it.</summary>
    [Fact]
    public async Task ClosePositionActionClosesThePositionOnTheServerAndThePoolDropsIt()
    {
        var (app, state, position) = await StartWithAPositionAsync();
        try
        {
            var aggregate = Mvx.IoCProvider.Resolve<IPositionsAggregateFactory>().Create([position]);
            await Mvx.IoCProvider.Resolve<IClosePositionAction>().ExecuteGuarded(aggregate).WaitAsync(TimeSpan.FromSeconds(20));

            Assert.Empty(state.Positions(state.FindUser("ann")));
            var pool = Mvx.IoCProvider.Resolve<IOpenPositionsPool>();
            for (var i = 0; i < 100 && (await pool.GetOpenPositions()).Any(); i++) await Task.Delay(50);
            Assert.Empty(await pool.GetOpenPositions());
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A price streamed for a market moves the price of a market row and, through the position's own subscription, the price and
    /// profit and loss of a position row on that market.</summary>
    [Fact]
    public async Task AStreamedPriceMovesAMarketRowsPriceAndAPositionRowsProfitAndLoss()
    {
        var (app, _, position) = await StartWithAPositionAsync();
        try
        {
            var market = (MarketPO)await Mvx.IoCProvider.Resolve<IMarketPOFactory>().Create(position.Market.Id);
            var row = (PositionPO)position.Adapt<IPosition, IPositionPO>();
            var (buyPrice, profitAndLoss) = (market.BuyPrice, row.ProfitAndLossValue);
            market.Subscribe();
            row.Subscribe();

            for (var i = 0; i < 200 && (market.BuyPrice == buyPrice || row.ProfitAndLossValue == profitAndLoss || row.CurrentPrice == null); i++) await Task.Delay(50);
            Assert.NotEqual(buyPrice, market.BuyPrice);
            Assert.NotEqual(profitAndLoss, row.ProfitAndLossValue);
            Assert.NotNull(row.CurrentPrice);
            market.Unsubscribe();
            row.Unsubscribe();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>A market row keeps streaming its price after a log-out and a log-in in one run: its stream, opened on the first log-in's
    /// streaming client, is reopened on the client of the second.</summary>
    [Fact]
    public async Task AMarketRowsStreamGoesOnAfterALogOutAndALogIn()
    {
        var (app, _, position) = await StartWithAPositionAsync();
        try
        {
            var market = (MarketPO)await Mvx.IoCProvider.Resolve<IMarketPOFactory>().Create(position.Market.Id);
            market.Subscribe();
            await PriceMovesAsync(market);

            await Mvx.IoCProvider.Resolve<ILogOutAction>().ExecuteGuarded(LogOutMode.None).WaitAsync(TimeSpan.FromSeconds(20));
            await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
            await PriceMovesAsync(market);
            market.Unsubscribe();
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }

        static async Task PriceMovesAsync(MarketPO market)
        {
            var price = market.BuyPrice;
            for (var i = 0; i < 200 && market.BuyPrice == price; i++) await Task.Delay(50);
            Assert.NotEqual(price, market.BuyPrice);
        }
    }

    /// <summary>The stand-in server with ann holding a bought position on a CFD market (a knockout market's side given, on that side's), the
    /// host started against it and ann logged in; the position as the open positions pool holds it.</summary>
    internal static async Task<(WebApplication App, TradingState State, IPosition Position)> StartWithAPositionAsync(int count = 1, string bullBear = null)
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        var ann = state.FindUser("ann");
        var market = state.Prices.First(p => p.Market.SettingsType == "CFD" && p.Market.BullBear == bullBear).Market;
        for (var i = 0; i < count; i++) state.PlaceOrder(ann, ann.TradingAccounts[0].TradingAccountId, market.Id, true, OrderV2Type.Market, 3 - i, null, null, Guid.NewGuid());
        HostStart.Start(new ConsoleView(TextWriter.Null));
        Mvx.IoCProvider.Resolve<IRestClientFactoryFactory>().CreateManagedClientFactory().UpdateConfiguration(url, url, url);
        ((IDictionary<string, string>)Mvx.IoCProvider.Resolve<FenvaRex.Mobile.Core.Services.Interfaces.IConfigService>().Current)[FenvaRex.Mobile.Core.Config.ConfigKeys.Urls.Dralelia] = url;
        ClearMarketCaches();
        await Record.ExceptionAsync(() => Mvx.IoCProvider.Resolve<ILogInAction>().ExecuteGuarded(LogInActionParameters.User("ann", "ann-pass-1"), default));
        var positions = await Mvx.IoCProvider.Resolve<IOpenPositionsPool>().GetOpenPositions().WaitAsync(TimeSpan.FromSeconds(20));
        Assert.Equal(count, positions.Count);
        return (app, state, positions[0]);
    }

    /// <summary>The markets cached on disk by an earlier run (of a server that sent other market settings) are not this server's.</summary>
    internal static void ClearMarketCaches()
    {
        var storage = Mvx.IoCProvider.Resolve<IStorage>();
        storage.AddOrUpdateValue<string>("CachedApiMarketInformationDto", null);
        storage.AddOrUpdateValue<string>("CachedTagMarketsInfo", null);
    }
}
