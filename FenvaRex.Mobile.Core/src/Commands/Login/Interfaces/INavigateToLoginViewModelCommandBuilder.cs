using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ViewModels.LogIn;

namespace FenvaRex.Mobile.Core.Commands.Login.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToLoginViewModelCommandBuilder.
    /// </summary>
    public interface INavigateToLoginViewModelCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
