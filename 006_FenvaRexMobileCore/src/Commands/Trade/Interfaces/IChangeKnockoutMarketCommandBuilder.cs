using FenvaRex.Domain;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Trade.Base.Interfaces;
using FenvaRex.Mobile.Core.Controllers.ProgressBar.Interfaces;
using FenvaRex.Mobile.Core.Controllers.ProgressBar;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.RequestRunnerMapped.Base;
using FenvaRex.Mobile.Core.ExceptionHandlers.RequestRunnerMapped;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.Factories.Exception.Interfaces;
using FenvaRex.Mobile.Core.Loaders.Interfaces;
using FenvaRex.Mobile.Core.Models.Api;
using FenvaRex.Mobile.Core.Navigators.Base.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Utils.Interfaces;
using FenvaRex.Mobile.Core.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Branch.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces.Factories;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Factories;
using FenvaRex.Mobile.Shared.Abstractions.Repositories;
using FluentValidation;
using MvvmCross.Commands;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    /// <summary>
    /// Builds the command of ChangeKnockoutMarketCommandBuilder.
    /// </summary>
    public interface IChangeKnockoutMarketCommandBuilder : IAsyncGuardedDataContextCommandBuilder<ITradeTicketViewModel>
    {
    }
}
