/*
 * Gives code without a localization provider of its own the localized titles of the order, price
 * notification, price alert, stop loss, close menu and watchlist screens; every property hands its
 * own name to Get, which asks the provider held by LocalizationProviderLocator.
 */
using FenvaRex.Mobile.Core.Localization;

namespace FenvaRex.Mobile.Core.Services.Localization.Dynamic
{
    /// <summary>
    /// Localized titles read by name, for code that has no localization provider of its own; each
    /// property's name is its localization key, looked up when it is read.
    /// </summary>
    public static class StaticLocalizedStrings
    {
        /// <summary>
        /// The key is the property's name through nameof, so renaming a property also renames the
        /// resource key it looks up, and the resources must be renamed to match.
        /// </summary>
        public static string OrderConfirmOrder => Get(nameof(OrderConfirmOrder));

        public static string OrderDmaConfirmOrder => Get(nameof(OrderDmaConfirmOrder));

        public static string OrderPlaceNewDmaOrder => Get(nameof(OrderPlaceNewDmaOrder));

        public static string OrderPlaceNewOrder => Get(nameof(OrderPlaceNewOrder));

        public static string OrderPriceNotificationConfirmNotification => Get(nameof(OrderPriceNotificationConfirmNotification));

        public static string OrderPriceNotificationPlaceNew => Get(nameof(OrderPriceNotificationPlaceNew));

        public static string PriceAlertAlertCriteriaToStringConverterIsAbove => Get(nameof(PriceAlertAlertCriteriaToStringConverterIsAbove));

        public static string PriceAlertAlertCriteriaToStringConverterIsBelow => Get(nameof(PriceAlertAlertCriteriaToStringConverterIsBelow));

        public static string StopLossTypeSingleSelectorLabelGStop => Get(nameof(StopLossTypeSingleSelectorLabelGStop));

        public static string StopLossTypeSingleSelectorLabelStop => Get(nameof(StopLossTypeSingleSelectorLabelStop));

        public static string TradeCloseMenuTitleClose => Get(nameof(TradeCloseMenuTitleClose));

        public static string TradeCloseMenuTitleCloseAllOpenPositions => Get(nameof(TradeCloseMenuTitleCloseAllOpenPositions));

        public static string TradeCloseMenuTitleClosePositions => Get(nameof(TradeCloseMenuTitleClosePositions));

        public static string WatchlistDeselectAllButtonTitle => Get(nameof(WatchlistDeselectAllButtonTitle));

        public static string WatchlistRemoveButtonTitle => Get(nameof(WatchlistRemoveButtonTitle));

        /// <summary>
        /// Nothing is cached: every read goes back to the locator's current provider, so two reads
        /// of one property can differ if the provider's content changes in between.
        /// </summary>
        private static string Get(string key) => LocalizationProviderLocator.LocalizationProvider[key];
    }
}
