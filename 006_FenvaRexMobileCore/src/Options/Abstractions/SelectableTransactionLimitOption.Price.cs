namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract partial class SelectableTransactionLimitOption
    {
        /// <summary>
        /// The price the option is set at.
        /// </summary>
        public decimal? Price => PriceValue;
    }
}
