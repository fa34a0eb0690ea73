using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Interfaces;
using FenvaRex.Mobile.Core.Commands.Authentication;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Settings.Biometric;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.Services.Interfaces;
using MvvmCross.Navigation;

namespace FenvaRex.Mobile.Core.Commands.Settings.Interfaces
{
    /// <summary>
    /// Builds the command of PrepareSettingsMetaTraderCommandBuilder.
    /// </summary>
    public interface IPrepareSettingsMetaTraderCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
    }
}
