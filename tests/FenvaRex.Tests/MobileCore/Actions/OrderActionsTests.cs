using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders;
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
    public async Task CancellingAnOrderOnARegularMarketCancelsItOnTheServerUnderTheMarketsAccount()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        try
        {
            var credentials = new CredentialsHolder { ApiUrl = url };
            var rest = new RestClientFactoryFactory(null, credentials, F<IMockApiAndLsService>(), F<IConnectivityWatcher>(),
                F<IPlatformClientHandlerProvider>(("get_Handler", _ => new HttpClientHandler())));
            credentials.SetCurrentSessionId((await new FenvaRexService(rest, credentials).LogInAsync("device-1", "ann", "ann-pass-1", CancellationToken.None)).Session);
            credentials.SetCurrentUsername("ann");
            var endpoint = ((RestClientFactory)rest.Create(new AuthenticationHttpRequestModifier(credentials))).Create<ITradesAndOrdersEndpoint>();
            var user = state.FindUser("ann");
            var (accountId, marketId) = (user.TradingAccounts[0].TradingAccountId, state.Prices.First().Market.Id);
            var order = state.PlaceOrder(user, accountId, marketId, true, OrderV2Type.Limit, 2, 1m, null, Guid.NewGuid());
            var cancel = Guarded(new CancelOrderAction(new OrderRepository(endpoint, new Mapper(), null, F<IMockApiAndLsService>()),
                F<IDMAOrderRepository>(("CancelOrder", _ => throw new InvalidOperationException("not a DMA market"))),
                F<ITradingAccountsService>(("GetTradingAccountIdFor", _ => accountId))));

            await cancel.ExecuteGuarded(F<IOrder>(("get_OrderId", _ => (long)order.OrderId), ("get_Market", _ => F<IMarket>(("get_Id", _ => marketId)))));

            Assert.Equal(OrderStatus.Cancelled, state.Orders(user).Single(o => o.OrderId == order.OrderId).Status);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
