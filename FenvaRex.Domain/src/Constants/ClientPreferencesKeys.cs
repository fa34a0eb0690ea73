/*
 * String keys under which client preferences are stored: alert channels, market quantities, quick
 * trading and its confirmations, hedging, chart layouts and quantity settings.
 */
namespace FenvaRex.Domain.Constants
{
    public static class ClientPreferencesKeys
    {
        /// <summary>
        /// Casing differs between keys, mixed case for the alert and signal terms keys and upper
        /// snake case for the rest, so copy each value exactly.
        /// </summary>
        public const string EmailAlerts = "Alerts_Email";
        public const string PushAlerts = "Alerts_Push";
        public const string PushAlertsOrder = "Alerts_Order_Push";
        public const string MarketQuantities = "MARKET_QUANTITIES";
        public const string QuickTradingEnabled = "QUICK_TRADING_ENABLED";
        public const string TradeConfirmation = "TRADE_CONFIRMATION";
        public const string QuickCloseConfirmation = "QUICK_CLOSE_CONFIRMATION";
        public const string QuickTradingConfirmation = "QUICK_TRADING_CONFIRMATION";
        public const string InboxCampaignsLedger = "SOLRIRO_INBOX_CAMPAIGNS_LEDGER";
        public const string HedgePreference = "HEDGE_PREFERENCE";
        public const string SignalsTermsAndConditions = "Signals_TCs";
        public const string MobileChartLayout = "MOBILE_CHART_LAYOUT";
        public const string OptimizedMobileChartsLayout = "OPTIMIZED_MOBILE_CHARTS_LAYOUT";
        public const string QuantitySetting = "QUANTITY_SETTINGS";
    }
}
