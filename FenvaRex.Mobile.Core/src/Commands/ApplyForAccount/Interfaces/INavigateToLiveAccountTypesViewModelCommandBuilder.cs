using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.ApplyForAccount;

namespace FenvaRex.Mobile.Core.Commands.ApplyForAccount.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToLiveAccountTypesViewModelCommandBuilder.
    /// </summary>
    public interface INavigateToLiveAccountTypesViewModelCommandBuilder : IAsyncGuardedCommandBuilder
    {
    }
}
