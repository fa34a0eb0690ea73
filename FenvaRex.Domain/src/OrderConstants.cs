using System.Linq;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain
{
    public static class OrderConstants
    {
        /// <summary>
        /// An order is rejected when its status reason is one of the rejection reasons.
        /// </summary>
        public static bool IsRejected(IOrderDetails order) =>
            OrderStatusReasonCodes.OrderStatusDictionary.Values.Any(reasons => reasons.Contains(order.StatusReason));
    }
}
