/*
 * Supplies the theme-preparation base with the current up/down theme, read from the theme
 * repository each time the property is read.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Commands.Settings.Themes;

public class PrepareThemesCommandBuilder : PrepareThemesCommandBuilderBase, IPrepareThemesCommandBuilder
{
    public PrepareThemesCommandBuilder(IMapper mapper, IThemeRepository themeRepository)
        : base(mapper, themeRepository)
    {
    }

    protected override UpDownTheme CurrentUpDownTheme => ThemeRepository.CurrentUpDownTheme;
}
