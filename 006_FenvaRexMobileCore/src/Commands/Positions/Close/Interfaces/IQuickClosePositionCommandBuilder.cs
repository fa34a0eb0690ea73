using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MapsterMapper;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Threading;
using System;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces
{
    /// <summary>
    /// Builds the command of QuickClosePositionCommandBuilder.
    /// </summary>
    public interface IQuickClosePositionCommandBuilder : IAsyncGuardedCommandBuilder<IPOBase>
    {
    }
}
