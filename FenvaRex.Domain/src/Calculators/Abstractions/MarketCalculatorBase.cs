/*
 * An empty abstract base class for calculators, holding no state or behaviour.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators.Abstractions
{
    public abstract class MarketCalculatorBase
    {
        protected MarketCalculatorBase()
        {
        }
    }
}
