using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Aggregates;
using FenvaRex.Domain.Models.Interfaces.Aggregates;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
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
using FenvaRex.Mobile.Core.Maps.Extensions;
using FenvaRex.Mobile.Core.Models.Api;
using FenvaRex.Mobile.Core.Navigators.Base.Interfaces;
using FenvaRex.Mobile.Core.Presentation.Models.Trade.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Trades;
using FenvaRex.Mobile.Core.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Services.Analytics.Branch.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Shared.Abstractions.Repositories;
using FluentValidation;
using MapsterMapper;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace FenvaRex.Mobile.Core.Commands.Trade.Interfaces
{
    /// <summary>
    /// Builds the command of RefreshPositionCommandBuilder.
    /// </summary>
    public interface IRefreshPositionCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IPositionDetailsViewModel>
    {
    }
}
