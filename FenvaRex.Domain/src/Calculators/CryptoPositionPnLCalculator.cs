/*
 * Computes profit or loss on an open crypto position as the price move since opening, signed by
 * direction and scaled by quantity, left in the market's currency. Calculate stores the position
 * in the base class, and IsCalculationRequired then reads it, so Calculate must be called first.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Utilities.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Calculates the Profit / Loss on an open crypto position.
    /// </summary>
    public class CryptoPositionPnLCalculator : PositionPnLCalculatorBase, ICryptoPositionPnLCalculator, IPnLCalculator
    {
        private readonly IMoneyFactory _moneyFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoPositionPnLCalculator(IMoneyFactory moneyFactory)
        {
            _moneyFactory = moneyFactory;
        }

        /// <summary>
        /// True when the position stored by the last Calculate call has a non-zero quantity; before
        /// any call Position is null.
        /// </summary>
        public bool IsCalculationRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => decimal.Compare(Position.Quantity.Value, decimal.Zero) != 0;
        }
    

        /// <summary>
        /// Crypto PnL stays in the market's currency.
        /// </summary>
        public Money Calculate(IPosition position, decimal currentPrice)
        {
            Position = position;
            var sign = position.Direction == Direction.Buy ? 1 : -1;
            // A sell opened at 100 and now at 90 with quantity 2 gives (90 - 100) * -1 * 2 = 20
            // profit.
            var pnl = (currentPrice - position.OpenPrice.Value) * sign * position.Quantity.Value;
            return _moneyFactory.Create(pnl, position.Market.MarketCurrencyId);
        }
    }
}
