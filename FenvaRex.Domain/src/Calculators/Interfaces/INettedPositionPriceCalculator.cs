/*
 * Contract for the single price shown for several netted positions in one market, with an NFA-user
 * switch.
 */
using FenvaRex.Domain.Models.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface INettedPositionPriceCalculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IFormattedDecimal Calculate(IMarket market, decimal? quantity, IEnumerable<IPosition> positions, bool isNfaUser);
    }
}
