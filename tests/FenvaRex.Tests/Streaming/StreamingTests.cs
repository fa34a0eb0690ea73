/*
 * Checks the streaming client against an in-process trading server, covering a price subscription,
 * an account margin stream and its removal, a refused session, and a connection that must not
 * reconnect. It also checks how the row listener coalesces queued updates. StartServerAsync builds
 * the server on a free local port and returns its address and shared TradingState, which tests use
 * to issue sessions and push account items. The nested classes are test doubles: a row type with
 * its map, mapper and listener, a scripted update, two callback-recording connection listeners,
 * and a watcher that always reports internet access.
 */
using Dralelia.DotNetStandard.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Common.Enums;
using SOLRIRO.FenvaRex.Common.Events;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Listeners.Base;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Mappers.Maps.Abstractions;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using SOLRIRO.FenvaRex.Services.Dralelia.Utilities;
using TradingServer;

namespace FenvaRex.Tests.Streaming;

public class StreamingTests
{
    internal static async Task<(WebApplication App, string Url, TradingState State)> StartServerAsync()
    {
        // Port 0 lets the operating system pick a free port, and the real address is only known
        // after StartAsync binds it.
        var app = ServerApp.Build(["--urls", "http://127.0.0.1:0"], tickMilliseconds: 100);
        await app.StartAsync();
        var url = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return (app, url, app.Services.GetRequiredService<TradingState>());
    }

