/*
 * Holds one static OrderStatusReasonCodes instance, created when the class is initialized.
 */
using FenvaRex.Domain.Constants;

namespace FenvaRex.Domain.Extensions.OrderStatusReasonExtensions
{
    public static class OrderStatusReasonExtensions
    {
        private static readonly OrderStatusReasonCodes OrderStatusReasonCodes = new OrderStatusReasonCodes();
    }
}
