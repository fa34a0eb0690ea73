/*
 * Turns an active stop/limit order from the trades and orders endpoint, paired with its market,
 * into a working order model. Register installs a MapWith rule that unwraps the pair and calls
 * Create. Create converts direction and applicability, formats quantity, trigger price and
 * trailing distance, and hands everything to the order factory. The if-done stop and limit that
 * PositionMap.IfDone picks out are built by the same Create, so a parent order carries them as
 * nested working orders of the same market.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Adapter.Outputs;
using FenvaRex.Domain.Adapter.Service.Interfaces;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using SOLRIRO.FenvaRex.Services.Dralelia.DTO;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class ActiveOrdersMap : IMap
    {
        /// <summary>
        /// Held for building active order models during mapping.
        /// </summary>
        private readonly IActiveOrdersFactory _activeOrdersFactory;
        private readonly IMapper _mapper;
        private readonly IOrderFactory _orderFactory;
        private readonly IFormattedDecimalFactory _formattedDecimalFactory;
        private readonly ITransactionService _transactionService;
        [SourceTrace]
        public ActiveOrdersMap(IActiveOrdersFactory activeOrdersFactory, IMapper mapper, IOrderFactory orderFactory,
            IFormattedDecimalFactory formattedDecimalFactory, ITransactionService transactionService)
        {
            _activeOrdersFactory = activeOrdersFactory;
            _mapper = mapper;
            _orderFactory = orderFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
            _transactionService = transactionService;
        }
        /// <summary>
        /// An active stop/limit order of the trades and orders endpoint, with its market, becomes a working order (with its if-done
        /// stop and limit).
        /// </summary>
        [SourceTrace]
        public void Register()
        {
            // MapWith replaces member matching for this pair, so only the stop/limit order and the
            // market inside the pair are read.
            _mapper.Config.NewConfig<OrderWithMarket<ApiActiveOrderDTO>, IOrder>()
                .MapWith(src => Create(src.Order.StopLimitOrder, src.Market));
        }

        private IOrder Create(ApiStopLimitOrderDTO order, IMarket market)
        {
            // Any direction other than Sell becomes Buy.
            var direction = order.Direction == SOLRIRO.FenvaRex.Endpoints.AccountInformation.Enums.Direction.Sell ? FenvaRex.Domain.Enums.Direction.Sell : FenvaRex.Domain.Enums.Direction.Buy;
            // Applicability arrives as a text code. Any other text, null included, falls to the
            // discard and gives Unknown.
            var applicability = order.Applicability switch
            {
                "GTD" => FenvaRex.Domain.Enums.OrderApplicability.GoodTillDate,
                "GTC" => FenvaRex.Domain.Enums.OrderApplicability.GoodTillCancelled,
                "GFD" => FenvaRex.Domain.Enums.OrderApplicability.GoodForDay,
                _ => FenvaRex.Domain.Enums.OrderApplicability.Unknown
            };
            // Status, order type and position method are converted by casting, so they rely on the
            // server and domain enums sharing numeric values. The quantity is always formatted,
            // but a null trailing distance stays null. The if-done stop is built before the limit
            // because arguments are evaluated left to right.
            return _orderFactory.Create(market, (FenvaRex.Domain.Enums.OrderStatus)order.OrderStatus, (OrderV2Type)order.OrderType, order.OrderId,
                _formattedDecimalFactory.Create(order.Quantity, null, true), _transactionService.GetFormattedPrice(order.TriggerPrice, market), null,
                _transactionService.GetDirection(direction, market), order.Associated, order.Guaranteed, order.LastChangedDateTimeUTC,
                order.TrailingDistance == null ? null : _formattedDecimalFactory.Create(order.TrailingDistance, null, true), applicability, order.ExpiryDateTimeUTC,
                (FenvaRex.Domain.Enums.PositionMethod)order.PositionMethodId, IfDone(order, true, market), IfDone(order, false, market), order.Reference, order.OrderReference);
        }

        /// <summary>The order's if-done stop (or limit) as a working order of its market, if it has one.</summary>
        private IOrder IfDone(ApiStopLimitOrderDTO order, bool stop, IMarket market) =>
            PositionMap.IfDone(order, stop) is { } ifDone ? Create(ifDone, market) : null;
    }
}
