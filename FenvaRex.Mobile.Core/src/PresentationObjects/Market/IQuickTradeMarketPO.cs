namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    /// <summary>
    /// A market offered for a quick trade (the market a quick-trade error is shown for).
    /// </summary>
    public interface IQuickTradeMarketPO
    {
        /// <summary>
        /// Why the market's last quick trade failed (the failed row's text).
        /// </summary>
        string ErrorMessage { get; set; }
    }
}
