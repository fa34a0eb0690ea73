using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Services
{
    /// <summary>
    /// The app's theme for the market's web pages.
    /// </summary>
    public class ChartThemeProvider : IChartThemeProvider
    {
    }
}
