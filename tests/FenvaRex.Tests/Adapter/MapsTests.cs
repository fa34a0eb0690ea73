/*
 * Builds the adapter's request and position maps, each registered on a mapper the way the start
 * does, and maps sample requests and endpoint DTOs through them. The interfaces the maps call are
 * stood in by Fake proxies that answer only the members a case needs. One case turns a buy trade
 * with a stop, a limit and a quote into the new-trade DTO. The others map an endpoint open
 * position and a streamed V2 position change, both for market 42 built by PositionsOfMarket42.
 */
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Maps.DraleliaChanges;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Calculators;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Values;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;

namespace FenvaRex.Tests.Adapter;

/// <summary>The adapter's maps as the start registers them (each map's Register on one mapper).</summary>
public class MapsTests
{
    [Fact]
    public void TradeRequestGoesOutWithItsStopAndLimitAsTheIfDoneAtQuoteAdjustedPrices()
    {
        // Only GetTradingAccountIdFor answers, and it gives 7001011; the assertion expects that id
        // on the DTO.
        var accounts = Fake<FenvaRex.Domain.Services.Interfaces.ITradingAccountsService>.Of((m, a) => m.Name == "GetTradingAccountIdFor" ? 7001011 : null);
        var market = Fake<IMarket>.Of((m, a) => m.Name switch { "get_Id" => 42, "get_MarketPrice" => new MarketPrice(42, 1.2m, 1.1m, 4, null, null, null, null), _ => null });
        // A fresh TypeAdapterConfig keeps these two registrations apart from the global settings
        // that other cases map with.
        var mapper = new Mapper(new TypeAdapterConfig());
        new TradeRequestMap(mapper, null, null, new PriceWithQuoteCalculator(), accounts).Register();
        new UpdateTradeRequestMap(mapper, null, null, new PriceWithQuoteCalculator(), accounts).Register();
        // Stop and limit both sell 3, opposite to the buy trade of 3, so they can close it; their
        // levels 1.0 and 1.5 must reach the if-done order unchanged.
        var requests = new StopLimitRequestFactory();
        var stop = requests.Create<IStopRequest>(Direction.Sell, OrderApplicability.GoodTillCancelled, null, false, 3, 1.0m);
        var limit = requests.Create<ILimitRequest>(Direction.Sell, OrderApplicability.GoodTillCancelled, null, false, 3, 1.5m);
        var quote = new QuoteChange { QuoteId = 9, BidAdjust = -0.01m, OfferAdjust = 0.01m };

        // Only this request carries the quote and the stop and limit; the plain one below carries
        // none of them.
        var dto = mapper.Map<NewTradeOrderRequestDTO>(new TradeRequestFactory().Create(market, Direction.Buy, 3, PositionMethod.LongOrShortOnly, limit, stop, null, false, quote));
        var plain = mapper.Map<NewTradeOrderRequestDTO>(new TradeRequestFactory().Create(market, Direction.Buy, 3, PositionMethod.LongOrShortOnly, null, null, null, false));

        // The expected bid 1.09 and offer 1.21 are the market's 1.1 and 1.2, each moved by the
        // quote's 0.01 adjust (1.1 − 0.01 and 1.2 + 0.01).
        Assert.Equal((42, "buy", 3m, 9, 1.09m, 1.21m, 7001011), (dto.MarketId, dto.Direction, dto.Quantity, dto.QuoteId.Value, dto.BidPrice, dto.OfferPrice, dto.TradingAccountId));
        var ifDone = Assert.Single(dto.IfDone);
        // Applicability GoodTillCancelled goes out as the text "GTC".
        Assert.Equal((1.0m, 1.5m, "GTC", 3m), (ifDone.Stop.TriggerPrice.Value, ifDone.Limit.TriggerPrice.Value, ifDone.Stop.Applicability, ifDone.Limit.Quantity));
        Assert.Equal(SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Sell, ifDone.Stop.Direction);
        // A trade with neither a stop nor a limit has no if-done list at all.
        Assert.Null(plain.IfDone);
    }

