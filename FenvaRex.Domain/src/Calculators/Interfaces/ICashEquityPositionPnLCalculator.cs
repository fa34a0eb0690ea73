/*
 * Narrows the position PnL calculator to a cash equity variant with no members.
 */
namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ICashEquityPositionPnLCalculator : IPositionPnLCalculator
    {

    }
}
