/*
 * Gives the shared base converter the image-name format and the current theme name in lowercase.
 * For a theme that prints as "Dark", CurrentTheme yields "dark".
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Services.Themes;

namespace FenvaRex.Mobile.Droid.Converters.Common
{
    public class CurrentThemeToImageNameConverter : CurrentThemeToImageNameConverterBase
    {
        protected override string ImageNameFormat => "{0}_{1}_theme";
        protected override string CurrentTheme => ThemeRepositoryLocator.Repository.CurrentTheme.ToString().ToLowerInvariant();
    }
}
