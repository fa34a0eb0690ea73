using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Interfaces
{
    /// <summary>
    /// Builds the command of PrepareSettingsCommandBuilder.
    /// </summary>
    public interface IPrepareSettingsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
    }
}
