/*
 * Logs Ann in, opens the licences screen through the navigation service, checks its list against
 * fixed package entries, then opens one licence and expects the browser screen on top, stopping
 * the server whatever the outcome.
 */
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.App;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.Menu;

public class LicensesTests
{
    /// <summary>The licences screen lists the licences file's packages with their versions and licence types; a licence opens its
    /// licence page in the browser screen.</summary>
    [Fact]
    public async Task TheLicencesScreenListsTheFilesPackagesAndOpensALicence()
    {
        // Only the server and the console view are used; the server is stopped in the finally
        // block even when an assertion fails.
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        try
        {
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<LicensesViewModel>();
            var screen = Assert.IsType<LicensesViewModel>(view.Current);
            // Expects exactly 15 entries, so adding or removing a package from the licences file
            // changes this number.
            Assert.Equal(15, screen.Licenses.Count);
            Assert.Contains(("Newtonsoft.Json", "13.0.4", "MIT"), screen.Licenses.Select(l => (l.PackageName, l.PackageVersion, l.LicenseType)));
            Assert.Contains(("NLog", "6.2.2", "BSD-3-Clause"), screen.Licenses.Select(l => (l.PackageName, l.PackageVersion, l.LicenseType)));

            // Single throws if NLog is listed zero times or more than once.
            await screen.Licenses.Single(l => l.PackageName == "NLog").OpenLicenseUrlCommand.ExecuteAsync();
            Assert.IsType<WebBrowserViewModel>(view.Current);
        }
        finally
        {
            // The one-second token caps how long stopping the server may take.
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