    /// <summary>An open position of the endpoint keeps its stop and limit as working orders of its market.</summary>
    [Fact]
    public void OpenPositionKeepsItsStopAndLimitOrders()
    {
        var (market, decimals, positions) = PositionsOfMarket42();
        var (mapper, tasks, transactions) = (new Mapper(new TypeAdapterConfig()), new SOLRIRO.Shared.Abstractions.Factories.TaskFactory(), new TransactionService(decimals, null));
        new ActiveOrdersMap(null, mapper, new OrderFactory(decimals, new DistanceAwayCalculatorFactory(null, decimals), new TimeSpanProvider(), tasks), decimals, transactions).Register();
        new PositionMap(positions, decimals, transactions, mapper).Register();
        // Each helper order sells 3 of market 42 at the given level; only its id and level differ.
        ApiStopLimitOrderDTO Order(int id, decimal level) => new() { OrderId = id, MarketId = 42, TriggerPrice = level, Quantity = 3, Direction = SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Sell };

        // The market is passed as a Mapster runtime parameter under the key "IMarket", which is
        // how the map receives it.
        var position = mapper.From(new ApiOpenPositionDTO { OrderId = 9001, MarketId = 42, Quantity = 3, Price = 1.2m, StopOrder = Order(9002, 1.1m), LimitOrder = Order(9003, 1.3m) })
            .AddParameters(nameof(IMarket), market).AdaptToType<IPosition>();

        Assert.Equal((9002L, 1.1m, 9003L, 1.3m), (position.StopOrder.OrderId, position.StopOrder.TriggerPrice.Value, position.LimitOrder.OrderId, position.LimitOrder.TriggerPrice.Value));
    }

    [Fact]
    public void StreamedV2PositionWithItsMarketBecomesAPositionOfThatMarket()
    {
        var (market, decimals, positions) = PositionsOfMarket42();
        // This map is built without a mapper, and the mapping below goes through
        // TypeAdapterConfig.GlobalSettings.
        new PositionV2ChangeToPositionMap(positions, decimals, new TransactionService(decimals, null)).Register();

        // Each change travels with its market as an OrderWithMarket pair, and the whole list maps
        // to a list of positions.
        var position = new Mapper(TypeAdapterConfig.GlobalSettings).Map<IList<IPosition>>(new List<OrderWithMarket<PositionV2Change>>
        {
            new(new PositionV2Change { MarketId = 42, PositionId = 9001, DirectionId = Direction.Sell, Quantity = 3, OriginalPrice = 1.2345m }, market)
        }).Single();

        Assert.Equal((42, 9001L, Direction.Sell, 3m, 1.2345m), (position.Market.Id, position.OrderId, position.Direction, position.Quantity.Value, position.OpenPrice.Value));
    }

    /// <summary>A market 42 with four decimals, invariant decimals and a position factory for a plain user.</summary>
    private static (IMarket, FormattedDecimalFactory, PositionFactory) PositionsOfMarket42()
    {
        // GetUser answers a user whose roles have only the fourth flag set; every other call gets
        // a default.
        var users = Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? Fake<IUser>.Of((n, b) => n.Name == "get_Roles" ? new UserRoles(false, false, false, true, false) : null) : null);
        var market = Fake<IMarket>.Of((m, a) => m.Name switch { "get_Id" => 42, "get_PriceDecimalPlaces" => 4, _ => null });
        // This sets the decimal formatter for the whole process, not just for this case.
        FenvaRex.Domain.Extensions.DecimalFormatterExtension.SetImplementation(new MobileCore.FormattedDecimalFactoryTests.InvariantFormatter());
        // The culture fake answers every call with the invariant number format.
        var decimals = new FormattedDecimalFactory(Fake<FenvaRex.Domain.Interfaces.IPlatformCulture>.Of((m, a) => System.Globalization.NumberFormatInfo.InvariantInfo), null);
        return (market, decimals, new PositionFactory(new PositionPnLCalculatorFactory(null, null, null, users), decimals, null, new TimeSpanProvider(),
            new SOLRIRO.Shared.Abstractions.Factories.TaskFactory()));
    }
}
