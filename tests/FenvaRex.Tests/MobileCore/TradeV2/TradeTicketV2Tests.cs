using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore;

/// <summary>The V2 ticket's jobs, through the app the host starts and the stand-in server.</summary>
public partial class ActionsTests
{
    [Fact]
    public async Task AV2MarketOrderPlacedThroughItsActionOpensThePositionAndIsAnsweredByItsTransactionsUpdate()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var marketId = state.Prices.First().Market.Id;
            // The app's V2 order updates, as its background initializer and the transaction pools' listener start them.
            Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().StartListening();
            Mvx.IoCProvider.Resolve<IOrdersV2DraleliaUpdatesListenerProcessor>().ShouldReactOnUpdates = true;
            await Task.Delay(1000);

            // The confirmation screens' services are not built yet: the action gets the container's request factory and trade data service.
            var place = Guarded(new PlaceTradeV2Action(Mvx.IoCProvider.Resolve<ITradeRequestV2Factory>(), Mvx.IoCProvider.Resolve<ITradeDataService>(),
                F<ITradeOrderConfirmationV2ParamsFactory>(), F<ICashEquityOperationConfirmationService>(), Mvx.IoCProvider.Resolve<IUserRepository>()));
            var response = await place.ExecuteGuarded(F<IPlaceTradeV2ActionParams>(
                ("get_TransactionTradingAccountId", _ => ann.TradingAccounts[0].TradingAccountId), ("get_MarketId", _ => marketId),
                ("get_Quantity", _ => 3m), ("get_Direction", _ => Direction.Sell), ("get_OrderType", _ => OrderV2Type.Market)))
                .WaitAsync(TimeSpan.FromSeconds(20));

            var position = Assert.Single(state.Positions(ann), p => p.MarketId == marketId && !p.IsBuy && p.Quantity == 3);
            var order = Assert.Single(state.Orders(ann), o => o.TransactionId == position.TransactionId);
            Assert.Equal((order.OrderId, Direction.Sell, position.Price), ((int)response.OrderId, response.Direction, response.TriggerPrice));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