    [Fact]
    public async Task PriceSubscriptionDeliversTheServersPrices()
    {
        var (app, url, state) = await StartServerAsync();
        var market = state.Prices.First().Market;
        // The issued session string serves as the password, and the same 7 is the account the
        // margin test subscribes to and pushes to.
        var client = new StreamingClient(new LSClientWrapper(), new StreamingSettings(url, "ann", state.IssueSession("ann", 7), "STREAMINGALL"), new OnlineWatcher());
        // TrySetResult keeps the first price, and later updates through the same callback are
        // ignored rather than throwing.
        var received = new TaskCompletionSource<PriceDTO>();
        try
        {
            client.Initialize();
            client.AddSubscription(new PriceLsTableSubscriptionDataFactory().Create(market.Id, dto => received.TrySetResult(dto)));
            var price = await received.Task.WaitAsync(TimeSpan.FromSeconds(10));

            Assert.Equal(market.Id, price.MarketId);
            Assert.True(price.AuditId > 0);
            Assert.Equal(market.Spread, price.Offer - price.Bid);
            // Price must be the mid of bid and offer, rounded to one more place than the market's
            // decimals. For example, bid 100.1 and offer 100.4 with 1 decimal give 100.25.
            Assert.Equal(Math.Round((price.Bid + price.Offer) / 2, market.Decimals + 1), price.Price);
        }
        finally
        {
            // The client is disposed before the server stops so its connection closes first.
            client.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task MarginStreamDeliversServerChangesUntilUnsubscribed()
    {
        var (app, url, state) = await StartServerAsync();
        var wrapper = new LSClientWrapper();
        var client = new StreamingClient(wrapper, new StreamingSettings(url, "ann", state.IssueSession("ann", 7), "STREAMINGALL"), new OnlineWatcher());
        var received = new TaskCompletionSource<ClientAccountMarginDTO>();
        try
        {
            client.Initialize();
            var table = client.AddSubscription(new ClientAccountMarginLsTableSubscriptionDataFactory().Create(7, dto => received.TrySetResult(dto)));
            // The item is re-sent until one arrives because the subscription may not be live on
            // the server at the first send. This allows at most 150 tries of 200 ms, about 30
            // seconds.
            for (var i = 0; i < 150 && !received.Task.IsCompleted; i++)
            {
                state.SetAccountItem("CLIENTACCOUNTMARGIN", 7, "7", new Dictionary<string, string> { ["Cash"] = "1500.5", ["NetEquity"] = "1480", ["CurrencyIsoCode"] = "GBP" });
                await Task.WhenAny(received.Task, Task.Delay(200));
            }

            var margin = await received.Task.WaitAsync(TimeSpan.FromSeconds(5));
            // Margin is expected to be null because the pushed item sets only Cash, NetEquity and
            // CurrencyIsoCode.
            Assert.Equal((1500.5m, 1480m, "GBP", (decimal?)null), (margin.Cash, margin.NetEquity, margin.CurrencyIsoCode, margin.Margin));

            client.RemoveSubscription(table);
            // Unsubscribing finishes in the background, so the wrapper's table list is polled for
            // up to 5 seconds.
            for (var i = 0; i < 50 && wrapper.LsClient.SubscribedTables.Any(); i++) await Task.Delay(100);
            Assert.Empty(wrapper.LsClient.SubscribedTables);
        }
        finally
        {
            client.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task RefusedSessionIsReportedToTheConnectionListener()
    {
        var (app, url, _) = await StartServerAsync();
        var listener = new FailureRecorder();
        // IssueSession never issued this password, so the server refuses the session and the
        // listener records the failure.
        await new LSClientWrapper().OpenConnection(new ConnectionInfo { PushServerUrl = url, User = "ann", Password = "not-issued", Adapter = "STREAMINGALL" }, listener);
        await app.StopAsync(new CancellationTokenSource(1000).Token);

        // The null-conditional call turns a missing failure into a failed comparison rather than
        // an exception.
        Assert.Equal((int)DraleliaSessionErrorCodes.UserPasswordCheckFailed, listener.Failure?.GetErrorCode());
    }

    [Fact]
    public async Task AnEstablishedConnectionIsNotReconnected()
    {
        var (app, url, state) = await StartServerAsync();
        var wrapper = new LSClientWrapper();
        var counter = new EstablishedCounter();
        try
        {
            wrapper.InitializeConnectionSettings(new StreamingSettings(url, "ann", state.IssueSession("ann", 7), "STREAMINGALL"));
            // A reconnect would establish the connection again and raise Count to 2, and the
            // one-second wait gives it time to happen.
            await wrapper.OpenConnection(wrapper.LsClient.ConnectionInfo, new AutoReconnectConnectionListener(wrapper, counter));
            await Task.Delay(1000);

            Assert.Equal(1, counter.Count);
        }
        finally
        {
            wrapper.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }

    [Fact]
    public async Task ListenerKeepsTheLastUpdatePerKeyAndDropsSnapshots()
    {
        var rows = new List<Row>();
        // Updates queued before StartUpdates are held, then handed over every 50 ms once it runs.
        // The 400 ms wait covers several rounds.
        var processor = new UpdatesProcessor { UpdatesProcessingInterval = TimeSpan.FromMilliseconds(50) };
        // Rows are added under a lock because the action may run on the processor's thread while
        // the test reads the list.
        var listener = new RowListener(row => { lock (rows) rows.Add(row); }, processor);
        // This first update is a snapshot, so its value 0 must never appear, and the two later
        // updates for "A" must collapse into the last one, 2.
        listener.OnUpdate(1, "A", new Update(true, "A", "0"));
        listener.OnUpdate(1, "A", new Update(false, "A", "1"));
        listener.OnUpdate(1, "A", new Update(false, "A", "2"));
        // The test expects this empty field to map to a null Value, which the string "B=" cannot
        // show, hence the separate null check below.
        listener.OnUpdate(2, "B", new Update(false, "B", ""));
        listener.StartUpdates();
        await Task.Delay(400);
        listener.StopUpdates();

        // Sorting makes the check independent of the order in which the processor delivers keys.
        Assert.Equal(["A=2", "B="], rows.Select(r => $"{r.Key}={r.Value}").Order());
        Assert.Null(rows.Single(r => r.Key == "B").Value);
    }

    public class Row
    {
        public string Key { get; set; }
        public int? Value { get; set; }
    }

    private class RowMap : MapBase<Row>
    {
        /// <summary>
        /// Each field name maps to a setter, and Value goes through the base class's nullable-int
        /// conversion.
        /// </summary>
        public override Dictionary<string, Action<Row, object>> Map { get; } = new()
        {
            { "Key", (r, v) => r.Key = v?.ToString() },
            { "Value", (r, v) => r.Value = ConvertFieldToNInt32(v) }
        };
    }

    private class RowMapper() : MapperBase<Row>(new RowMap());

    private class RowListener(Action<Row> action, UpdatesProcessor processor) : ListenerBase<Row>(action, new RowMapper(), processor);

    /// <summary>
    /// Field positions are 1-based, so new Update(false, "A", "2") gives field 1 "A" (also the item
    /// name) and field 2 "2". Name lookups and old values return null, and every field reports as
    /// changed.
    /// </summary>
    private class Update(bool snapshot, params string[] values) : IUpdateInfo
    {
        public int ItemPos => 1;
        public string ItemName => values[0];
        public int NumFields => values.Length;
        public bool Snapshot => snapshot;
        public bool IsValueChanged(int fieldPos) => true;
        public bool IsValueChanged(string fieldName) => true;
        public string GetNewValue(int fieldPos) => values[fieldPos - 1];
        public string GetNewValue(string fieldName) => null;
        public string GetOldValue(int fieldPos) => null;
        public string GetOldValue(string fieldName) => null;
    }

    /// <summary>
    /// Re-listing IConnectionListener lets this class replace only OnFailure, leaving the other
    /// callbacks to DebugConnectionListener.
    /// </summary>
    private class FailureRecorder : DebugConnectionListener, IConnectionListener
    {
        public PushServerException Failure { get; private set; }

        void IConnectionListener.OnFailure(PushServerException e) => Failure = e;
    }

    private class EstablishedCounter : DebugConnectionListener, IConnectionListener
    {
        /// <summary>
        /// A public field, so Interlocked.Increment can take it by ref when the callback comes from
        /// another thread.
        /// </summary>
        public int Count;

        void IConnectionListener.OnConnectionEstablished() => Interlocked.Increment(ref Count);
    }

    internal class OnlineWatcher : IConnectivityWatcher
    {
        /// <summary>
        /// Always reports internet and never raises ConnectivityChanged, so the client never sees
        /// the network drop.
        /// </summary>
        public NetworkAccess CurrentNetworkAccess => NetworkAccess.Internet;
        public bool IsInternetRestricted => false;
        public event EventHandler<ConnectivityStatusChangedEventArgs> ConnectivityChanged;
        public void StartWatching() { }
        public void StopWatching() { }
        public Task RefreshNetworkState() => Task.CompletedTask;
    }
}
