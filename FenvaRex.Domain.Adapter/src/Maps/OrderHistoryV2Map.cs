/*
 * Registers a Mapster rule that builds a stop/limit order history entry from a V2 order history
 * DTO through the stop/limit order factory. The market comes from the mapping context's parameters
 * under the key "IMarket", so every mapping of this pair must supply it.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using Mapster;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.DTO.Response;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;
using OrderApplicability = FenvaRex.Domain.Enums.OrderApplicability;
using OrderStatus = FenvaRex.Domain.Enums.OrderStatus;
using OrderExpiryType = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.OrderExpiryType;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// A V2 order history entry becomes a stop/limit order history row of the market handed in as the
    /// map's IMarket parameter; its expiry type numbers are the applicability's.
    /// </summary>
    public class OrderHistoryV2Map : IMap
    {
        readonly IStopLimitOrderFactory _stopLimitOrderFactory;
        readonly IFormattedDecimalFactory _formattedDecimalFactory;

        public OrderHistoryV2Map(IStopLimitOrderFactory stopLimitOrderFactory, IFormattedDecimalFactory formattedDecimalFactory)
        {
            _stopLimitOrderFactory = stopLimitOrderFactory;
            _formattedDecimalFactory = formattedDecimalFactory;
        }

        /// <summary>
        /// NewConfig starts a fresh configuration for this source and destination pair, so calling
        /// Register again replaces the rule rather than adding to it.
        /// </summary>
        public void Register()
        {
            // Sell maps to Sell and every other direction maps to Buy. A missing expiry type
            // becomes Unknown before the numeric cast to the applicability, and the status is cast
            // by number as well.
            TypeAdapterConfig<ApiOrderHistoryV2DTO, IStopLimitOrderHistory>.NewConfig()
                .MapWith(src => _stopLimitOrderFactory.Create((IMarket)MapContext.Current.Parameters[nameof(IMarket)], src.MarketName, src.OrderId.ToString(),
                    src.OrderTypeId, src.CreatedDateTimeUtc, src.DirectionId == OrderDirectionType.Sell ? Direction.Sell : Direction.Buy, src.OriginalQuantity,
                    src.TriggerPrice, (OrderStatus)src.StatusId, (OrderApplicability)(src.ExpiryTypeId ?? OrderExpiryType.Unknown), null, default,
                    _formattedDecimalFactory, src.FilledQuantity, (decimal)src.FillLevel));
        }
    }
}
