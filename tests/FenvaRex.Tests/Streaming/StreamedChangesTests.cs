using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;

namespace FenvaRex.Tests.Streaming;

/// <summary>Streamed changes reaching what the logged-in app built through its container.</summary>
public class StreamedChangesTests
{
    /// <summary>A streamed signal transition (PMASIGNALS) makes the signals pool reload its signals (it clears and refills its list).</summary>
    [Fact]
    public async Task StreamedSignalTransitionReloadsTheSignalsPool()
    {
        var (app, _, state) = await AccountTests.LogInAnnAsync();
        try
        {
            var signals = await Mvx.IoCProvider.Resolve<ISmartSignalsPool>().GetAll();
            var before = signals.Count;
            var reloaded = new TaskCompletionSource();
            signals.CollectionChanged += (_, _) => reloaded.TrySetResult();
            for (var i = 0; i < 30 && !reloaded.Task.IsCompleted; i++)
            {
                state.SetAccountItem("PMASIGNALS", state.FindUser("ann").ClientAccountId, "802", new Dictionary<string, string> { ["MarketId"] = "401", ["Version"] = $"{i}" });
                await Task.WhenAny(reloaded.Task, Task.Delay(500));
            }

            Assert.True(reloaded.Task.IsCompleted);
            for (var i = 0; i < 40 && signals.Count < before; i++) await Task.Delay(50);
            Assert.Equal(before, signals.Count);
            // A change still on its way reloads from the server: it ends before the server stops.
            await Task.Delay(1500);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
