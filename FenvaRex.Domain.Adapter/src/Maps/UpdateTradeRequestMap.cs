/*
 * Maps an update-trade request by reusing TradeRequestMap's Fill. The new
 * UpdateTradeOrderRequestDTO starts with the order ID and close-by order ID. Fill then sets the
 * fields a new trade also has: market, direction, quote-adjusted prices, trading account and
 * if-done entry.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Calculators.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Request;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Takes the same five dependencies as TradeRequestMap and passes all of them to it unchanged.
    /// </summary>
    public class UpdateTradeRequestMap : TradeRequestMap
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateTradeRequestMap(IMapper mapper, IUserRepository userRepository,
            IDMAOrdersIDService dmaOrdersIdService, IPriceWithQuoteCalculator priceWithQuoteCalculator, ITradingAccountsService tradingAccountsService)
            : base(mapper, userRepository, dmaOrdersIdService, priceWithQuoteCalculator, tradingAccountsService)
        {
        }

        /// <summary>
        /// Overrides the TradeRequestMap registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Register()
        {
            // Register is overridden without calling the base, so this map registers only the
            // update mapping, not the new-trade or stop/limit ones.
            Mapper.Config.NewConfig<IUpdateTradeRequest, UpdateTradeOrderRequestDTO>()
                .MapWith(src => Fill(src, new UpdateTradeOrderRequestDTO { OrderId = src.OrderId, CloseByOrderId = src.CloseByOrderId }));
        }
    }
}
