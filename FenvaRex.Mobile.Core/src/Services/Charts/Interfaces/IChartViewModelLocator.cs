using FenvaRex.Mobile.Core.ViewModels.Charts;

namespace FenvaRex.Mobile.Core.Services.Charts.Interfaces
{
    /// <summary>
    /// Gives a chart panel its own market chart.
    /// </summary>
    public interface IChartViewModelLocator
    {
        MarketChartViewModel Locate();
    }
}
