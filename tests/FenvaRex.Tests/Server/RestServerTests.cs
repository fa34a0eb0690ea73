/*
 * Runs the trading server in process on a free local port for each test, logs on through the app's
 * log-on service and then calls Refit endpoint clients with the session attached. The Clients
 * handler serves as both the REST client factory and the message handler, so request modifiers
 * installed after log-on apply to every client built from it. The tests check account data, the
 * error codes of refused calls, and that order and position changes raise the server state's
 * change event on the expected tables.
 */
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using Refit;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Extensions;
using SOLRIRO.FenvaRex.Core.Factories.Interfaces;
using SOLRIRO.FenvaRex.Core.RequestModifiers;
using SOLRIRO.FenvaRex.Core.RequestModifiers.Interfaces;
using SOLRIRO.FenvaRex.Core.Services;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using TradingServer;

namespace FenvaRex.Tests.Server;

/// <summary>The app's SOLRIRO.FenvaRex.Core log-on and the endpoint parts' Refit clients against the stand-in server's REST part.</summary>
public class RestServerTests : IAsyncLifetime
{
    private WebApplication _app;
    private string _url;
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test starts with empty credentials
    /// that its log-on fills in.
    /// </summary>
    private readonly CredentialsHolder _credentials = new();

    /// <summary>The app's REST clients: Newtonsoft content, the request modifiers applied in order, the server as base address.</summary>
    private class Clients(string url) : DelegatingHandler(new HttpClientHandler()), IRestClientFactoryFactory, IRestClientFactory
    {
        /// <summary>
        /// Starts empty, so the log-on request goes out with no modifiers. Create later installs
        /// the authentication modifier.
        /// </summary>
        private IHttpRequestModifier[] _modifiers = [];
        /// <summary>
        /// Every access builds a new HttpClient on this same handler. Passing false keeps the
        /// handler alive when a client is disposed.
        /// </summary>
        public HttpClient Http => new(this, false) { BaseAddress = new Uri(url) };
        public static RefitSettings Settings => new(new NewtonsoftJsonContentSerializer());
        /// <summary>
        /// Returns the same object as the factory. Modifiers are read in SendAsync for each
        /// request, so they also apply to HttpClients built before Create was called.
        /// </summary>
        public IRestClientFactory Create(params IHttpRequestModifier[] modifiers) { _modifiers = modifiers; return this; }
        public IManagedClientFactory CreateManagedClientFactory() => null;
        public IAuthenticationService CreateForAuthenticationService() => RestService.For<IAuthenticationService>(Http, Settings);

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Modifiers run in array order, each receiving the request the previous one returned.
            foreach (var modifier in _modifiers) request = await modifier.ModifyRequest(request);
            return await base.SendAsync(request, cancellationToken);
        }
    }

    public async Task InitializeAsync()
    {
        // Port 0 lets the operating system choose a free port, so tests running at the same time
        // do not collide.
        _app = ServerApp.Build(["--urls", "http://127.0.0.1:0"], tickMilliseconds: 100);
        await _app.StartAsync();
        // The address actually bound, including the chosen port, is read back from the server
        // features.
        _url = _app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
    }

    /// <summary>
    /// The one-second token limits how long shutdown may wait for the server to stop.
    /// </summary>
    public Task DisposeAsync() => _app.StopAsync(new CancellationTokenSource(1000).Token);

    private async Task<Clients> LogOnAsync(string user, string password)
    {
        var clients = new Clients(_url);
        // The log-on call uses the not-yet-authenticated handler. If it fails, it throws before
        // any credentials are stored.
        var response = await new FenvaRexService(clients, _credentials).LogInAsync("device-1", user, password, CancellationToken.None);
        _credentials.SetCurrentSessionId(response.Session);
        _credentials.SetCurrentUsername(user);
        // The session and username must be set before this modifier sends its first request.
        clients.Create(new AuthenticationHttpRequestModifier(_credentials));
        return clients;
    }

    [Fact]
    public async Task LogOnReturnsASessionThatOpensTheAccount()
    {
        var clients = await LogOnAsync("ann", "ann-pass-1");

        // This succeeds only if the authentication modifier sends the session that log-on issued.
        var account = await RestService.For<IAccountInformationEndpoint>(clients.Http, Clients.Settings).GetClientAndTradingAccount();

        Assert.False(string.IsNullOrEmpty(_credentials.CurrentSessionId));
        Assert.Equal(700101, account.ClientAccounts.Single().ClientAccountId);
        Assert.Equal(["CFD", "Spread Betting"], account.TradingAccounts.Select(a => a.TradingAccountType));
    }

    [Fact]
    public async Task WrongPasswordAndUnknownSessionAreRefused()
    {
        // Only the log-on call throws here, so the credentials stay untouched until the unissued
        // session id is set.
        var refused = await Assert.ThrowsAsync<ApiException>(() => LogOnAsync("ann", "wrong"));
        _credentials.SetCurrentSessionId("not-issued");
        _credentials.SetCurrentUsername("ann");
        var clients = new Clients(_url);
        clients.Create(new AuthenticationHttpRequestModifier(_credentials));
        var noSession = await Assert.ThrowsAsync<ApiException>(() => RestService.For<IAccountInformationEndpoint>(clients.Http, Clients.Settings).GetClientAndTradingAccount());

        Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
        // The two refusals share a 401 status and are told apart only by the error code in the
        // body.
        Assert.Equal(4010, (await refused.GetContentAsApiErrorResponseDTO()).ErrorCode);
        Assert.Equal(HttpStatusCode.Unauthorized, noSession.StatusCode);
        Assert.Equal(4011, (await noSession.GetContentAsApiErrorResponseDTO()).ErrorCode);
    }

    /// <summary>ann's V1 stop/limit order placed and cancelled through the V1 endpoints, and a stop attached to her position, are streamed
    /// on the V1 orders table only, not on ORDERSV2 (which the app's V2 orders' handler answers with "Order cancelled" snackbars).</summary>
    [Fact]
    public async Task AV1OrderPlacedAndCancelledIsStreamedOnTheV1OrdersTableOnly()
    {
        var clients = await LogOnAsync("ann", "ann-pass-1");
        var state = _app.Services.GetRequiredService<TradingState>();
        var ann = state.FindUser("ann");
        // A market order is placed first so the user has exactly one position for SetPositionOrder
        // to attach a stop to. It is placed before the handler is attached, so its own pushes are
        // not counted.
        state.PlaceOrder(ann, 7001011, state.Prices.First().Market.Id, true, OrderV2Type.Market, 1, null, null, Guid.NewGuid());
        var pushed = new List<string>();
        // Collects every table whose name starts with ORDERS, which would include ORDERSV2. The
        // lock guards against the event being raised on other threads.
        state.AccountItemChanged += (adapter, _, _) => { if (adapter.StartsWith("ORDERS")) lock (pushed) pushed.Add(adapter); };
        var price = state.Prices.First();
        var trades = RestService.For<ITradesAndOrdersEndpoint>(clients.Http, Clients.Settings);

        // Trigger price is half the bid rounded to two places. For example, a bid of 123.457 gives
        // 61.7285, which rounds to 61.73.
        var placed = await trades.PlaceOrder(new NewStopLimitOrderRequestDTO
        {
            MarketId = price.Market.Id, TradingAccountId = 7001011, Direction = "buy", Quantity = 2, TriggerPrice = Math.Round(price.Bid / 2, 2)
        });
        await trades.CancelOrder(new CancelOrderRequestDTO { OrderId = placed.OrderId, TradingAccountId = 7001011, MarketId = price.Market.Id });
        state.SetPositionOrder(ann, state.Positions(ann).Single().PositionId, OrderV2Type.Stop, Math.Round(price.Bid / 2, 2), Guid.NewGuid());

        // The place, the cancel and the attached stop must each push once on the V1 table, with
        // nothing on ORDERSV2.
        Assert.Equal(["ORDERS", "ORDERS", "ORDERS"], pushed);
    }

    [Fact]
    public async Task MarketOrderBecomesAnOpenPositionWithAPushedUpdate()
    {
        var clients = await LogOnAsync("ann", "ann-pass-1");
        var state = _app.Services.GetRequiredService<TradingState>();
        // TrySetResult keeps only the first POSITIONSV2 push and ignores any later ones without
        // throwing.
        var pushed = new TaskCompletionSource<IReadOnlyDictionary<string, string>>();
        state.AccountItemChanged += (adapter, _, fields) => { if (adapter == "POSITIONSV2") pushed.TrySetResult(fields); };
        var market = state.Prices.First().Market;
        var trades = RestService.For<ITradesAndOrdersEndpoint>(clients.Http, Clients.Settings);

        var reply = await trades.PlaceOrder(new OrderV2RequestDTO
        {
            AppKey = "test", ClientAccountId = 700101, TradingAccountId = 7001011, MarketId = market.Id, RequestId = Guid.NewGuid(),
            RequestTypeId = ExecutionVenueRequestType.PlaceOrder,
            OrderRequests = [new OrderV2RequestItemDTO { MarketId = market.Id, OrderDirectionId = OrderDirectionType.Buy, OrderTypeId = OrderV2Type.Market, Quantity = 3 }]
        });
        var update = await pushed.Task.WaitAsync(TimeSpan.FromSeconds(5));
        var position = Assert.Single(await trades.GetPositionsV2(new GetPositionsV2RequestDTO { ClientAccountId = 700101 }));

        Assert.Equal(PlaceOrderStatus.Success, reply.Status);
        // The push links back to the request through transaction_id, and its position_id matches
        // the position the REST query returns.
        Assert.Equal(reply.RequestId.ToString(), update["transaction_id"]);
        Assert.Equal(update["position_id"], position.PositionId.ToString());
        Assert.Equal((market.Id, 3m, PositionDirection.Long), (position.MarketId, position.Quantity.Value, position.DirectionId));
    }
}
