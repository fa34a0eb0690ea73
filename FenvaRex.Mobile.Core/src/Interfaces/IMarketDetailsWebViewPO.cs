namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// A tab of a market's overview that shows a web page.
    /// </summary>
    public interface IMarketDetailsWebViewPO
    {
    }
}
