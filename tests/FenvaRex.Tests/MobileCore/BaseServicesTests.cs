/*
 * Tests three services, each wired by hand rather than through the app's container. A throttler
 * whose first run fails must still run on the next call. A LogoutService, built by reflection with
 * a recording object for every constructor argument, must touch each pool, repository, cache and
 * stream it is given. GlobalLSUpdatesService must pass order changes streamed to its registered
 * listener on to its Delivered handlers.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Listeners.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Processors.Interfaces;
using FenvaRex.Mobile.Core.Services;
using FenvaRex.Mobile.Core.Services.TradeV2;
using Fake = FenvaRex.Tests.MobileCore.ExceptionHandlersAndOrchestratorsTests.Fake;

namespace FenvaRex.Tests.MobileCore;

public class BaseServicesTests
{
    /// <summary>A throttled function that fails ends its run: the next call runs it again.</summary>
    [Fact]
    public async Task AThrottledFunctionRunsAgainAfterItFailed()
    {
        var runs = 0;
        // The function throws only on its first run, when runs goes from 0 to 1, and completes on
        // every later run. So the first Throttle fails and the second must run it again, leaving
        // runs at 2.
        var throttler = new FenvaRex.Domain.Adapter.Common.FunctionThrottler(new SOLRIRO.Shared.Abstractions.Factories.TaskFactory(),
            () => ++runs == 1 ? throw new InvalidOperationException() : Task.CompletedTask, TimeSpan.FromMilliseconds(1));

        await Assert.ThrowsAsync<InvalidOperationException>(throttler.Throttle);
        await throttler.Throttle();
        Assert.Equal(2, runs);
    }

    [Fact]
    public async Task LogoutStopsStreamingAndClearsPoolsRepositoriesAndCaches()
    {
        var calls = new List<string>();
        var ctor = typeof(LogoutService).GetConstructors().Single();
        // Each parameter gets a Fake.Of object whose handler logs "Type.Member". A call whose only
        // argument is an Action gets a Task.Run task running that action, and any other call gets
        // null.
        var args = ctor.GetParameters().Select(p => Fake.Of(p.ParameterType, (m, a) =>
        {
            // The lock is needed because handed-over actions run on pool threads and may make
            // logged calls at the same time.
            lock (calls) calls.Add($"{p.ParameterType.Name}.{m.Name}");
            return a.Length == 1 && a[0] is Action action ? Task.Run(action) : null;
        })).ToArray();

        await ((LogoutService)ctor.Invoke(args)).Logout(false);

        // Assert.Subset passes if every listed call happened at least once, in any order. Extra
        // calls are allowed, and the HashSet drops repeats.
        Assert.Subset(calls.ToHashSet(), new HashSet<string> { "IStreamingClient.SuspendConnection", "IClearCachesService.Clear",
            "IOpenPositionsPool.Clear", "IActiveOrdersPool.Clear", "IPreferencesRepository.InvalidateCache", "ICurrencyRepository.Clear",
            "ICiViewModelLocator.ClearCache", "IObserversCleaner.Clean", "IGlobalLSUpdatesService.StopListening" });
    }

    [Fact]
    public async Task StreamedOrderChangesReachDeliveredSubscribersOnceListening()
    {
        IDraleliaChangeListener registered = null;
        // The handler keeps the listener passed to AddChangesListener and returns null for every
        // other call.
        var service = new GlobalLSUpdatesService(Fake.Of<IOrdersV2DraleliaUpdatesListenerProcessor>((m, a) =>
            m.Name == "AddChangesListener" ? registered = (IDraleliaChangeListener)a[0] : null));
        IList<OrderV2Change> delivered = null;
        service.Delivered += (_, changes) => delivered = changes;
        var sent = new List<OrderV2Change> { new() };

        // StartListening must come first, since it registers the listener; without it registered
        // stays null and the next line throws.
        service.StartListening();
        await registered.DraleliaUpdatesDelivered(new DraleliaUpdatesDeliveredParamsV2<OrderV2Change>(sent));

        // Same, not just Equal: the list handed to the listener must reach subscribers as the very
        // instance sent.
        Assert.Same(sent, delivered);
    }
}
