using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Charts.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Charts
{
    /// <summary>
    /// The market chart's panels. Each screen's chart panel is its own (IChartContainerPOFactory
    /// makes one a screen), so the service keeps none and there is nothing to reset.
    /// </summary>
    public class MarketChartService : IMarketChartService
    {
        public Task ResetPanels(CancellationToken cancellationToken = default) => Task.CompletedTask;
    }
}
