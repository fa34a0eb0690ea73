using System.Drawing;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Resources.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels;
using FenvaRex.Mobile.Core.ViewModels.AppSettings;
using FenvaRex.Tests.MobileCore.Account;
using MvvmCross;
using MvvmCross.Navigation;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class ThemeTests
{
    /// <summary>After ann's log-in, the theme screen lists the colour files' themes with the configured light one selected; picking
    /// the dark one recolours what the screens read, reloads the app on its shell, and is the theme the next start opens on.</summary>
    [Fact]
    public async Task PickingTheDarkThemeRecoloursReloadsAndIsTheNextStartsTheme()
    {
        var (server, view, _) = await AccountTests.LogInAnnAsync();
        var themes = Mvx.IoCProvider.Resolve<IThemeRepository>();
        var before = themes.CurrentTheme;
        try
        {
            themes.CurrentTheme = Theme.Light;
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate<SelectThemeViewModel>();
            var screen = Assert.IsType<SelectThemeViewModel>(view.Current);
            Assert.Equal([(Theme.Light, true), (Theme.Dark, false)], screen.Themes.Select(t => (t.Theme, t.IsSelected)));
            Assert.Equal(Color.White.ToArgb(), themes[ThemeColors.BackgroundColor].ToArgb());

            screen.SelectedTheme = screen.Themes.Last();
            for (var i = 0; i < 100 && view.Current is not ShellViewModel; i++) await Task.Delay(50);

            Assert.IsType<ShellViewModel>(view.Current);
            Assert.Equal(Color.Black.ToArgb(), themes[ThemeColors.BackgroundColor].ToArgb());
            HostStart.Start(new ConsoleView(TextWriter.Null));
            Assert.Equal(Theme.Dark, Mvx.IoCProvider.Resolve<IThemeRepository>().CurrentTheme);
        }
        finally
        {
            Mvx.IoCProvider.Resolve<IThemeRepository>().CurrentTheme = before;
            await server.StopAsync(new CancellationTokenSource(1000).Token);
        }
    }
}
