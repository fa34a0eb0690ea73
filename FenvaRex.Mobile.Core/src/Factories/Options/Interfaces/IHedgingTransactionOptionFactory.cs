/*
 * Declares the hedging option factory, whose Create builds an option that is selected or not, as
 * given.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IHedgingTransactionOptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IHedgingSelectableTransactionOption Create(bool isSelected);
    }
}
