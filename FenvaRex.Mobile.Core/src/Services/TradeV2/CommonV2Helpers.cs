using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    public static class CommonV2Helpers
    {
        /// <summary>
        /// An order whose streamed status is rejected or cancelled did not go through.
        /// </summary>
        public static bool IsStatusFailed(OrderStatus orderStatus) =>
            orderStatus == OrderStatus.Rejected || orderStatus == OrderStatus.Cancelled;
    }
}
