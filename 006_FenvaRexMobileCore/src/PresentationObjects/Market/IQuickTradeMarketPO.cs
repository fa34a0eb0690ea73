namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// A market offered for a quick trade (the market a quick-trade error is shown for).
    /// </summary>
    public interface IQuickTradeMarketPO
    {
    }
}
