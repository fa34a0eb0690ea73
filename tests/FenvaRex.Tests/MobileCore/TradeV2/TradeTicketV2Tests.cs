using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.OrderRequestsV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using MvvmCross.Plugin.Messenger;
using FenvaRex.Domain.Factories.OrderRequestsV2.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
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
            await Mvx.IoCProvider.Resolve<IGlobalLSUpdatesService>().SubscribeAccountOrdersV2Async();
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

    [Fact]
    public async Task AQuoteRequestedIsAnsweredToTheTicketByItsTransactionAndAcceptingItFillsAtTheQuotedPrice()
    {
        var (server, state) = await ViewModels.SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var ann = state.FindUser("ann");
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(state.Prices.First().Market.Id);
            var quoted = new TaskCompletionSource<ViewTradeTicketV2RfqConfirmedMessage>();
            using var token = Mvx.IoCProvider.Resolve<IMvxMessenger>().Subscribe<ViewTradeTicketV2RfqConfirmedMessage>(m => quoted.TrySetResult(m), MvxReference.Strong);
            var transactionId = Guid.NewGuid();
            Mvx.IoCProvider.Resolve<IRfqV2UpdatesResponseHandler>().StartListening(transactionId);
            await Task.Delay(1000);

            await Mvx.IoCProvider.Resolve<ITradeRepository>().PlaceRfqOrderV2(new RfqOrderRequestV2Factory().Create(transactionId, Direction.Buy, 4m, market));
            var quote = await quoted.Task.WaitAsync(TimeSpan.FromSeconds(15));

            var asked = Assert.Single(state.Orders(ann), o => o.TransactionId == transactionId);
            Assert.Equal((asked.OrderId, asked.Level, transactionId), ((int)quote.QuoteId, quote.Price, quote.TransactionId));
            Assert.DoesNotContain(state.Positions(ann), p => p.TransactionId == transactionId);

            var acceptId = Guid.NewGuid();
            var filled = await Mvx.IoCProvider.Resolve<ITradeAgainstQuoteV2Action>()
                .ExecuteGuarded(new TradeAgainstQuoteV2ActionParams(acceptId, market, quote.Price.Value, quote.QuoteId)).WaitAsync(TimeSpan.FromSeconds(15));

            var position = Assert.Single(state.Positions(ann), p => p.TransactionId == acceptId);
            Assert.Equal((market.Id, true, 4m, quote.Price.Value, quote.QuoteId), (position.MarketId, position.IsBuy, position.Quantity, position.Price, filled.OrderId));
        }
        finally
        {
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
