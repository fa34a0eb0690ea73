/*
 * Supplies the base theme-list builder with the current up/down colour theme read from theme
 * storage; all list building comes from PrepareThemesCommandBuilderBase.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage;

using MapsterMapper;

namespace FenvaRex.Mobile.Core.Commands.Settings.Themes
{
    public class ReloadAvailableThemesCommandBuilder : PrepareThemesCommandBuilderBase, IReloadAvailableThemesCommandBuilder
    {
        private readonly IThemeStorage _themeStorage;

        public ReloadAvailableThemesCommandBuilder(IMapper mapper, IThemeRepository themeRepository, IThemeStorage themeStorage)
            : base(mapper, themeRepository)
        {
            _themeStorage = themeStorage;
        }

        protected override UpDownTheme CurrentUpDownTheme
        {
            // Read from storage on every access. The base's Select compares against it once per
            // enabled up/down theme, so three enabled themes mean three storage reads.
            get => _themeStorage.GetUpDownTheme();
        }
    }
}
