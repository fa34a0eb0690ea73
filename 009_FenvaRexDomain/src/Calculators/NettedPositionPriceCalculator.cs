using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// The quantity may be null, and each call passes in the positions to net, so no state is kept
    /// between calls.
    /// </summary>
    public class NettedPositionPriceCalculator : INettedPositionPriceCalculator
    {
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NettedPositionPriceCalculator(IFormattedDecimalFactory formattedDecimalFactory)
        {
            _formattedDecimalFactory = formattedDecimalFactory;
        }
    }
}
