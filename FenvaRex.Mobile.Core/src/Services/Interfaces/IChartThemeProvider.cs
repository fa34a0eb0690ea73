namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The theme the market's web pages (information, research) are drawn in.
    /// </summary>
    public interface IChartThemeProvider
    {
    }
}
