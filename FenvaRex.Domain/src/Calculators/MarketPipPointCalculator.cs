/*
 * Computes the money value of one pip or point for a quantity on a market. It picks the spread or
 * the CFD value calculator by market kind, then scales the result up for Japan knockout FX
 * markets.
 */
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Calculators;

public class MarketPipPointCalculator : IMarketPipPointCalculator
{
    private readonly ICfdMarketPipPointValueCalculator _cfdMarketPipPointValueCalculator;
    private readonly ISpreadMarketPipPointValueCalculator _spreadMarketPipPointValueCalculator;

    public MarketPipPointCalculator(ICfdMarketPipPointValueCalculator cfdMarketPipPointValueCalculator,
        ISpreadMarketPipPointValueCalculator spreadMarketPipPointValueCalculator)
    {
        _cfdMarketPipPointValueCalculator = cfdMarketPipPointValueCalculator;
        _spreadMarketPipPointValueCalculator = spreadMarketPipPointValueCalculator;
    }

    public Money CalculatePipPoint(decimal quantity, IMarket market, decimal quantityConversionFactor,
        Direction direction)
    {
        // Markets that are neither spread nor CFD skip both branches and keep this empty value.
        var result = Money.Empty;

        // Spread is checked first, so a market matching both kinds takes the spread path, and
        // direction is not used there.
        if (market.IsSpreadMarket())
        {
            result = _spreadMarketPipPointValueCalculator.Calculate(quantity, quantityConversionFactor);
        }
        else if (market.IsCfdMarket())
        {
            // Only the CFD path uses the market's trailing stop factor, currency and the trade
            // direction.
            result = _cfdMarketPipPointValueCalculator.Calculate(quantity, market.TrailingStopConversionFactor,
                quantityConversionFactor, market.MarketCurrencyId, direction);
        }

        // This runs after either branch, even on the empty result; for example, a pip value of 0.5
        // becomes 50 in the same currency.
        if (market.IsJapanKnockoutFXMarket())
        {
            result = new Money(100 * result.Value, result.Currency);
        }

        return result;
    }
}
