/*
 * Declares read-only, already formatted strings for a trade simulation: the available amount, the
 * margin-required title and value, and the pip or point value, plus a forex-market flag. Because
 * it extends ITextSourceHolder, implementers also have to carry that holder's text source.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface ITradeSimulationFormattedValues : ITextSourceHolder
    {
        string AvailableFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        string MarginRequiredTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        string MarginRequiredFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string PipPointFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        bool IsForexMarket
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
