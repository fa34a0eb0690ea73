using FenvaRex.Domain.Values;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract partial class SelectableTransactionLimitOption
    {
        /// <summary>
        /// The values worked out from the price (points, profit or loss) follow the new price, and
        /// the option is checked again against it.
        /// </summary>
        public void UpdateMarketPrice(MarketPrice marketPrice)
        {
            Refresh();
        }
    }
}
