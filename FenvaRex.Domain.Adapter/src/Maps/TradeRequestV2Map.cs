using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using ExecutionPolicyType = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.ExecutionPolicyType;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// A V2 trade goes out as one market order item for the user's current trading account, tagged
    /// with the request's transaction id; the reply becomes the place-order response. The V2 order
    /// direction (1 buy, 2 sell) of the streamed order and position changes is the domain's by name.
    /// </summary>
    public class TradeRequestV2Map : TransactionRequestMapBase
    {
        public TradeRequestV2Map(IMapper mapper, IUserRepository userRepository) : base(mapper, userRepository)
        {
        }

        public override void Register()
        {
            Mapper.Config.NewConfig<ITradeRequestV2, OrderV2RequestDTO>().MapWith(src => Create(src));
            Mapper.Config.NewConfig<ApiPlaceOrderResponseDTO, PlaceOrderResponse>().MapWith(src => new PlaceOrderResponse(src.RequestId, src.Status, src.Reason));
            Mapper.Config.NewConfig<OrderDirectionType, Direction>().MapWith(src => src == OrderDirectionType.Sell ? Direction.Sell : Direction.Buy);
        }

        private OrderV2RequestDTO Create(ITradeRequestV2 request) =>
            CreateOrderV2Request(request, new OrderV2RequestItemDTO
            {
                MarketId = request.Market.Id,
                OrderDirectionId = request.Direction == Direction.Sell ? OrderDirectionType.Sell : OrderDirectionType.Buy,
                OrderTypeId = OrderV2Type.Market,
                ExecutionPolicyId = (ExecutionPolicyType)request.ExecutionPolicy,
                Quantity = request.Quantity,
                CurrencyId = request.NotionalValueCurrencyId,
            });
    }
}
