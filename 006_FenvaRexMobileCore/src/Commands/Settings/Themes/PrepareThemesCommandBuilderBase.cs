using System.Diagnostics.CodeAnalysis;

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

        /// <summary>
        /// themeRepository is accepted but not kept, so every subclass still has to pass one.
        /// </summary>
        protected PrepareThemesCommandBuilderBase(IMapper mapper, IThemeRepository themeRepository)
        {
            _mapper = mapper;
        }

        protected override bool ShouldNotifyAboutLongOperation => false;
    }
}
