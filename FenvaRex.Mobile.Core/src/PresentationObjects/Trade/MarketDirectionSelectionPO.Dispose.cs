namespace FenvaRex.Mobile.Core.PresentationObjects.Trade
{
    public partial class MarketDirectionSelectionPO
    {
        /// <summary>
        /// Its screen is gone: the market's changes are no longer followed.
        /// </summary>
        public void Dispose() => Unsubscribe();
    }
}
