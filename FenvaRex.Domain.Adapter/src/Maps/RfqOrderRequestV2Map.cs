using FenvaRex.Domain.Adapter.Exceptions;
using FenvaRex.Domain.Adapter.Maps.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2.Base;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using ExecutionPolicyType = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.ExecutionPolicyType;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// A request for quote goes out as one order item under its execution policy, for the trading account of its
    /// market's kind in the selected client account (as the close it is asked for is), or the user's current trading
    /// account where there is none of that kind, tagged with the request's transaction id; a trade against a quote
    /// names the quote and the quoted price.
    /// </summary>
    public class RfqOrderRequestV2Map : TransactionRequestMapBase
    {
        readonly ITradingAccountsService _tradingAccountsService;

        public RfqOrderRequestV2Map(IMapper mapper, IUserRepository userRepository, ITradingAccountsService tradingAccountsService) : base(mapper, userRepository)
        {
            _tradingAccountsService = tradingAccountsService;
        }

        public override void Register()
        {
            Mapper.Config.NewConfig<IRfqOrderRequestV2Base, OrderV2RequestDTO>().MapWith(src => Create(src));
        }

        private OrderV2RequestDTO Create(IRfqOrderRequestV2Base request)
        {
            var item = new OrderV2RequestItemDTO { MarketId = request.Market.Id, ExecutionPolicyId = (ExecutionPolicyType)request.ExecutionPolicyType };
            if (request is IRfqOrderRequestV2 rfq)
            {
                item.OrderDirectionId = rfq.Direction == Direction.Sell ? OrderDirectionType.Sell : OrderDirectionType.Buy;
                item.OrderTypeId = rfq.OrderType;
                item.Quantity = rfq.Quantity;
            }
            var againstQuote = request as ITradeAgainstQuoteRequestV2;
            item.Level = againstQuote?.TriggerPrice;

            var dto = CreateOrderV2Request(request, item);
            dto.QuoteId = againstQuote?.QuoteId;
            try
            {
                dto.TradingAccountId = _tradingAccountsService.GetTradingAccountIdFor(request.Market.MarketSettingsType);
            }
            catch (CriticalException)
            {
                // A cash-equity or crypto account trades on itself the markets of kinds it has no trading account for.
            }
            return dto;
        }
    }
}
