using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Models;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Has a single-instance IoC registration, so one shared instance serves every caller and it
    /// must hold no per-call state.
    /// </summary>
    [SingleInstanceIoCRegistration(false)]
    public class KnockoutLevelCalculator : IKnockoutLevelCalculator
    {
        /// <summary>
        /// Turns between prices and points when knockout levels are stepped from the underlying
        /// price.
        /// </summary>
        private readonly IPricePointsConverter _pricePointsConverter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KnockoutLevelCalculator(IPricePointsConverter pricePointsConverter)
        {
            _pricePointsConverter = pricePointsConverter;
        }
    }
}
