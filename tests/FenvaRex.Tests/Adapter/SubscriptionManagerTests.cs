/*
 * Runs a quote subscription end to end against a local streaming server. A streaming client
 * connects with a session issued for "ann" and account 7, and the quote subscription manager
 * subscribes through that client. A value written into the server's QUOTES item for that account
 * must then reach the subscription's ValueChanged as a QuoteChange with its market id mapped to an
 * int. Dependencies that this path does not use are proxies that return null.
 */
using FenvaRex.Domain.Adapter.Service;
using FenvaRex.Domain.Adapter.Subscriptions;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Subscriptions;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Tests.Streaming;
using MapsterMapper;
using SOLRIRO.FenvaRex.Services.Dralelia;
using SOLRIRO.FenvaRex.Services.Dralelia.Factories;
using SOLRIRO.FenvaRex.Services.Dralelia.Settings;
using SOLRIRO.Mocks.AppIntegration.Services.Interfaces;

namespace FenvaRex.Tests.Adapter;

public class SubscriptionManagerTests
{
    [Fact]
    public async Task StreamedQuoteReachesTheSubscribedQuoteAsItsMappedChange()
    {
        var (app, url, state) = await StreamingTests.StartServerAsync();
        var client = new StreamingClient(new LSClientWrapper(), new StreamingSettings(url, "ann", state.IssueSession("ann", 7), "STREAMINGALL"), new StreamingTests.OnlineWatcher());
        // Runs an Action argument on Task.Run; any other first argument is cast to Func<Task> and
        // invoked, so the work the manager schedules really runs.
        var tasks = Fake<ITaskFactory>.Of((m, a) => a[0] is Action action ? Task.Run(action) : ((Func<Task>)a[0])());
        // Account id 7 matches the id the session was issued for and the key the QUOTES item is
        // written under.
        var account = Fake<IAccountInformation>.Of((m, a) => m.Name == "get_ClientAccountId" ? 7 : null);
        var user = Fake<IUser>.Of((m, a) => m.Name == "get_CurrentTradingAccount" ? account : null);
        var manager = new QuoteSubscriptionManager(client, new Mapper(), new TimeSpanProvider(), tasks, Fake<IMockApiAndLsService>.Of((m, a) => null), null,
            new QuoteLsTableSubscriptionDataFactory(), Fake<IUserRepository>.Of((m, a) => m.Name == "GetUser" ? user : null));
        var received = new TaskCompletionSource<QuoteChange>();
        try
        {
            client.Initialize();
            new QuoteSubscription(manager, tasks, TimeSpan.Zero).ValueChanged += (_, change) => received.TrySetResult(change);
            // The item is written again every 200 ms, up to 50 times, because the subscription may
            // not be live when the first write is made; the loop stops as soon as a change
            // arrives.
            for (var i = 0; i < 50 && !received.Task.IsCompleted; i++)
            {
                state.SetAccountItem("QUOTES", 7, "401", new Dictionary<string, string> { ["MarketId"] = "401" });
                await Task.WhenAny(received.Task, Task.Delay(200));
            }

            // The streamed string "401" must come out as the int 401.
            Assert.Equal(401, (await received.Task.WaitAsync(TimeSpan.FromSeconds(1))).MarketId);
        }
        finally
        {
            client.Dispose();
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
