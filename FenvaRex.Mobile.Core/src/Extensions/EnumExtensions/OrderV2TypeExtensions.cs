using FenvaRex.Domain.Enums;
using SOLRIRO.FenvaRex.Endpoints.TradesAndOrders.Enums;

namespace FenvaRex.Mobile.Core.Extensions.EnumExtensions
{
    public static class OrderV2TypeExtensions
    {
        /// <summary>
        /// The order's direction and type as one label (e.g. "Buy Limit"), each from its app resource.
        /// </summary>
        public static string GetOrderTypeLabel(this OrderV2Type orderType, Direction direction) =>
            $"{direction.GetTranslation()} {orderType.GetTranslation()}";
    }
}
