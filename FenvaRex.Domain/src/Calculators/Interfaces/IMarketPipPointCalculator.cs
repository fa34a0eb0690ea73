/*
 * Contract that turns a quantity, market, conversion factor and direction into a Money pip value.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators.Interfaces;

public interface IMarketPipPointCalculator
{
    Money CalculatePipPoint(decimal quantity, IMarket market, decimal quantityConversionFactor, Direction direction);
}
