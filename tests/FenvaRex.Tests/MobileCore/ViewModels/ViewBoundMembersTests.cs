using FenvaRex.Host;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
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
}
