using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Enums.TradeV2;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// Which V2 order changes the app-wide handlers take.
    /// </summary>
    public static class OrderV2ChangeHandlingValidatorExtensions
    {
        /// <summary>
        /// Changes that come while the user amends a cash-equity order are the update session manager's.
        /// </summary>
        public static bool IsHandled(this IOrderV2ChangeHandlingValidator validator, OrderV2SessionType? activeSessionType) =>
            activeSessionType == OrderV2SessionType.UpdateCashEquity;

        /// <summary>
        /// Only a change that names its order can be matched to the session amending it.
        /// </summary>
        public static bool CanBurn(this IOrderV2ChangeHandlingValidator validator, long orderId) => orderId > 0;
    }
}
