using FenvaRex.Host;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.ViewModels;

/// <summary>Members the platform views bind on built screens.</summary>
public class ViewBoundMembersTests
{
    /// <summary>Through the host's navigation: the screen's toolbar title is its TitleAttribute's text, and its views read colours from the app's theme repository.</summary>
    [Fact]
    public async Task AScreenShowsItsTitleAttributesTextAndHasTheAppsThemeRepository()
    {
        var view = new ConsoleView(TextWriter.Null);
        HostStart.Start(view);

        await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<InactivityTimeoutViewModel>();

        var screen = Assert.IsType<InactivityTimeoutViewModel>(view.Current);
        Assert.Equal(Mvx.IoCProvider.Resolve<ILocalizationProvider>()["InactivityTimeout"], screen.Title);
        Assert.Same(Mvx.IoCProvider.Resolve<IThemeRepository>(), screen.ThemeRepository);
    }

    /// <summary>The container-built orders tab tells its view it is busy while it loads and done once loaded (the views' spinners bind IsBusy).</summary>
    [Fact]
    public async Task TheOrdersTabTellsItsViewWhileItLoads()
    {
        var (app, _) = await SearchMarketsViewModelTests.StartAndLogInAsync();
        try
        {
            var orders = (OrdersViewModel)Mvx.IoCProvider.IoCConstruct(typeof(OrdersViewModel));
            var busy = new List<bool>();
            orders.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(orders.IsBusy)) lock (busy) busy.Add(orders.IsBusy); };

            orders.ViewStart();
            for (var i = 0; i < 100 && !busy.Contains(false); i++) await Task.Delay(50);

            Assert.Equal([true, false], busy);
        }
        finally
        {
            await app.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
