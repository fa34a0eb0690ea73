/*
 * Narrows the PnL calculator to a crypto position variant with no members.
 */
namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ICryptoPositionPnLCalculator : IPnLCalculator
    {

    }
}
