/*
 * Theme provider whose base loader reads ThemeDefinition entries from themes_colors.json and
 * resolves color names through colors.json.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Helpers;

namespace FenvaRex.Mobile.Core.Services;

public class LocalJsonThemesResourceProvider : ThemesResourcesProvider<ThemeDefinition, Theme>, IThemeResourcesProvider
{
    public LocalJsonThemesResourceProvider(IFileHelper fileHelper) : base(fileHelper) { }
    
    protected override string ThemesJsonName => "themes_colors.json";
}
