/*
 * Abstract base giving PnL calculators a protected Position slot; the derived Calculate methods
 * set it and IsCalculationRequired reads it, so Calculate must run first.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators.Abstractions
{
    public abstract class PositionPnLCalculatorBase : MarketCalculatorBase
    {
        protected PositionPnLCalculatorBase()
        {
        }
    

        /// <summary>
        /// The position last calculated.
        /// </summary>
        protected IPosition Position { get; set; }
    }
}
