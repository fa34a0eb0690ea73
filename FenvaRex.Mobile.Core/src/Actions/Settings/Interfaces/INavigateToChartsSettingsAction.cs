using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Settings.Interfaces
{
    /// <summary>
    /// Opens the chart settings (indicators, volatility) from the settings screen or a market's menu.
    /// </summary>
    public interface INavigateToChartsSettingsAction
    {
        Task ExecuteAsync();

        Task NavigateToChartSettings();

        /// <summary>
        /// Opens the chart settings from a chart, at the size asked for.
        /// </summary>
        Task ExecuteGuarded(NavigationParams.ChartSettingsViewModelParameter parameter);
    }
}
