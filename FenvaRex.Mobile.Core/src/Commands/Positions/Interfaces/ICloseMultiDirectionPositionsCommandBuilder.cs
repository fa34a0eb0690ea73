using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Mobile.Core.Commands.Positions.Interfaces
{
    /// <summary>
    /// Builds the command of CloseMultiDirectionPositionsCommandBuilder.
    /// </summary>
    public interface ICloseMultiDirectionPositionsCommandBuilder : IAsyncGuardedDataContextCommandBuilder<IClosePositionViewModel>
    {
    }
}
