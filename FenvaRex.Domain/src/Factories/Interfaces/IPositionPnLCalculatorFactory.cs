/*
 * Builds an IPnLCalculator for the IMarket it is given.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IPositionPnLCalculatorFactory
    {
        /// <summary>
        /// Takes the whole IMarket, unlike ISpreadCalculatorFactory, which takes single settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPnLCalculator Create(IMarket market);
    }
}
