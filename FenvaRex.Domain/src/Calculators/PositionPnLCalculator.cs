/*
 * The other part of the partial calculator computes PnL on an open position. It takes the price
 * move since opening, signs it by the direction that the extension method maps the position to,
 * and multiplies by quantity and the market's quantity conversion factor. The result goes to the
 * PnL currency converter with the market and the position's own direction. Calculate also records
 * the position for IsCalculationRequired, and it is virtual, so subclasses may replace it.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;

namespace FenvaRex.Domain.Calculators
{
    public partial class PositionPnLCalculator : PositionPnLCalculatorBase, IPositionPnLCalculator, IPnLCalculator
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly Utilities.Interfaces.IPnLCurrencyConverter _pnlCurrencyConverter;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PositionPnLCalculator(IInterestingItemsRepository interestingItemsRepository, Utilities.Interfaces.IPnLCurrencyConverter pnlCurrencyConverter)
        {
            _interestingItemsRepository = interestingItemsRepository;
            _pnlCurrencyConverter = pnlCurrencyConverter;
        }
    

        /// <summary>
        /// Price move since opening, signed by the position's direction (a bear knockout's by the opposite one: buying it sells the
        /// underlying), times quantity; converted to the reporting currency.
        /// </summary>
        public virtual Money Calculate(IPosition position, decimal currentPrice)
        {
            Position = position;
            var sign = position.Direction.ToTransactionOptionValidationDirection(position.Market) == Direction.Buy ? 1 : -1;
            // A buy of 3 opened at 50 and now at 52, with a conversion factor of 10, gives 2 * 1 *
            // 3 * 10 = 60 before conversion.
            var pnl = (currentPrice - position.OpenPrice.Value) * sign * position.Quantity.Value * position.Market.QuantityConversionFactor;
            // The converter receives the unmapped direction, not the one used for the sign.
            return _pnlCurrencyConverter.Convert(pnl, new PnLCalculationInput(position.Market, position.Direction));
        }
    }
}
