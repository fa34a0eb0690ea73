using FenvaRex.Domain.Adapter.Factories;
using FenvaRex.Domain.Calculators;
using FenvaRex.Domain.Adapter.Listeners;
using FenvaRex.Domain.Adapter.Maps;
using FenvaRex.Domain.Adapter.Repositories;
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Subscriptions;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.OrderRequestsV2;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using FenvaRex.Mobile.Core.Services.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.OperationConfirmations.Interfaces;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages;
using FenvaRex.Mobile.Core.Services.TradeV2.Snackbar;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Messages.TradeV2;
using FenvaRex.Tests.Streaming;
using Microsoft.AspNetCore.Builder;
using MvvmCross.Plugin.Messenger;
using TradingServer;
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
    /// <summary>The stand-in server with ann logged in, and the app's V2 order updates streamed from it.</summary>
    private sealed record V2Session(WebApplication App, TradingState State, TradingServer.User User, IMapper Mapper, ITradesAndOrdersEndpoint Endpoint,
        IMockApiAndLsService Mock, StreamingClient Streaming, GlobalLSUpdatesService Updates) : IAsyncDisposable
    {
        public TradeRepository Trades => new(Endpoint, Mapper, null, Mock);

        public TradeDataService TradeData => new(Updates, F<IOrderV2SessionService>(), Trades, F<ILocalizationProvider>());

        public IMarket Market(int marketId) => F<IMarket>(("get_Id", _ => marketId), ("get_HasPrice", _ => true));

        public async ValueTask DisposeAsync()
        {
            Streaming.Dispose();
            await App.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    private static async Task<V2Session> StartV2Async()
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
        var account = F<IAccountInformation>(("get_ClientAccountId", _ => user.ClientAccountId), ("get_TradingAccountId", _ => user.TradingAccounts[0].TradingAccountId));
        var users = F<IUserRepository>(("GetUser", _ => F<IUser>(("get_CurrentTradingAccount", _ => account))));
        var mapper = new Mapper(new TypeAdapterConfig());
        new TradeRequestV2Map(mapper, users).Register();
        new StopLimitOrderRequestV2Map(mapper, users).Register();
        new RfqOrderRequestV2Map(mapper, users).Register();
        var (time, tasks, mock) = (new TimeSpanProvider(), new TaskFactory(), new MockApiAndLsService(null));
        var streaming = new StreamingClient(new LSClientWrapper(), new StreamingSettings(url, "ann", session, "STREAMINGALL"), new StreamingTests.OnlineWatcher());
        var processor = new OrdersV2DraleliaUpdatesListenerProcessor(time, new DraleliaUndeliveredUpdatesHandler(time, null, mock), tasks, new SubscriptionFactory(time, tasks),
            new OrdersV2SubscriptionManager(streaming, mapper, time, tasks, mock, null, new SnapshotContainerFactory(), new OrdersV2LsTableSubscriptionDataFactory(), users)) { ShouldReactOnUpdates = true };
        var updates = new GlobalLSUpdatesService(processor);
        streaming.Initialize();
        updates.StartListening();
        await Task.Delay(1000);
        return new V2Session(app, state, user, mapper, endpoint, mock, streaming, updates);
    }

    [Fact]
    public async Task AV2LimitOrderPlacedAndAmendedThroughItsActionsIsOnTheServerAndAnsweredWithItsStreamedChanges()
    {
        await using var s = await StartV2Async();
        var (state, user) = (s.State, s.User);
        var data = new OrderDataService(s.Updates, F<IOrderV2SessionService>(), new OrderRepository(s.Endpoint, s.Mapper, null, s.Mock));
        var place = Guarded(new PlaceStopLimitOrderV2Action(new StopLimitOrderCreateRequestV2Factory(), data, s.Mapper,
            F<ITradeOrderConfirmationV2ParamsFactory>(), F<ICashEquityOperationConfirmationService>(("ShouldAskConfirmation", _ => Task.FromResult(false)))));
        var (marketId, transactionId) = (state.Prices.First().Market.Id, Guid.NewGuid());

        var response = await place.ExecuteGuarded(F<IPlaceStopLimitOrderV2ActionParams>(("get_Market", _ => F<IMarket>(("get_Id", _ => marketId))),
            ("get_Direction", _ => Direction.Buy), ("get_Quantity", _ => 2m), ("get_OrderType", _ => OrderV2Type.Limit), ("get_TriggerPrice", _ => 0.5m),
            ("get_OrderApplicability", _ => FenvaRex.Domain.Enums.OrderApplicability.GoodTillCancelled), ("get_TransactionId", _ => transactionId))).WaitAsync(TimeSpan.FromSeconds(15));

        var order = Assert.Single(state.Orders(user), o => o.TransactionId == transactionId);
        Assert.Equal((marketId, OrderV2Type.Limit, 2m, 0.5m), (order.MarketId, order.Type, order.Quantity, order.Level));
        Assert.Equal((order.OrderId, PlaceOrderStatus.Success), ((int)response.OrderId, response.PlaceOrderResponse.PlaceOrderStatus));

        var amendId = Guid.NewGuid();
        var amended = await Guarded(new UpdateStopLimitOrderV2Action(F<IUpdateCashEquityOrderSessionManager>(), new StopLimitOrderUpdateRequestV2Factory(), data, s.Mapper))
            .ExecuteGuarded(new UpdateStopLimitOrderV2ActionParams(order.OrderId, F<IMarket>(("get_Id", _ => marketId)), 3m, 0.4m,
                FenvaRex.Domain.Enums.OrderApplicability.GoodTillCancelled, null, amendId, Direction.Buy)).WaitAsync(TimeSpan.FromSeconds(15));

        Assert.Equal((3m, 0.4m, amendId, order.OrderId), (order.Quantity, order.Level, order.TransactionId, (int)amended.OrderId));
    }

    [Fact]
    public async Task AV2MarketTradePlacedThroughItsActionOpensAPositionAndIsAnsweredWithTheStreamedChangeOfItsTransaction()
    {
        await using var s = await StartV2Async();
        var place = Guarded(new PlaceTradeV2Action(new TradeRequestV2Factory(), s.TradeData, F<ITradeOrderConfirmationV2ParamsFactory>(),
            F<ICashEquityOperationConfirmationService>(("ShouldAskConfirmation", _ => Task.FromResult(false))), F<IUserRepository>()));
        var (marketId, transactionId) = (s.State.Prices.First().Market.Id, Guid.NewGuid());

        var response = await place.ExecuteGuarded(F<IPlaceTradeV2ActionParams>(("get_Market", _ => s.Market(marketId)), ("get_Direction", _ => Direction.Sell),
            ("get_Quantity", _ => 3m), ("get_TransactionId", _ => transactionId))).WaitAsync(TimeSpan.FromSeconds(15));

        var position = Assert.Single(s.State.Positions(s.User), p => p.TransactionId == transactionId);
        Assert.Equal((marketId, false, 3m), (position.MarketId, position.IsBuy, position.Quantity));
        var order = Assert.Single(s.State.Orders(s.User), o => o.TransactionId == transactionId);
        Assert.Equal((order.OrderId, FenvaRex.Domain.Enums.OrderStatus.Closed, Direction.Sell, position.Price),
            ((int)response.OrderId, response.OrderStatus, response.Direction, response.TriggerPrice));
    }

    [Fact]
    public async Task AQuoteAskedForComesBackUnderItsTransactionAndTradingAgainstItFillsAtTheQuotedPrice()
    {
        await using var s = await StartV2Async();
        var messenger = new MvxMessengerHub();
        var quoted = new TaskCompletionSource<ViewTradeTicketV2RfqConfirmedMessage>();
        using var token = messenger.Subscribe<ViewTradeTicketV2RfqConfirmedMessage>(m => quoted.TrySetResult(m), MvxReference.Strong);
        var (marketId, transactionId) = (s.State.Prices.First().Market.Id, Guid.NewGuid());
        new RfqV2UpdatesResponseHandler(messenger, s.Updates).StartListening(transactionId);

        var reply = await Guarded(new PlaceRfqOrderV2Action(new RfqOrderRequestV2Factory(), s.Trades)).ExecuteGuarded(F<IPlaceRfqOrderV2ActionParams>(
            ("get_Market", _ => s.Market(marketId)), ("get_Direction", _ => Direction.Buy), ("get_StakeFactor", _ => 4m), ("get_TransactionId", _ => transactionId)));
        var quote = await quoted.Task.WaitAsync(TimeSpan.FromSeconds(15));

        var asked = Assert.Single(s.State.Orders(s.User), o => o.TransactionId == transactionId);
        Assert.Equal((PlaceOrderStatus.Success, asked.OrderId, asked.Level), (reply.PlaceOrderStatus, (int)quote.QuoteId, quote.Price));
        Assert.DoesNotContain(s.State.Positions(s.User), p => p.TransactionId == transactionId);

        var acceptId = Guid.NewGuid();
        var filled = await Guarded(new TradeAgainstQuoteV2Action(new TradeAgainstQuoteRequestV2Factory(), s.TradeData))
            .ExecuteGuarded(new TradeAgainstQuoteV2ActionParams(acceptId, s.Market(marketId), quote.Price.Value, quote.QuoteId)).WaitAsync(TimeSpan.FromSeconds(15));

        var position = Assert.Single(s.State.Positions(s.User), p => p.TransactionId == acceptId);
        Assert.Equal((quote.Price.Value, 4m, true, quote.QuoteId), (position.Price, position.Quantity, position.IsBuy, filled.OrderId));
    }

    [Fact]
    public async Task ACryptoOrderSummaryPricesTheOrderAtTheMarketsPriceForItsDirectionWithItsFees()
    {
        var gbp = F<ICurrency>(("get_ISO", _ => "GBP"));
        var action = Guarded(new CalculateCryptoOrderSummaryAction(new CryptoOrderSummaryV2Calculator(new MoneyFactory(null),
            F<ICurrencyRepository>(("FindAccountCurrency", _ => gbp)))));
        var market = F<IMarket>(("GetPriceForDirection", a => (Direction)a[0] == Direction.Buy ? 200m : 190m),
            ("GetFeesForDirection", a => (Direction)a[0] == Direction.Buy ? 1.5m : -1.5m));
        Task<ICryptoOrderSummaryV2> Summary(Direction direction, decimal? quantity, MarketOrderQuantityType type) => action.ExecuteGuarded(
            F<ICalculateCryptoOrderSummaryV2ActionParameter>(("get_Market", _ => market), ("get_Direction", _ => direction), ("get_Quantity", _ => quantity),
                ("get_MarketOrderQuantityType", _ => type)));

        var buy = await Summary(Direction.Buy, 0.5m, MarketOrderQuantityType.NumberOfShares);
        var sell = await Summary(Direction.Sell, 380m, MarketOrderQuantityType.NotionalValue);
        var none = await Summary(Direction.Buy, null, MarketOrderQuantityType.NotionalValue);

        Assert.Equal((0.5m, 100m, 1.5m, 101.5m, "GBP"), (buy.EstimatedQuantity, buy.EstimatedValue.Value, buy.Fees.Value, buy.TotalValue.Value, buy.TotalValue.Currency.ISO));
        Assert.Equal((2m, 380m, 5.7m, 374.3m, MarketOrderQuantityType.NotionalValue),
            (sell.EstimatedQuantity, sell.EstimatedValue.Value, sell.Fees.Value, sell.TotalValue.Value, sell.QuantityType));
        Assert.Equal((true, MarketOrderQuantityType.NotionalValue), (none.AreEmpty, none.QuantityType));
    }

    [Fact]
    public async Task AnOrderCancelledAwayFromAnyScreensSessionIsToldInASnackbarAndOneInASessionIsLeftToItsScreen()
    {
        await using var s = await StartV2Async();
        var messenger = new MvxMessengerHub();
        var shown = new List<string>();
        var first = new TaskCompletionSource();
        using var token = messenger.Subscribe<SnackbarMessage>(m => { lock (shown) shown.Add(m.SnackbarPayload.Message); first.TrySetResult(); }, MvxReference.Strong);
        var sessions = new OrderV2SessionService();
        var handler = new OrdersV2GlobalResponseHandler(new OrdersV2SnackbarService(messenger, new OrdersV2MessageBuilder(
            F<IFormattedDecimalFactory>(("Create", a => F<IFormattedDecimal>(("get_FormattedValue", _ => ((decimal?)a[0])?.ToString(System.Globalization.CultureInfo.InvariantCulture))))), null,
            F<ILocalizationProvider>(("get_Item", a => (string)a[0] == SnackbarKeys.OrderHasBeenCancelled ? "{0} {1} {2} at {3} cancelled" : (string)a[0])), null, null, null)),
            sessions, s.Updates, F<IOrderV2ChangeHandlingValidator>(("ShouldBeHandledByV2Flow", _ => Task.FromResult(true))));
        var account = s.User.TradingAccounts[0].TradingAccountId;
        var marketId = s.State.Prices.First().Market.Id;
        var (inSession, away) = (Guid.NewGuid(), Guid.NewGuid());
        var followed = s.State.PlaceOrder(s.User, account, marketId, true, OrderV2Type.Limit, 1m, 0.5m, null, inSession);
        var other = s.State.PlaceOrder(s.User, account, marketId, true, OrderV2Type.Limit, 1m, 0.5m, null, away);
        sessions.StartSession(inSession, OrderV2SessionType.Normal);
        handler.StartListening();

        s.State.CancelOrder(s.User, followed.OrderId, inSession);
        s.State.CancelOrder(s.User, other.OrderId, away);
        await first.Task.WaitAsync(TimeSpan.FromSeconds(15));
        await Task.Delay(500);
        handler.StopListening();

        Assert.Equal([$"Buy 1 {s.State.Prices.First().Market.Name} at 0.5 cancelled"], shown);
    }
}
