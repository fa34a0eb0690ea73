using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// What the classic ticket's chart action uses of its order child: the chart data of the ticket's
    /// stop or limit order, run on the ticket's context and logger.
    /// </summary>
    public interface IPrepareChartDataOnOrderAction : IGuardedDataContextResultAction<IOrderViewModel, IChartData>, IInjector<IExecutionContext>
    {
        ILogger LogMe { get; set; }
    }
}
