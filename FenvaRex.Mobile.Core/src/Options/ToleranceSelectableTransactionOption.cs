using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// Whether an order may be filled within the market's price tolerance.
    /// </summary>
    public class ToleranceSelectableTransactionOption : SelectableTransactionOption, IToleranceSelectableTransactionOption
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ToleranceSelectableTransactionOption() : base("Tolerance")
        {
        }
    }
}
