using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Menu;
using FenvaRex.Mobile.Core.Services.Navigation.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using Xamarin.Essentials.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Settings.Interfaces
{
    /// <summary>
    /// Builds the command of PrepareSettingsCashEquityCommandBuilder.
    /// </summary>
    public interface IPrepareSettingsCashEquityCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
    }
}
