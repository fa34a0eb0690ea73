/*
 * A request-for-quote order request that adds direction, order type and quantity to the shared
 * fields held by RfqOrderRequestV2Base. All values are fixed at construction and read through
 * get-only properties.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class RfqOrderRequestV2 : RfqOrderRequestV2Base,
                                     IRfqOrderRequestV2
    {
        private readonly Direction _direction;
        private readonly OrderV2Type _orderType;
        private readonly decimal _quantity;

        public Direction Direction
        {
            get { return _direction; }
        }

        public OrderV2Type OrderType
        {
            get { return _orderType; }
        }

        public decimal Quantity
        {
            get { return _quantity; }
        }
    

        /// <summary>
        /// The first four arguments go to the base constructor; the last three are kept here.
        /// </summary>
        public RfqOrderRequestV2(Guid transactionId, Domain.Enums.RequestType requestType, Models.Interfaces.IMarket market, Domain.Enums.ExecutionPolicyType executionPolicyType,
            Direction direction, OrderV2Type orderType, decimal quantity)
            : base(transactionId, requestType, market, executionPolicyType)
        {
            _direction = direction;
            _orderType = orderType;
            _quantity = quantity;
        }
    }
}
