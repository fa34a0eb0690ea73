using FenvaRex.Domain.Adapter.Extensions;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Extensions.Models;
using FenvaRex.Mobile.Core.Extensions.NavigationServiceExtensions;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.Utilities;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the command of NavigateToClosePositionViewModelCommandBuilder.
    /// </summary>
    public interface INavigateToClosePositionViewModelCommandBuilder : IAsyncGuardedCommandBuilder<IPositionBase>
    {
    }
}
