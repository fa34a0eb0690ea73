using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using MvvmCross.Plugin.Messenger;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close.Interfaces
{
    /// <summary>
    /// Builds the command of QuickClosePositionCommandBuilder.
    /// </summary>
    public interface IQuickClosePositionCommandBuilder : IAsyncGuardedCommandBuilder<IPOBase>
    {
    }
}
