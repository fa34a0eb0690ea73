using FenvaRex.Mobile.Core.Services;
using Fake = FenvaRex.Tests.MobileCore.ExceptionHandlersAndOrchestratorsTests.Fake;

namespace FenvaRex.Tests.MobileCore;

public class BaseServicesTests
{
    [Fact]
    public async Task LogoutStopsStreamingAndClearsPoolsRepositoriesAndCaches()
    {
        var calls = new List<string>();
        var ctor = typeof(LogoutService).GetConstructors().Single();
        var args = ctor.GetParameters().Select(p => Fake.Of(p.ParameterType, (m, a) =>
        {
            lock (calls) calls.Add($"{p.ParameterType.Name}.{m.Name}");
            return a.Length == 1 && a[0] is Action action ? Task.Run(action) : null;
        })).ToArray();

        await ((LogoutService)ctor.Invoke(args)).Logout(false);

        Assert.Subset(calls.ToHashSet(), new HashSet<string> { "IStreamingClient.SuspendConnection", "IClearCachesService.Clear",
            "IOpenPositionsPool.Clear", "IActiveOrdersPool.Clear", "IPreferencesRepository.InvalidateCache", "ICurrencyRepository.Clear",
            "ICiViewModelLocator.ClearCache", "IObserversCleaner.Clean", "IGlobalLSUpdatesService.StopListening" });
    }
}
