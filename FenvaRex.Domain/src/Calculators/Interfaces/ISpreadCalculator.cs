/*
 * Contract for turning an offer and a bid into a spread value with its display text; each
 * implementation sets its own market specifics.
 */
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ISpreadCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ISpread Calculate(decimal offer, decimal bid);
    }
}
