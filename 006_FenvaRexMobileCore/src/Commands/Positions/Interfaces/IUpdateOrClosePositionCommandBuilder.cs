using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation;
using MvvmCross.Commands;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the command of UpdateOrClosePositionCommandBuilder.
    /// </summary>
    public interface IUpdateOrClosePositionCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>
    {
    }
}
