using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Domain.Models.Interfaces.OrderRequestsV2;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;
using PlaceOrderStatus = SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums.PlaceOrderStatus;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// What the V2 trade data service reads off a trade request and its response.
    /// </summary>
    public static class TradeV2RequestExtensions
    {
        private static readonly ConditionalWeakTable<ITradeRequestV2, object> ExpectedPrices = new ConditionalWeakTable<ITradeRequestV2, object>();

        /// <summary>
        /// Keeps the price the trade is expected to fill at: the market's buy price for a buy, its sell price for a sell.
        /// </summary>
        public static void SetExpectedPrice(this ITradeRequestV2 request)
        {
            var price = request.Market?.MarketPrice;
            if (price == null)
            {
                return;
            }

            ExpectedPrices.AddOrUpdate(request, request.Direction == Direction.Sell ? price.SellPrice : price.BuyPrice);
        }

        public static decimal? GetExpectedPrice(this ITradeRequestV2 request) =>
            ExpectedPrices.TryGetValue(request, out var price) ? (decimal?)price : null;

        public static string Get(this ILocalizationProvider localizationProvider, string key) => localizationProvider[key];

        /// <summary>
        /// A reply that failed, or an order the server rejected, throws with the server's reason (the generic failure text when it gives none).
        /// </summary>
        public static void CheckForErrors(this IPlaceOrderV2Response response, ILocalizationProvider localizationProvider)
        {
            var failed = localizationProvider["orderFragment_placingOrder_failed"];
            if (response.PlaceOrderResponse?.PlaceOrderStatus == PlaceOrderStatus.Failure)
            {
                throw new OrderWasNotFilled(string.IsNullOrEmpty(response.PlaceOrderResponse.Reason) ? failed : response.PlaceOrderResponse.Reason);
            }

            if (response.OrderStatus == OrderStatus.Rejected)
            {
                throw new OrderWasNotFilled(string.IsNullOrEmpty(response.OrderRejectReason) ? failed : response.OrderRejectReason);
            }
        }
    }
}
