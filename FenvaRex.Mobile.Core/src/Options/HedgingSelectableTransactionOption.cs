using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// Whether an order hedges (opens beside) the positions held in the other direction.
    /// </summary>
    public class HedgingSelectableTransactionOption : SelectableTransactionOption, IHedgingSelectableTransactionOption
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HedgingSelectableTransactionOption() : base("Hedging")
        {
        }

        public decimal? Quantity { get; set; }
    }
}
