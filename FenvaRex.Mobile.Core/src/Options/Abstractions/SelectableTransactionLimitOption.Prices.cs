using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    /// <summary>
    /// The prices a ticket carries over from one limit option to the one selected after it, and the
    /// knockout level the option follows.
    /// </summary>
    public abstract partial class SelectableTransactionLimitOption : ILimitOrderOption
    {
        public decimal? LowerProfitLimitPrice { get; set; }

        public decimal? LowerLossLimitPrice { get; set; }

        public decimal? StopLossPrice { get; set; }

        public void SetKnockoutLevel(decimal? knockoutLevel) => KnockoutLevel = knockoutLevel;
    }
}
