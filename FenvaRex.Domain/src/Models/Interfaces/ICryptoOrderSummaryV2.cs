/*
 * Extends IOrderSummaryV2 for crypto orders with Money amounts, an estimated quantity and a
 * quantity type.
 */
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface ICryptoOrderSummaryV2 : IOrderSummaryV2
    {
        Money EstimatedValue { get; }

        Money Fees { get; }

        Money TotalValue { get; }

        decimal EstimatedQuantity { get; }

        /// <summary>
        /// QuantityType is the only member here with a setter; every other member is read-only.
        /// </summary>
        MarketOrderQuantityType QuantityType { get; set; }
    }
}
