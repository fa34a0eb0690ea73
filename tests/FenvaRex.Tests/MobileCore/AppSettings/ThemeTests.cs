using System.Drawing;
using FenvaRex.Host;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Resources.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross;

namespace FenvaRex.Tests.MobileCore.AppSettings;

public class ThemeTests
{
    /// <summary>The host's start loads the theme repository with its colour files on the configured light theme; a change to the
    /// dark theme recolours what the screens read and is the theme the next start opens on.</summary>
    [Fact]
    public void AChangedThemeRecoloursTheScreensAndIsTheNextStartsTheme()
    {
        HostStart.Start(new ConsoleView(TextWriter.Null));
        var themes = Mvx.IoCProvider.Resolve<IThemeRepository>();
        var before = themes.CurrentTheme;
        try
        {
            themes.CurrentTheme = Theme.Light;
            Assert.Equal([Theme.Light, Theme.Dark], themes.GetEnabledThemes());
            Assert.Equal(Color.FromArgb(255, 255, 255, 255).ToArgb(), themes[ThemeColors.BackgroundColor].ToArgb());
            Assert.NotEqual(themes.GetUpColorForTheme(UpDownTheme.GreenRedLight).ToArgb(), themes.GetDownColorForTheme(UpDownTheme.GreenRedLight).ToArgb());

            themes.CurrentTheme = Theme.Dark;
            Assert.Equal(Color.FromArgb(255, 0, 0, 0).ToArgb(), themes[ThemeColors.BackgroundColor].ToArgb());

            HostStart.Start(new ConsoleView(TextWriter.Null));
            Assert.Equal(Theme.Dark, Mvx.IoCProvider.Resolve<IThemeRepository>().CurrentTheme);
        }
        finally
        {
            Mvx.IoCProvider.Resolve<IThemeRepository>().CurrentTheme = before;
        }
    }
}
