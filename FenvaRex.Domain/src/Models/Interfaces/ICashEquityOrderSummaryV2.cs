/*
 * Extends IOrderSummaryV2 for cash equity orders with five read-only Money amounts, from FX
 * conversion through to total value.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICashEquityOrderSummaryV2 : IOrderSummaryV2
    {
        Money FxConversion { get; }

        Money ValueOfShares { get; }

        Money Commission { get; }

        Money Tax { get; }

        Money TotalValue { get; }
    }
}
