using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Settings.Interfaces
{
    /// <summary>
    /// Builds the command of InitializeSettingsViewModelCommandBuilder.
    /// </summary>
    public interface IInitializeSettingsViewModelCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ISettingsViewModel>
    {
    }
}
