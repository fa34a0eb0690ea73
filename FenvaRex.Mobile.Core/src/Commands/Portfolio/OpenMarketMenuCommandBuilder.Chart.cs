using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.NavigationParams;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Portfolio
{
    public partial class OpenMarketMenuCommandBuilder
    {
        /// <summary>
        /// Opens the market's full-screen chart from its menu; the navigation is not awaited.
        /// </summary>
        private void OpenChart(IMarketHolder marketHolder)
        {
            _ = _navigateToFullscreenChartAction.ExecuteGuarded(new FullscreenChartPrepareParams(marketHolder.Market, InvocationOrigin.MarketMenu));
        }
    }
}
