using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.Commands.Settings.Themes
{
    /// <summary>
    /// Builds the command of ReloadAvailableThemesCommandBuilder.
    /// </summary>
    public interface IReloadAvailableThemesCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISelectThemeViewModel>
    {
    }
}
