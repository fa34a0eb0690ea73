/*
 * Narrows the general PnL calculator to positions; PositionPnLCalculator implements it.
 */
namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface IPositionPnLCalculator : IPnLCalculator
    {

    }
}
