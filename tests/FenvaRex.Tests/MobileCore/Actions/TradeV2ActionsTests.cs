/*
 * Runs V2 stop-limit order actions end to end against the streaming test server. The first test
 * logs in over REST and wires a real streaming client and orders V2 subscription into the updates
 * service. It combines that service with a real OrderRepository in an OrderDataService, and places
 * and then amends a limit order through their actions. The server's state is checked after each
 * step, along with the order id each action returns. The second test builds OrderDataService from
 * fakes alone, so the call gets only the fake repository's default answer and no streamed change,
 * and shows that it ends only through its cancellation token.
 */
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Listeners;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Subscriptions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Tests.Streaming;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using SOLRIRO.Mocks.AppIntegration.Services;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;
using TaskFactory = SOLRIRO.Shared.Abstractions.Factories.TaskFactory;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    [Fact]
    public async Task AV2LimitOrderPlacedAndAmendedThroughItsActionsIsOnTheServerAndAnsweredWithItsStreamedChanges()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        var credentials = new CredentialsHolder { ApiUrl = url };
        var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
            F<IPlatformClientHandlerProvider>(("get_Handler", _ => new HttpClientHandler())));
        var session = (await new FenvaRexService(rest, credentials).LogInAsync("device-1", "ann", "ann-pass-1", CancellationToken.None)).Session;
        credentials.SetCurrentSessionId(session);
        credentials.SetCurrentUsername("ann");
        var endpoint = ((RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials))).Create<ITradesAndOrdersEndpoint>();
        var user = state.FindUser("ann");
        // The request maps read the current trading account from this user repository when they
        // build requests, so its ids must match ann's account on the server.
        var account = F<IAccountInformation>(("get_ClientAccountId", _ => user.ClientAccountId), ("get_TradingAccountId", _ => user.TradingAccounts[0].TradingAccountId));
        var users = F<IUserRepository>(("GetUser", _ => F<IUser>(("get_CurrentTradingAccount", _ => account))));
        // The mapper has its own TypeAdapterConfig. The same instance is used for the two V2
        // request maps, the subscription manager, the repository and the actions.
        var mapper = new Mapper(new TypeAdapterConfig());
        new TradeRequestV2Map(mapper, users).Register();
        new StopLimitOrderRequestV2Map(mapper, users).Register();
        var (time, tasks, mock) = (new TimeSpanProvider(), new TaskFactory(), new MockApiAndLsService(null));
        // The streaming settings carry the session id from the REST log-in, so the subscription
        // runs under ann's session.
        var streaming = new StreamingClient(new LSClientWrapper(), new StreamingSettings(url, "ann", session, "STREAMINGALL"), new StreamingTests.OnlineWatcher());
        // ShouldReactOnUpdates is switched on here through the initializer. The subscription
        // manager shares the mapper and user repository used for the requests.
        var processor = new OrdersV2DraleliaUpdatesListenerProcessor(time, new DraleliaUndeliveredUpdatesHandler(time, null, mock), tasks, new SubscriptionFactory(time, tasks),
            new OrdersV2SubscriptionManager(streaming, mapper, time, tasks, mock, null, new SnapshotContainerFactory(), new OrdersV2LsTableSubscriptionDataFactory(), users)) { ShouldReactOnUpdates = true };
        var updates = new GlobalLSUpdatesService(processor);
        // The session service is a fake. The place and update actions below send their requests
        // through this data service, which holds both the repository and the updates service.
        var data = new OrderDataService(updates, F<IOrderV2SessionService>(), new OrderRepository(endpoint, mapper, null, mock));
        var place = Guarded(new PlaceStopLimitOrderV2Action(new StopLimitOrderCreateRequestV2Factory(), data, mapper,
            F<ITradeOrderConfirmationV2ParamsFactory>(), F<ICashEquityOperationConfirmationService>(("ShouldAskConfirmation", _ => Task.FromResult(false)))));
        var (marketId, transactionId) = (state.Prices.First().Market.Id, Guid.NewGuid());
        try
        {
            // Streaming is initialized and listening started before any order is placed, and the
            // one-second delay gives the subscription time to come up first.
            streaming.Initialize();
            updates.StartListening();
            await Task.Delay(1000);

            // WaitAsync caps the wait at 15 seconds, so a change that never streams fails the test
            // instead of hanging it.
            var response = await place.ExecuteGuarded(F<IPlaceStopLimitOrderV2ActionParams>(("get_Market", _ => F<IMarket>(("get_Id", _ => marketId))),
                ("get_Direction", _ => Direction.Buy), ("get_Quantity", _ => 2m), ("get_OrderType", _ => OrderV2Type.Limit), ("get_TriggerPrice", _ => 0.5m),
                ("get_OrderApplicability", _ => FenvaRex.Domain.Enums.OrderApplicability.GoodTillCancelled), ("get_TransactionId", _ => transactionId))).WaitAsync(TimeSpan.FromSeconds(15));

            // The order is found on the server by the transaction id the test chose.
            var order = Assert.Single(state.Orders(user), o => o.TransactionId == transactionId);
            // The server keeps the trigger price 0.5m as the order's Level.
            Assert.Equal((marketId, OrderV2Type.Limit, 2m, 0.5m), (order.MarketId, order.Type, order.Quantity, order.Level));
            // The response's order id is cast to int to compare it with the server's id, and the
            // place status must be Success.
            Assert.Equal((order.OrderId, PlaceOrderStatus.Success), ((int)response.OrderId, response.PlaceOrderResponse.PlaceOrderStatus));

            var amendId = Guid.NewGuid();
            // The amendment carries a fresh transaction id, a quantity of 3 and a trigger of 0.4m,
            // on the same order id and market.
            var amended = await Guarded(new UpdateStopLimitOrderV2Action(F<IUpdateCashEquityOrderSessionManager>(), new StopLimitOrderUpdateRequestV2Factory(), data, mapper))
                .ExecuteGuarded(new UpdateStopLimitOrderV2ActionParams(order.OrderId, F<IMarket>(("get_Id", _ => marketId)), 3m, 0.4m,
                    FenvaRex.Domain.Enums.OrderApplicability.GoodTillCancelled, null, amendId, Direction.Buy)).WaitAsync(TimeSpan.FromSeconds(15));

            // order is the server's own object, so reading it again shows the amended quantity,
            // level and transaction id.
            Assert.Equal((3m, 0.4m, amendId, order.OrderId), (order.Quantity, order.Level, order.TransactionId, (int)amended.OrderId));
        }
        finally
        {
            // The streaming client is disposed before the server stops.
            streaming.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    /// <summary>An order the server answers but whose change is never streamed ends when its call is cancelled.</summary>
    [Fact]
    public async Task AV2OrderAnsweredButNeverStreamedEndsWhenItsCallIsCancelled()
    {
        // All three dependencies are fakes, so the repository answers a completed task with no
        // result and no update ever arrives.
        var data = new OrderDataService(F<IGlobalLSUpdatesService>(), F<IOrderV2SessionService>(), F<IOrderRepository>());

        // The 200 ms token is the only thing that can end the call.
        var placing = data.PlaceStopLimitOrderV2(F<FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.IStopLimitOrderCreateRequestV2>(), new CancellationTokenSource(200).Token);

        // The five-second WaitAsync fails the test with a timeout rather than a cancellation if
        // the token is not observed.
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => placing.WaitAsync(TimeSpan.FromSeconds(5)));
    }
}
