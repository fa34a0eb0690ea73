/*
 * Registers a Mapster rule that builds a V2 order request from a stop/limit request. The request's
 * runtime interfaces decide which item fields get filled, and the shared base then wraps the
 * single item into the request DTO.
 */
using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderExpiryType = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderExpiryType;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// A V2 stop/limit create, amend or cancel goes out as one order item for the user's current
    /// trading account, the request type saying which, tagged with the request's transaction id.
    /// </summary>
    public class StopLimitOrderRequestV2Map : TransactionRequestMapBase
    {
        public StopLimitOrderRequestV2Map(IMapper mapper, IUserRepository userRepository) : base(mapper, userRepository)
        {
        }

        public override void Register()
        {
            Mapper.Config.NewConfig<IStopLimitOrderRequestV2Base, OrderV2RequestDTO>().MapWith(src => Create(src));
        }

        private OrderV2RequestDTO Create(IStopLimitOrderRequestV2Base request)
        {
            // The market id is set for every request kind, including cancels.
            var item = new OrderV2RequestItemDTO { MarketId = request.Market.Id };
            // Create and update requests share the level, quantity and expiry fields; a cancel
            // skips this block and sends none of them.
            if (request is IStopLimitOrderCreateUpdateRequestV2Base createOrUpdate)
            {
                item.Level = createOrUpdate.TriggerPrice;
                item.Quantity = createOrUpdate.Quantity;
                // The cast goes by numeric value, so the domain and endpoint expiry enums must
                // keep matching values.
                item.ExpiryTypeId = (OrderExpiryType)createOrUpdate.OrderExpiryType;
                item.ExpiryDateTimeUtc = createOrUpdate.ExpiryDateTimeUtc;
            }
            // Only a create sets direction and order type; any direction other than Sell is sent
            // as Buy.
            if (request is IStopLimitOrderCreateRequestV2 create)
            {
                item.OrderDirectionId = create.Direction == Direction.Sell ? OrderDirectionType.Sell : OrderDirectionType.Buy;
                item.OrderTypeId = create.OrderType;
            }
            // The order id comes from an update or a cancel, so an update for order 42 sends 42,
            // while a create leaves it null.
            item.OrderId = (request as IStopLimitOrderUpdateRequestV2)?.OrderId ?? (request as IStopLimitOrderCancelRequestV2)?.OrderId;

            return CreateOrderV2Request(request, item);
        }
    }
}
