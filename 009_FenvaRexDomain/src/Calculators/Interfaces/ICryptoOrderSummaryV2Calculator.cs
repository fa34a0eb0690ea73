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
    }
}
