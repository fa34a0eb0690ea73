using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Themes
{
    /// <summary>
    /// Builds the command of PrepareThemesCommandBuilder.
    /// </summary>
    public interface IPrepareThemesCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISelectThemeViewModel>
    {
    }
}
