/*
 * String constants, each the key of one configurable item: web and in-app links, feature switches,
 * display texts and disclaimers, and settings such as refresh times, cache ages and buffers. The
 * class holds only the keys; a constant's name tells what the item is for, while its string value
 * is what has to match exactly. Casing and separators vary from key to key (mobileHostName,
 * Mobile_AddLiveAcc, TCW_APP_URL), so copy a value as written instead of deriving it.
 */
namespace FenvaRex.Domain.Constants
{
    public static class InterestingItems
    {

        /// <summary>
        /// A tag name, going by its constant name, unlike the link, flag and text keys that follow.
        /// </summary>
        public const string PopularMarketsTagName = "popular_markettag";

        /// <summary>
        /// Separate from KOMarginSimulationKey further down: both speak of knockout margin
        /// simulation but carry different string values, so they are two items, not one.
        /// </summary>
        public const string SimulateKnockoutMargin = "SimulateKnockoutMargin";

        public const string ShowOptionsKey = "marketSearch_showFilterOptions";

        public const string EconomicCalendarKey = "EconomicCalendar_Link";
        public const string NewsRegion= "NewsRegion";
        public const string MobileHostName = "mobileHostName";
        /// <summary>
        /// The extended and simple URL keys form a pair whose values both end in Xam, a suffix
        /// their constant names leave out.
        /// </summary>
        public const string MobileURLExtended = "mobileURLExtendedXam";
        public const string MobileURLSimple = "mobileURLSimpleXam";
        public const string MobileAccount2FA = "mobile_Account2FA";
        public const string MobileAddLiveAccount = "Mobile_AddLiveAcc";
        public const string CalcPnLNonIFX = "CalcPnL_NonIFX";
        public const string EnableFXRateConversion = "EnableFXRateConversion";
        public const string FXConversionRateRefreshTime = "FXConversionRateRefreshTime";
        public const string AllowHedge = "Allow_Hedge";
        public const string MobileFundAccountLink = "mobile_accountTab_fundAccount_fundLink";
        public const string WithdrawFundAccountLink = "mobile_accountTab_fundAccount_withdrawals";
        public const string MarketInformation = "MarketInfoLITE_url";
        public const string AllowTrailingStop = "Allow_Trailing_Stop";
        public const string MarketCommentaryLink = "Mobile_AnalysisLink";
        /// <summary>
        /// The three numbered keys differ only in the final digit of both name and value; the three
        /// keys after MobileChatURL use the same numbering in their values.
        /// </summary>
        public const string AutochartistOne = "Autochartist_1";
        public const string AutochartistTwo = "Autochartist_2";
        public const string AutochartistThree = "Autochartist_3";
        /// <summary>
        /// Here the constant name and the string value differ; ChasingReturns, IsMetaTraderUser and
        /// IsForexJapanRegion do the same, so search by value when tracing an item.
        /// </summary>
        public const string StatementsLink = "HTML_Account_Page";
        public const string MobileChatURL = "Mobile_Chat_URL";
        public const string TradingCentralTechnicalInsights = "Recognia_1";
        public const string TradingCentralMarketBuzz = "Recognia_2";
        public const string TradingCentralAnalystViews = "Recognia_3";
        public const string HelpAndSupport = "HelpAndSupportLink";
        public const string ContactUsPhone = "contactus_customerservicesphone";
        public const string ChasingReturns = "PerformanceAnalytics";
        public const string FeedbackProcessUrl = "feedback_process_url";
        /// <summary>
        /// First of the cost-of-trade keys sharing the CostOfTrade_ prefix; the taxes key is
        /// declared further down, after the widgets URL key.
        /// </summary>
        public const string CostOfTradeCommissions = "CostOfTrade_Commissions";
        public const string CostOfTradeSpreadCost = "CostOfTrade_SpreadCost";
        public const string MobileUpdateAccount = "Mobile_Update_Account";
        public const string MobileUpdatePassword = "Mobile_Update_Password";
        public const string MobileContactPreferences = "Mobile_Contact_Preferences";
        public const string MobileMyAccountDocumentVerification = "Mobile_MyAccount_DocumentVerification";
        /// <summary>
        /// Two variants of the same message key, a general one and one for login.
        /// </summary>
        public const string MobileNIGOMessage = "mobile_nigo_message";
        public const string MobileNIGOLoginMessage = "mobile_nigo_login_message";
        public const string EnableSignalsComponent = "EnableSignalsComponent";
        public const string SignalTermsAndConditionsText = "Signal_TCs_Text";
        public const string IsMetaTraderUser = "isMetaAccount";
        public const string EmailPriceAlertsKey = "Email_Price_Alerts";
        public const string IsToolTipSuppressed = "IsToolTipSuppressed";
        public const string ShowPriceAlertsKey = "Show_Price_Alerts";
        public const string ShowOrderAlertKey = "show_order_alerts";
        public const string IsForexJapanRegion = "ForexJP";
        public const string ShowKOtextKey = "ShowKOtext";
        public const string KOMarginSimulationKey = "KOMarginSimulation";
        public const string PlatformPIIMessageKey = "PlatformPIIMessage";
        public const string MobileMyAccountPIIKey = "Mobile_MyAccount_PII";
        public const string PlatformBanners = "PlatformBanners";
        public const string ChartsDataCutOffPeriod = "ChartsDataCutOffPeriod";
        public const string MyAccountTransferFundsLink = "Mobile_MyAccount_Transfer";
        public const string MobileMyAccountSummary = "Mobile_MyAccount_Summary";
        public const string SmartSignalsDisclaimerKey = "SMART_Signals_Disclaimer";
        public const string MobileMyAccountEnableCrypto = "Mobile_MyAccount_EnableCrypto";
        public const string MobileTradingCentralWidgetsURL = "TCW_APP_URL";
        public const string CostOfTradeTaxes = "CostOfTrade_Taxes";
        public const string NotionalTab = "NotionalTab";
        public const string ZeroHashDisclosure = "ZH_Disclosure_Mobile";
        public const string GetShareDealingAccount = "GetShareDealing";
        public const string ShareDealingPromoText = "ShareDealingPromoText";
        public const string ShareIsaPromoText = "SharesISAPromoText";
        public const string SharesStartInvestingLink = "Shares_StartInvestingLink";
        public const string SharesReadMoreLink = "Shares_ReadMoreLink";
        /// <summary>
        /// Unlike FXConversionRateRefreshTime and ChartsDataCutOffPeriod, this key's name states
        /// its unit, hours.
        /// </summary>
        public const string MarketCacheMaxAgeInHours = "Mobile_Market_Cache_Max_Age_In_Hours";
        public const string VoluntaryRestrictionMessage = "VoluntaryRestrictionMessage";
        public const string CryptoProceedsDisclaimer = "CryptoProceedsDisclaimer";
        public const string NotionalBuffer = "NotionalBuffer";
    }
}
