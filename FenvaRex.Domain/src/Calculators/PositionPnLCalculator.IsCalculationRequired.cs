/*
 * One part of the partial PnL calculator: it reports whether the position stored by the last
 * Calculate call has a non-zero quantity. Position stays null until Calculate runs, so this must
 * come after it.
 */
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Calculators.Abstractions;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators
{
    /// <summary>
    /// Calculates the Profit / Loss on an open position.
    /// </summary>
    public partial class PositionPnLCalculator : PositionPnLCalculatorBase, IPositionPnLCalculator, IPnLCalculator
    {
        public bool IsCalculationRequired
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => decimal.Compare(Position.Quantity.Value, decimal.Zero) != 0;
        }
    }
}
