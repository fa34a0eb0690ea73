using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the command of UpdateOrClosePositionCommandBuilder.
    /// </summary>
    public interface IUpdateOrClosePositionCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModelBase>
    {
    }
}
