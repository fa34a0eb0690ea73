using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;
using NLog;

namespace FenvaRex.Mobile.Core.Actions.Charts.Prepare.Interfaces
{
    /// <summary>
    /// A chart action a ticket's chart action hands its work to: it yields the chart data of its part
    /// of the ticket, run on the ticket's context and logger.
    /// </summary>
    public interface IPrepareChartDataChildAction<TDataContext> : IGuardedDataContextResultAction<TDataContext, IChartData>, IInjector<IExecutionContext>
    {
        ILogger LogMe { get; set; }
    }
}
