/*
 * Checks two portfolio actions against a real order server and against fakes that record what they
 * receive. The cancel test starts the streaming test server and logs in as ann over REST. It then
 * places a limit order straight into the server's state and runs CancelOrderAction through a real
 * OrderRepository, and reads the order's status back from that state. The close-all test gives
 * CloseAllPositionsAction a crypto aggregate and a CFD aggregate of two positions each. Both close
 * fakes append their first argument to one list, so the list records the order and shape of every
 * close call.
 */
using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Repositories;
using MarketSettingsType = FenvaRex.Domain.Enums.MarketSettingsType;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders;
using FenvaRex.Mobile.Core.Actions.Portfolio.CloseAll;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using MvvmCross.Base;
using FenvaRex.Tests.Adapter;
using FenvaRex.Tests.Streaming;
using MapsterMapper;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Factories;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.Services;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Tests.MobileCore;

public partial class ActionsTests
{
    [Fact]
    public async Task CancellingARegularOrderCancelsItOnTheServerUnderTheMarketsAccount()
    {
        // state is the server's in-memory data; the test seeds the order in it and later asserts
        // against it.
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var credentials = new CredentialsHolder { ApiUrl = url };
            var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
                F<IPlatformClientHandlerProvider>(("get_Handler", _ => new HttpClientHandler())));
            // The session id from logging in is stored in the credentials before the endpoint is
            // built, so the endpoint's requests are sent under ann's session.
            credentials.SetCurrentSessionId((await new FenvaRexService(rest, credentials).LogInAsync("device-1", "ann", "ann-pass-1", CancellationToken.None)).Session);
            credentials.SetCurrentUsername("ann");
            var endpoint = ((RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials))).Create<ITradesAndOrdersEndpoint>();
            var user = state.FindUser("ann");
            var (accountId, marketId) = (user.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id);
            // The order is created on the server directly rather than through an action, so only
            // the cancel goes through the code under test.
            var order = state.PlaceOrder(user, accountId, marketId, true, OrderV2Type.Limit, 2, 1m, null, Guid.NewGuid());
            // The DMA repository fake throws on CancelOrder, so a Cancelled status can only come
            // from the regular OrderRepository. The accounts service answers the account the order
            // was placed under.
            var cancel = Guarded(new CancelOrderAction(new OrderRepository(endpoint, new Mapper(), null, F<IMockApiAndLsService>()),
                F<IDMAOrderRepository>(("CancelOrder", _ => throw new InvalidOperationException("not a DMA order"))),
                F<ITradingAccountsService>(("GetTradingAccountIdFor", _ => accountId))));

            // The fake order answers only its id and its market's id, which is all the cancel is
            // given to find the order.
            await cancel.ExecuteGuarded(F<IOrder>(("get_OrderId", _ => (long)order.OrderId), ("get_Market", _ => F<IMarket>(("get_Id", _ => marketId)))));

            Assert.Equal(OrderStatus.Cancelled, state.Orders(user).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            // The one-second token bounds how long stopping the server may take.
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task ClosingAllPositionsClosesCryptoPositionsOneByOneAndAnyOtherMarketsAggregateAtOnce()
    {
        var closed = new List<object>();
        IPosition Position() => F<IPosition>();
        IPositionsAggregate Aggregate(MarketSettingsType type, params IPosition[] positions) => F<IPositionsAggregate>(
            ("get_Market", _ => F<IMarket>(("get_MarketSettingsType", _ => type))), ("get_Positions", _ => positions.ToList()));
        // Each aggregate's market answers only its settings type, which is how crypto is told
        // apart from CFD.
        var (crypto, cfd) = (Aggregate(MarketSettingsType.Crypto, Position(), Position()), Aggregate(MarketSettingsType.CFD, Position(), Position()));
        // The last four constructor arguments are null; the action's path here needs only the
        // dialog service, the dispatcher and the two close actions.
        var closeAll = Guarded(new CloseAllPositionsAction(F<FenvaRex.Mobile.Core.Services.Interfaces.IDialogService>(), F<IMvxMainThreadAsyncDispatcher>(),
            F<IClosePositionAction>(("ExecuteGuarded", a => { closed.Add(a[0]); return Task.FromResult<IEnumerable<ITradeOrder>>([]); })),
            F<IClosePositionV2Action>(("ExecuteGuarded", a => { closed.Add(a[0]); return Task.FromResult(true); })), null, null, null, null));

        await closeAll.ExecuteGuarded(new[] { crypto, cfd }.Select(a => F<IPositionsAggregatePO>(("get_PositionsAggregate", _ => a))));

        // The expected list holds the two crypto positions as separate calls, then the whole CFD
        // aggregate as one call.
        Assert.Equal([crypto.Positions[0], crypto.Positions[1], cfd], closed);
    }
}
