/*
 * Theme provider for UpDownTheme whose base loader reads UpDownThemeDefinition entries from
 * up_down_colors.json and resolves color names through colors.json.
 */
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services;

public class UpDownThemeResourceProvider : ThemesResourcesProvider<UpDownThemeDefinition, UpDownTheme>, IUpDownThemeResourceProvider
{
    public UpDownThemeResourceProvider(IFileHelper fileHelper) : base(fileHelper) { }
    
    protected override string ThemesJsonName => "up_down_colors.json";
}
