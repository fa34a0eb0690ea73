using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Calculators.Interfaces
{
    public interface ICryptoOrderSummaryV2Calculator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        ICryptoOrderSummaryV2 CalculateFromQuantity(decimal quantity, decimal price, decimal fees);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ICryptoOrderSummaryV2 CalculateFromNotionalValue(decimal estimatedValue, decimal price, decimal fees);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ICryptoOrderSummaryV2 GetEmptyOrderSummary(MarketOrderQuantityType quantityType = MarketOrderQuantityType.NumberOfShares);

        /// <summary>
        /// The summary of an order for a number of units at a price (in the market's currency), with fees as a
        /// percentage of its value, in the account's currency at the rate given; no units, the empty summary.
        /// </summary>
        ICryptoOrderSummaryV2 CalculateOrderSummaries(decimal? positions, decimal selectedCurrentPrice, decimal stopLimitOrderLevelPoints, decimal orderOfferedExchangeRates);
    }
}
