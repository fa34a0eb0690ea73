using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// Represents an order detail for a DMA order.
    /// </summary>
    class DMAOrderDetails : OrderDetails, IDMAOrderDetails
    {
        // Is the order successfully cancelled?
        public override bool IsSuccessfullyCancelled { get { return base.IsSuccessfullyCancelled; } }

        /// <summary>
        /// Never assigned anywhere shown, so ClientOrderId stays null unless set by reflection or a
        /// deserializer.
        /// </summary>
        private readonly string _clientOrderId;
        /// <summary>
        /// The Client Order ID of this order.
        /// </summary>
        public string ClientOrderId { get { return _clientOrderId; } }
    

        public DMAOrderDetails(string clientOrderId, int orderId, int statusReason, int status, OrderType orderType, decimal price,
            decimal quantity, decimal triggerPrice, string statusTranslated, string statusReasonTranslated)
            : base(orderId, statusReason, status, orderType, price, quantity, triggerPrice, 0, 0, null, false, statusTranslated,
                statusReasonTranslated, null, null)
        {
            _clientOrderId = clientOrderId;
        }
    }
}
