using FenvaRex.Mobile.Core.Enums.Chart;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// The chart settings opened from a chart: the size they open at, none for the default.
    /// </summary>
    public class ChartSettingsViewModelParameter
    {
        public ChartSettingsViewModelParameter(ChartSize? chartSize) => ChartSize = chartSize;

        public ChartSize? ChartSize { get; }
    }
}
