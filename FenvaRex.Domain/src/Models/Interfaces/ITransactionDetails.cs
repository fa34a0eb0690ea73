/*
 * Holds display-ready transaction details: order and stop-limit type labels, direction, and
 * formatted quantity and price.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    using FenvaRex.Domain.Enums;

    public interface ITransactionDetails
    {       
        string OrderTypeLabel { get; }
        Direction OrderDirection { get; }
        IFormattedDecimal Quantity { get; }
        IFormattedDecimal Price { get; }
        string OrderStopLimitTypeLabel { get; }
    }
}
