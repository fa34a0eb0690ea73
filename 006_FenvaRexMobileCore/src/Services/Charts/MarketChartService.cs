using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Charts
{
    /// <summary>
    /// The market chart's panels. The tree has no chart (ChartContainerViewModelBase and the chart
    /// presentation objects are nowhere), so no panel is kept and there is nothing to reset.
    /// </summary>
    public class MarketChartService : IMarketChartService
    {
        public Task ResetPanels(CancellationToken cancellationToken = default) => Task.CompletedTask;
    }
}
