/*
 * Assembles the mobile adapter's trade, market and position classes by hand against the running
 * server. Fakes answer for the user, account and platform services, while REST and streaming
 * clients use the real log-on session. The first test subscribes the positions and orders tables,
 * places a V2 trade through the trade repository, and waits for both the orders push and the pool
 * update before comparing them with the server's position. The second test seeds trades straight
 * into server state, logs in through the full app, and polls the trade-history pool.
 */
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Listeners;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Pools;
using FenvaRex.Domain.Adapter.Pools.DraleliaListeners;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Strategies;
using FenvaRex.Domain.Adapter.Subscriptions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.OrderRequestsV2;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.Streaming;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services;
using SOLRIRO.FenvaRex.Endpoints.Market;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Tests.Server;

/// <summary>The adapter's trade repository and open positions pool against the stand-in server, REST and stream.</summary>
public class TradeRepositoryTests
{
    [Fact]
    public async Task TradeThroughTheRepositoryShowsUpInTheOpenPositionsPoolWithThePushedUpdate()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        var credentials = new CredentialsHolder { ApiUrl = url };
        // A fake whose handler returns null for every member, used wherever these tests need no
        // real answers from that service.
        var mock = Fake<IMockApiAndLsService>.Of((m, a) => null);
        var rest = new RestClientFactoryFactory(null, credentials, mock, Fake<IConnectivityWatcher>.Of((m, a) => null),
            Fake<IPlatformClientHandlerProvider>.Of((m, a) => new HttpClientHandler()));
        var session = (await new FenvaRexService(rest, credentials).LogInAsync("device-1", "ann", "ann-pass-1", CancellationToken.None)).Session;
        credentials.SetCurrentSessionId(session);
        credentials.SetCurrentUsername("ann");
        var clients = (RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials));
        var endpoint = new Lazy<ITradesAndOrdersEndpoint>(clients.Create<ITradesAndOrdersEndpoint>);

        // The handler answers property getters by their compiled names such as
        // get_ClientAccountId, and anything else gets null.
        var account = Fake<IAccountInformation>.Of((m, a) => m.Name switch
        {
            "get_ClientAccountId" => 700101, "get_TradingAccountId" => 7001011, "get_TradingAccountType" => AccountType.CashEquity, _ => null
        });
        var user = Fake<IUser>.Of((m, a) => m.Name switch
        {
            "get_Roles" => new UserRoles(false, false, false, true, false), "get_CurrentTradingAccount" => account,
            "get_TradingAccountsForCurrentlySelectedClientAccount" => new List<IAccountInformation> { account }, _ => null
        });
        // TryGetUser writes the user into its out argument (a[0]) and returns true because that
        // user is not null.
        var users = Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? user : m.Name == "TryGetUser" ? (a[0] = user) != null : null);
        var time = new TimeSpanProvider();
        var tasks = new TaskFactory();
        var mapper = new Mapper(new TypeAdapterConfig());
        var storage = new MarketsAndStrategiesTests.Storage();
        // The handler stores TimeSpan.Zero into the third argument. A boxed TimeSpan is never
        // null, so the call returns false.
        var cachedMarkets = new CachedMarketService(Fake<FenvaRex.Domain.Interfaces.Plugins.IInterestingItemsPlugin>.Of((m, a) => (a[2] = TimeSpan.Zero) is null), storage);
        var markets = new MarketsRepository(null, new MarketsFactory(new MarketFactory(null, null, time, null, users, tasks, Fake<FenvaRex.Domain.Factories.Interfaces.IMarketPriceFactory>.Of((_, _) => null), null)), users,
            new MarketsApiService(new Lazy<IMarketEndpoint>(clients.Create<IMarketEndpoint>), new TradingAccountsService(mapper, new Lazy<IUserRepository>(users), null, null), null),
            mapper, cachedMarkets, new CachedTagMarketsService(storage, cachedMarkets, users));
        // Sets a static, process-wide formatter before any decimal factory or map formats a value.
        FenvaRex.Domain.Extensions.DecimalFormatterExtension.SetImplementation(new MobileCore.FormattedDecimalFactoryTests.InvariantFormatter());
        var decimals = new FormattedDecimalFactory(Fake<FenvaRex.Domain.Interfaces.IPlatformCulture>.Of((m, a) => System.Globalization.NumberFormatInfo.InvariantInfo), null);
        // Both maps are registered on the shared mapper before the repository or the pool maps a
        // request or position.
        new TradeRequestV2Map(mapper, users).Register();
        new PositionMap(new PositionFactory(new PositionPnLCalculatorFactory(null, null, null, users), decimals, null, time, tasks), decimals,
            new TransactionService(decimals, null), mapper).Register();

        var wrapper = new LSClientWrapper();
        var streaming = new StreamingClient(wrapper, new StreamingSettings(url, "ann", session, "STREAMINGALL"), new StreamingTests.OnlineWatcher());
        var undelivered = new DraleliaUndeliveredUpdatesHandler(time, null, mock);
        var subscriptions = new SubscriptionFactory(time, tasks);
        var positionsProcessor = new PositionsV2DraleliaUpdatesListenerProcessor(time, undelivered, tasks, subscriptions,
            new PositionsV2SubscriptionManager(streaming, mapper, time, tasks, mock, null, new SnapshotContainerFactory(), new PositionsV2LsTableSubscriptionDataFactory(), users));
        var ids = new UserAccountIdsProvider(users);
        var positionsRepository = new PositionsRepository(endpoint, users, markets, mapper, null);
        var pool = new OpenPositionsPool(
            new OpenPositionsPoolLSUpdatesListener(users, markets, mapper, new OrderV2ChangeHandlingValidator(markets, users), null, null, positionsProcessor),
            new FetchingPositionsStrategyContext(users, null, new FetchingPositionsCashEquityUserStrategy(positionsRepository, ids), null), ids);
        var orders = subscriptions.Create(new OrdersV2SubscriptionManager(streaming, mapper, time, tasks, mock, null, new SnapshotContainerFactory(), new OrdersV2LsTableSubscriptionDataFactory(), users));
        var updated = new TaskCompletionSource();
        var pushed = new TaskCompletionSource<FenvaRex.Domain.ChangesNotifications.OrderV2Change>();
        try
        {
            // Streaming starts before the pool initialises. The handlers are attached only after
            // the initial load, so only later changes can complete the two tasks.
            streaming.Initialize();
            await pool.Initialize();
            pool.ItemsUpdated += (_, _) => updated.TrySetResult();
            orders.ValueChanged += (_, change) => pushed.TrySetResult(change);
            // Waits up to 5 seconds (50 × 100 ms) until both positions and orders tables are
            // subscribed, so the trade's pushes are not missed.
            for (var i = 0; i < 50 && wrapper.LsClient.SubscribedTables.Count() < 2; i++) await Task.Delay(100);
            var market = await markets.GetMarketById(state.Prices.First().Market.Id);
            ((Market)market).UpdateMarketPrice(new MarketPrice(market.Id, 1.1m, 1.0m, 4, null, null, decimals, null));

            var transactionId = Guid.NewGuid();
            // The transaction id passed in must come back both as the reply's request id and on
            // the pushed order.
            var reply = await new TradeRepository(endpoint.Value, mapper, null, mock).PlaceTradeV2(new TradeRequestV2Factory().Create(Direction.Buy, 3, market, transactionId));
            var order = await pushed.Task.WaitAsync(TimeSpan.FromSeconds(10));
            await updated.Task.WaitAsync(TimeSpan.FromSeconds(10));
            var position = Assert.Single(await pool.GetOpenPositions());

            Assert.Equal((PlaceOrderStatus.Success, transactionId), (reply.PlaceOrderStatus, reply.RequestId));
            Assert.Equal((transactionId, market.Id, 3m, Direction.Buy), (order.TransactionId, order.MarketId, order.Quantity, order.OrderDirectionId));
            Assert.Equal((market.Id, 3m, Direction.Buy), (position.Market.Id, position.Quantity.Value, position.Direction));
            // The pool's OrderId holds the server's position id.
            Assert.Equal(state.Positions(state.FindUser("ann")).Single().PositionId, position.OrderId);
        }
        finally
        {
            // The streaming client is disposed before the server stops.
            streaming.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>cody's (a crypto user's) trade history is his V2 history: his buy of 2 Bitcoin and the sell of 1 that part closed it are
    /// both listed under the position.</summary>
    [Fact]
    public async Task ACryptoUsersTradeHistoryListsEachFillUnderItsPosition()
    {
        var (server, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var cody = state.FindUser("cody");
            var bitcoin = state.Prices.Single(p => p.Market.Name == "Bitcoin").Market.Id;
            // The sell of 1 passes the opened order's id, so it part-closes that position and
            // leaves one unit open.
            var opened = state.PlaceOrder(cody, 7001081, bitcoin, true, OrderV2Type.Market, 2, null, null, Guid.NewGuid());
            state.PlaceOrder(cody, 7001081, bitcoin, false, OrderV2Type.Market, 1, null, opened.OrderId, Guid.NewGuid());
            // Login happens after the trades are seeded, so the history the app fetches already
            // holds both fills.
            await MobileCore.TradeV2.CashEquityTradeV2Tests.LogInAsync(url, "cody", "cody-pass-1");
            var pool = MvvmCross.Mvx.IoCProvider.Resolve<FenvaRex.Domain.Pools.Interfaces.ITradesHistoryPool>();
            // The history loads asynchronously, so the test polls until both entries are present.
            await MobileCore.ViewModels.ClosePositionTests.Until(async () => (await pool.GetTradeHistory()).Count == 2);

            // Both fills, the opening buy and the partial sell, carry the id of the opening order.
            Assert.Equal(new long[] { opened.OrderId, opened.OrderId }, (await pool.GetTradeHistory()).Select(trade => trade.OrderId));
        }
        finally
        {
            await server.StopAsync();
        }
    }
}
