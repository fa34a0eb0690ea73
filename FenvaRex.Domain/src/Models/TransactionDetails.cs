/*
 * Immutable summary of one transaction for display, holding label texts, a direction, and the
 * quantity and price as already formatted decimals. The constructor stores each argument unchanged
 * and does no formatting or validation of its own, so any null passed in is returned as is.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    public class TransactionDetails : ITransactionDetails
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransactionDetails(string orderTypeLabel, Direction orderDirection, IFormattedDecimal quantity,
            IFormattedDecimal price, string orderStopLimitTypeLabel)
        {
            this.OrderTypeLabel = orderTypeLabel;
            this.OrderDirection = orderDirection;
            this.Quantity = quantity;
            this.Price = price;
            this.OrderStopLimitTypeLabel = orderStopLimitTypeLabel;
        }

        public string OrderTypeLabel { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public Direction OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string OrderStopLimitTypeLabel { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
