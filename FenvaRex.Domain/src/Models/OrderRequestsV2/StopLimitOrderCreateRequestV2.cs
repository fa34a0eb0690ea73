/*
 * Creates a stop limit order: the shared trigger price, quantity, expiry and transaction fields go
 * to StopLimitOrderCreateUpdateRequestV2Base, and this class adds the order type and direction.
 * All values are fixed at construction.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.OrderRequestsV2.Base;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Models.OrderRequestsV2
{
    public class StopLimitOrderCreateRequestV2 : StopLimitOrderCreateUpdateRequestV2Base,
                                                 IStopLimitOrderCreateRequestV2
    {
        private readonly OrderV2Type _orderType;
        private readonly Direction _direction;

        public OrderV2Type OrderType
        {
            get { return _orderType; }
        }

        public Direction Direction
        {
            get { return _direction; }
        }
    

        /// <summary>
        /// The order type and direction come after the transaction id in the parameter list and are
        /// the only values kept here.
        /// </summary>
        public StopLimitOrderCreateRequestV2(Domain.Enums.RequestType requestType, Models.Interfaces.IMarket market, decimal triggerPrice, decimal quantity,
            Domain.Enums.OrderExpiryType orderExpiryType, DateTime? expiryDateTimeUtc, Guid transactionId, OrderV2Type orderType, Direction direction)
            : base(requestType, market, triggerPrice, quantity, orderExpiryType, expiryDateTimeUtc, transactionId)
        {
            _orderType = orderType;
            _direction = direction;
        }
    }
}
