using FenvaRex.Host;
using FenvaRex.Mobile.Core.Models;
using FenvaRex.Mobile.Core.Storage;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class InactivityTimeoutTests
{
    /// <summary>Through the host's navigation: the timeout screen offers every timeout; picking one selects it alone and stores it as the inactivity timeout, which the next screen shows selected.</summary>
    [Fact]
    public async Task PickingATimeoutStoresItAndTheNextScreenShowsItSelected()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);
        var before = Settings.InactivityTimeout;
        try
        {
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InactivityTimeoutViewModel>();
            var screen = Assert.IsType<InactivityTimeoutViewModel>(view.Current);
            Assert.Equal(Enum.GetValues<InactivityTimeout>(), screen.Options.Select(o => o.Option));

            screen.CellSelectedCommand.Execute(screen.Options.Single(o => o.Option == InactivityTimeout.OneHour));

            Assert.Equal(InactivityTimeout.OneHour, Settings.InactivityTimeout);
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InactivityTimeoutViewModel>();
            var next = Assert.IsType<InactivityTimeoutViewModel>(view.Current);
            Assert.Equal([InactivityTimeout.OneHour], next.Options.Where(o => o.IsSelected).Select(o => o.Option));
        }
        finally
        {
            Settings.InactivityTimeout = before;
        }
    }
}
