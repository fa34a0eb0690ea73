using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

using MapsterMapper;

namespace FenvaRex.Mobile.Core.Commands.Settings.Themes
{
    /// <summary>
    /// Shared base for theme command builders bound to an ISelectThemeViewModel; subclasses decide
    /// where the current up/down theme is read from.
    /// </summary>
    public abstract class PrepareThemesCommandBuilderBase : AsyncGuardedDataContextCommandBuilder<ISelectThemeViewModel>
    {
        private readonly IMapper _mapper;
        /// <summary>
        /// Each subclass supplies the theme that counts as currently selected.
        /// </summary>
        protected abstract UpDownTheme CurrentUpDownTheme { get; }

        protected IThemeRepository ThemeRepository { get; }

        /// <summary>
        /// Every subclass passes the theme repository the theme lists are read from.
        /// </summary>
        protected PrepareThemesCommandBuilderBase(IMapper mapper, IThemeRepository themeRepository)
        {
            _mapper = mapper;
            ThemeRepository = themeRepository;
        }

        protected override bool ShouldNotifyAboutLongOperation => false;

        /// <summary>
        /// Lists the enabled themes and up/down colour themes, the current ones marked selected (the
        /// screen's SelectedTheme/SelectedUpDownTheme setters apply a pick, so they are left to the user).
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            var themes = ThemeRepository.GetEnabledThemes()
                .Select(theme => (IThemePO)new ThemePO(theme) { IsSelected = theme == ThemeRepository.CurrentTheme }).ToList();
            var upDownThemes = ThemeRepository.GetEnabledUpDownThemes()
                .Select(theme => (IUpDownThemePO)new UpDownThemePO(theme) { IsSelected = theme == CurrentUpDownTheme }).ToList();

            DataContext.Themes.ReplaceWith(themes);
            DataContext.UpDownThemes.ReplaceWith(upDownThemes);
            return Task.CompletedTask;
        }
    }
}
