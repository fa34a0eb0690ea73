/*
 * Base class for maps that turn domain order requests into API request DTOs. Derived classes
 * implement Register and receive the mapper and the user repository. They can also use a helper
 * that wraps a single order item in a V2 order call.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Domain.Adapter.Maps.Base
{
    public abstract class TransactionRequestMapBase : IMap
    {
        /// <summary>
        /// Each derived map adds its own configuration to Mapper here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public abstract void Register();

        protected readonly IUserRepository UserRepository;
        protected readonly IMapper Mapper;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionRequestMapBase(IMapper mapper, IUserRepository userRepository)
        {
            Mapper = mapper;
            UserRepository = userRepository;
        }

        /// <summary>
        /// A V2 order call of one order item for the user's current trading account, its request type
        /// the request's, tagged with the request's transaction id.
        /// </summary>
        protected OrderV2RequestDTO CreateOrderV2Request(IOrderRequestV2Base request, OrderV2RequestItemDTO item)
        {
            // The user and account are read on every call, so the request carries whichever
            // trading account is current at mapping time.
            var account = UserRepository.GetUser().CurrentTradingAccount;
            // RequestId and TransactionId get the same value, and OrderRequests always holds
            // exactly one item; the request type is converted by its numeric value.
            return new OrderV2RequestDTO
            {
                ClientAccountId = account.ClientAccountId,
                TradingAccountId = account.TradingAccountId,
                MarketId = request.Market.Id,
                RequestId = request.TransactionId,
                TransactionId = request.TransactionId,
                RequestTypeId = (ExecutionVenueRequestType)request.RequestType,
                OrderRequests = new List<OrderV2RequestItemDTO> { item }
            };
        }
    }
}
