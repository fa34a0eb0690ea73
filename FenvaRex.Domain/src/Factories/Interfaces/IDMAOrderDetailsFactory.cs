/*
 * Builds DMA order details from a client order id and a numeric order id, status and status reason
 * as plain integers, the order type, price, quantity and trigger price, plus translated text for
 * both the status and its reason.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IDMAOrderDetailsFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDMAOrderDetails Create(string clientOrderId,
                                int orderId,
                                int statusReason,
                                int status,
                                OrderType orderType,
                                decimal price,
                                decimal quantity,
                                decimal triggerPrice,
                                string statusTranslated,
                                string statusReasonTranslated);
    }
}
