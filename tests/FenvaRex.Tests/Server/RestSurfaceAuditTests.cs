using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Tests.MobileCore.ViewModels;
using MvvmCross;

namespace FenvaRex.Tests.Server;

/// <summary>Audit of the REST surface: requests the app sends, as the stand-in server answers them.</summary>
public class RestSurfaceAuditTests
{
    /// <summary>A client preference (e.g. the signals terms accepted) saved on the server comes back once the local copy is
    /// cleared (as a log-out does): the app asks for all of them with an empty key list.</summary>
    [Fact]
    public async Task ClientPreferencesComeBackFromTheServer()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var preferences = Mvx.IoCProvider.Resolve<IClientPreferencesRepository>();
            await preferences.Save("kept", true);
            await preferences.ClearData();

            Assert.True((await preferences.Get<bool>("kept"))?.Value);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
