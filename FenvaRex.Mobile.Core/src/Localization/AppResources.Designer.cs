namespace FenvaRex.Mobile.Core.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FenvaRex.Mobile.Core.Localization.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string ApiErrorMessage {
            get {
                return ResourceManager.GetString("ApiErrorMessage", resourceCulture);
            }
        }
        
        public static string HttpErrorMessage {
            get {
                return ResourceManager.GetString("HttpErrorMessage", resourceCulture);
            }
        }
        
        public static string UnknownErrorMessage {
            get {
                return ResourceManager.GetString("UnknownErrorMessage", resourceCulture);
            }
        }
        
        public static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        
        public static string Sell {
            get {
                return ResourceManager.GetString("Sell", resourceCulture);
            }
        }
        
        public static string Buy {
            get {
                return ResourceManager.GetString("Buy", resourceCulture);
            }
        }
        
        public static string PositionDetailsSell {
            get {
                return ResourceManager.GetString("PositionDetailsSell", resourceCulture);
            }
        }
        
        public static string SellFirstCapital {
            get {
                return ResourceManager.GetString("SellFirstCapital", resourceCulture);
            }
        }
        
        public static string BuyFirstCapital {
            get {
                return ResourceManager.GetString("BuyFirstCapital", resourceCulture);
            }
        }
        
        public static string PnL {
            get {
                return ResourceManager.GetString("PnL", resourceCulture);
            }
        }
        
        public static string NoPositions {
            get {
                return ResourceManager.GetString("NoPositions", resourceCulture);
            }
        }
        
        public static string NoClosedPositions {
            get {
                return ResourceManager.GetString("NoClosedPositions", resourceCulture);
            }
        }
        
        public static string NoOrders {
            get {
                return ResourceManager.GetString("NoOrders", resourceCulture);
            }
        }
        
        public static string NoClosedOrders {
            get {
                return ResourceManager.GetString("NoClosedOrders", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }
        
        public static string Current {
            get {
                return ResourceManager.GetString("Current", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string Overview {
            get {
                return ResourceManager.GetString("Overview", resourceCulture);
            }
        }
        
        public static string MarketInformation {
            get {
                return ResourceManager.GetString("MarketInformation", resourceCulture);
            }
        }
        
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        public static string ChatTitle {
            get {
                return ResourceManager.GetString("ChatTitle", resourceCulture);
            }
        }
        
        public static string NoInternetConnection {
            get {
                return ResourceManager.GetString("NoInternetConnection", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticationRequestTitle {
            get {
                return ResourceManager.GetString("BiometricAuthenticationRequestTitle", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticationRequestMessage {
            get {
                return ResourceManager.GetString("BiometricAuthenticationRequestMessage", resourceCulture);
            }
        }
        
        public static string BiometricFace {
            get {
                return ResourceManager.GetString("BiometricFace", resourceCulture);
            }
        }
        
        public static string BiometricFingerprint {
            get {
                return ResourceManager.GetString("BiometricFingerprint", resourceCulture);
            }
        }
        
        public static string BiometricLogIn {
            get {
                return ResourceManager.GetString("BiometricLogIn", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticationEnabledTitle {
            get {
                return ResourceManager.GetString("BiometricAuthenticationEnabledTitle", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticationEnabledMessage {
            get {
                return ResourceManager.GetString("BiometricAuthenticationEnabledMessage", resourceCulture);
            }
        }
        
        public static string ByOptionsMarket {
            get {
                return ResourceManager.GetString("ByOptionsMarket", resourceCulture);
            }
        }
        
        public static string ByCFDS {
            get {
                return ResourceManager.GetString("ByCFDS", resourceCulture);
            }
        }
        
        public static string BySpreads {
            get {
                return ResourceManager.GetString("BySpreads", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string MarketsTitle {
            get {
                return ResourceManager.GetString("MarketsTitle", resourceCulture);
            }
        }
        
        public static string PriceAlertsTitle {
            get {
                return ResourceManager.GetString("PriceAlertsTitle", resourceCulture);
            }
        }
        
        public static string WatchlistsTitle {
            get {
                return ResourceManager.GetString("WatchlistsTitle", resourceCulture);
            }
        }
        
        public static string LoginTitle {
            get {
                return ResourceManager.GetString("LoginTitle", resourceCulture);
            }
        }
        
        public static string MenuTitle {
            get {
                return ResourceManager.GetString("MenuTitle", resourceCulture);
            }
        }
        
        public static string MarketsSearchAndBrowseTitle {
            get {
                return ResourceManager.GetString("MarketsSearchAndBrowseTitle", resourceCulture);
            }
        }
        
        public static string SearchMarketsTitle {
            get {
                return ResourceManager.GetString("SearchMarketsTitle", resourceCulture);
            }
        }
        
        public static string SearchFilterSettingsTitle {
            get {
                return ResourceManager.GetString("SearchFilterSettingsTitle", resourceCulture);
            }
        }
        
        public static string PortfolioTitle {
            get {
                return ResourceManager.GetString("PortfolioTitle", resourceCulture);
            }
        }
        
        public static string Positions {
            get {
                return ResourceManager.GetString("Positions", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
        
        public static string TwoFactorAuthenticationViewModel {
            get {
                return ResourceManager.GetString("TwoFactorAuthenticationViewModel", resourceCulture);
            }
        }
        
        public static string AlertDetailsTitle {
            get {
                return ResourceManager.GetString("AlertDetailsTitle", resourceCulture);
            }
        }
        
        public static string AlertEditTitle {
            get {
                return ResourceManager.GetString("AlertEditTitle", resourceCulture);
            }
        }
        
        public static string AwaitingData {
            get {
                return ResourceManager.GetString("AwaitingData", resourceCulture);
            }
        }
        
        public static string AddTo {
            get {
                return ResourceManager.GetString("AddTo", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        public static string SwitchAccount {
            get {
                return ResourceManager.GetString("SwitchAccount", resourceCulture);
            }
        }
        
        public static string Margin {
            get {
                return ResourceManager.GetString("Margin", resourceCulture);
            }
        }
        
        public static string LoginViewModelUsernameAccount {
            get {
                return ResourceManager.GetString("LoginViewModelUsernameAccount", resourceCulture);
            }
        }
        
        public static string LoginViewModelPassword {
            get {
                return ResourceManager.GetString("LoginViewModelPassword", resourceCulture);
            }
        }
        
        public static string LoginViewModelRememberMe {
            get {
                return ResourceManager.GetString("LoginViewModelRememberMe", resourceCulture);
            }
        }
        
        public static string LoginViewModelLogin {
            get {
                return ResourceManager.GetString("LoginViewModelLogin", resourceCulture);
            }
        }
        
        public static string LoginViewModelCheckNameMessage {
            get {
                return ResourceManager.GetString("LoginViewModelCheckNameMessage", resourceCulture);
            }
        }
        
        public static string LoginViewModelWrongCredentials {
            get {
                return ResourceManager.GetString("LoginViewModelWrongCredentials", resourceCulture);
            }
        }
        
        public static string LoginViewModelVersion {
            get {
                return ResourceManager.GetString("LoginViewModelVersion", resourceCulture);
            }
        }
        
        public static string LoginViewModelDevEnabled {
            get {
                return ResourceManager.GetString("LoginViewModelDevEnabled", resourceCulture);
            }
        }
        
        public static string LoginViewModelForgotPassword {
            get {
                return ResourceManager.GetString("LoginViewModelForgotPassword", resourceCulture);
            }
        }
        
        public static string LoginViewModelOpenAnAccount {
            get {
                return ResourceManager.GetString("LoginViewModelOpenAnAccount", resourceCulture);
            }
        }
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string MostPopular {
            get {
                return ResourceManager.GetString("MostPopular", resourceCulture);
            }
        }
        
        public static string MostPopularMarkets {
            get {
                return ResourceManager.GetString("MostPopularMarkets", resourceCulture);
            }
        }
        
        public static string MarketPOBuyPrice {
            get {
                return ResourceManager.GetString("MarketPOBuyPrice", resourceCulture);
            }
        }
        
        public static string MarketPOSellPrice {
            get {
                return ResourceManager.GetString("MarketPOSellPrice", resourceCulture);
            }
        }
        
        public static string MarketPONoWatchlistsTitle {
            get {
                return ResourceManager.GetString("MarketPONoWatchlistsTitle", resourceCulture);
            }
        }
        
        public static string MarketPONoWatchlistsMessage {
            get {
                return ResourceManager.GetString("MarketPONoWatchlistsMessage", resourceCulture);
            }
        }
        
        public static string MarketDetailsTabViewModelLow {
            get {
                return ResourceManager.GetString("MarketDetailsTabViewModelLow", resourceCulture);
            }
        }
        
        public static string MarketDetailsTabViewModelHigh {
            get {
                return ResourceManager.GetString("MarketDetailsTabViewModelHigh", resourceCulture);
            }
        }
        
        public static string OrderPOSell {
            get {
                return ResourceManager.GetString("OrderPOSell", resourceCulture);
            }
        }
        
        public static string OrderPOBuy {
            get {
                return ResourceManager.GetString("OrderPOBuy", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        public static string Accepted {
            get {
                return ResourceManager.GetString("Accepted", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string Cancelled {
            get {
                return ResourceManager.GetString("Cancelled", resourceCulture);
            }
        }
        
        public static string Canceled {
            get {
                return ResourceManager.GetString("Canceled", resourceCulture);
            }
        }
        
        public static string Rejected {
            get {
                return ResourceManager.GetString("Rejected", resourceCulture);
            }
        }
        
        public static string Suspended {
            get {
                return ResourceManager.GetString("Suspended", resourceCulture);
            }
        }
        
        public static string YellowCard {
            get {
                return ResourceManager.GetString("YellowCard", resourceCulture);
            }
        }
        
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        public static string RedCard {
            get {
                return ResourceManager.GetString("RedCard", resourceCulture);
            }
        }
        
        public static string Triggered {
            get {
                return ResourceManager.GetString("Triggered", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string Filled {
            get {
                return ResourceManager.GetString("Filled", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string PartiallyFill {
            get {
                return ResourceManager.GetString("PartiallyFill", resourceCulture);
            }
        }
        
        public static string PendingCancel {
            get {
                return ResourceManager.GetString("PendingCancel", resourceCulture);
            }
        }
        
        public static string Stopped {
            get {
                return ResourceManager.GetString("Stopped", resourceCulture);
            }
        }
        
        public static string PendingNew {
            get {
                return ResourceManager.GetString("PendingNew", resourceCulture);
            }
        }
        
        public static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }
        
        public static string PendingReplace {
            get {
                return ResourceManager.GetString("PendingReplace", resourceCulture);
            }
        }
        
        public static string Submitted {
            get {
                return ResourceManager.GetString("Submitted", resourceCulture);
            }
        }
        
        public static string PartialFill {
            get {
                return ResourceManager.GetString("PartialFill", resourceCulture);
            }
        }
        
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        public static string DevOptions {
            get {
                return ResourceManager.GetString("DevOptions", resourceCulture);
            }
        }
        
        public static string UILibrary {
            get {
                return ResourceManager.GetString("UILibrary", resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        public static string Failure {
            get {
                return ResourceManager.GetString("Failure", resourceCulture);
            }
        }
        
        public static string TryAgain {
            get {
                return ResourceManager.GetString("TryAgain", resourceCulture);
            }
        }
        
        public static string QuoteRejected {
            get {
                return ResourceManager.GetString("QuoteRejected", resourceCulture);
            }
        }
        
        public static string QuoteRequested {
            get {
                return ResourceManager.GetString("QuoteRequested", resourceCulture);
            }
        }
        
        public static string QuoteReturned {
            get {
                return ResourceManager.GetString("QuoteReturned", resourceCulture);
            }
        }
        
        public static string QuoteReceived {
            get {
                return ResourceManager.GetString("QuoteReceived", resourceCulture);
            }
        }
        
        public static string WaitingForQuote {
            get {
                return ResourceManager.GetString("WaitingForQuote", resourceCulture);
            }
        }
        
        public static string DefaultTryAgainMessage {
            get {
                return ResourceManager.GetString("DefaultTryAgainMessage", resourceCulture);
            }
        }
        
        public static string OrderRejected {
            get {
                return ResourceManager.GetString("OrderRejected", resourceCulture);
            }
        }
        
        public static string OrderTimedOut {
            get {
                return ResourceManager.GetString("OrderTimedOut", resourceCulture);
            }
        }
        
        public static string PleaseTryAgain {
            get {
                return ResourceManager.GetString("PleaseTryAgain", resourceCulture);
            }
        }
        
        public static string BiometricLocked {
            get {
                return ResourceManager.GetString("BiometricLocked", resourceCulture);
            }
        }
        
        public static string NoItemsToDisplay {
            get {
                return ResourceManager.GetString("NoItemsToDisplay", resourceCulture);
            }
        }
        
        public static string SearchMarketsPlaceholder {
            get {
                return ResourceManager.GetString("SearchMarketsPlaceholder", resourceCulture);
            }
        }
        
        public static string SearchPlaceholder {
            get {
                return ResourceManager.GetString("SearchPlaceholder", resourceCulture);
            }
        }
        
        public static string Orders {
            get {
                return ResourceManager.GetString("Orders", resourceCulture);
            }
        }
        
        public static string SessionTimeoutTitle {
            get {
                return ResourceManager.GetString("SessionTimeoutTitle", resourceCulture);
            }
        }
        
        public static string SessionTimeoutMessage {
            get {
                return ResourceManager.GetString("SessionTimeoutMessage", resourceCulture);
            }
        }
        
        public static string PushNotifications {
            get {
                return ResourceManager.GetString("PushNotifications", resourceCulture);
            }
        }
        
        public static string EmailNotifications {
            get {
                return ResourceManager.GetString("EmailNotifications", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_FiveSeconds {
            get {
                return ResourceManager.GetString("InactivityTimeout_FiveSeconds", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_TenMinutes {
            get {
                return ResourceManager.GetString("InactivityTimeout_TenMinutes", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_ThirtyMinutes {
            get {
                return ResourceManager.GetString("InactivityTimeout_ThirtyMinutes", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_OneHour {
            get {
                return ResourceManager.GetString("InactivityTimeout_OneHour", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_TwoHours {
            get {
                return ResourceManager.GetString("InactivityTimeout_TwoHours", resourceCulture);
            }
        }
        
        public static string InactivityTimeout_TwentyFourHours {
            get {
                return ResourceManager.GetString("InactivityTimeout_TwentyFourHours", resourceCulture);
            }
        }
        
        public static string DevOptionPOConsoleWindow {
            get {
                return ResourceManager.GetString("DevOptionPOConsoleWindow", resourceCulture);
            }
        }
        
        public static string RestApiLog {
            get {
                return ResourceManager.GetString("RestApiLog", resourceCulture);
            }
        }
        
        public static string ClientAccountMarginLog {
            get {
                return ResourceManager.GetString("ClientAccountMarginLog", resourceCulture);
            }
        }
        
        public static string TradeMarginLog {
            get {
                return ResourceManager.GetString("TradeMarginLog", resourceCulture);
            }
        }
        
        public static string PriceLog {
            get {
                return ResourceManager.GetString("PriceLog", resourceCulture);
            }
        }
        
        public static string DeveloperEmail {
            get {
                return ResourceManager.GetString("DeveloperEmail", resourceCulture);
            }
        }
        
        public static string DevOptionPOPPEAPI {
            get {
                return ResourceManager.GetString("DevOptionPOPPEAPI", resourceCulture);
            }
        }
        
        public static string DevOptionPOFilterOutDebugLogs {
            get {
                return ResourceManager.GetString("DevOptionPOFilterOutDebugLogs", resourceCulture);
            }
        }
        
        public static string DevOptionPODralelia {
            get {
                return ResourceManager.GetString("DevOptionPODralelia", resourceCulture);
            }
        }
        
        public static string DevOptionPODoNotFilterOutExceptions {
            get {
                return ResourceManager.GetString("DevOptionPODoNotFilterOutExceptions", resourceCulture);
            }
        }
        
        public static string DevOptionPODiagnosticsClientHandler {
            get {
                return ResourceManager.GetString("DevOptionPODiagnosticsClientHandler", resourceCulture);
            }
        }
        
        public static string DevOptionShouldWritePerformanceToConsole {
            get {
                return ResourceManager.GetString("DevOptionShouldWritePerformanceToConsole", resourceCulture);
            }
        }
        
        public static string DevOptionCollectMethodsExecutionInfo {
            get {
                return ResourceManager.GetString("DevOptionCollectMethodsExecutionInfo", resourceCulture);
            }
        }
        
        public static string DevOptionCollectGarbageCollectionInfo {
            get {
                return ResourceManager.GetString("DevOptionCollectGarbageCollectionInfo", resourceCulture);
            }
        }
        
        public static string DevOptionCollectAppUsageStatistics {
            get {
                return ResourceManager.GetString("DevOptionCollectAppUsageStatistics", resourceCulture);
            }
        }
        
        public static string DevOptionUseMocksForV2TradesAndOrders {
            get {
                return ResourceManager.GetString("DevOptionUseMocksForV2TradesAndOrders", resourceCulture);
            }
        }
        
        public static string DevOptionUseOnlyMockedData {
            get {
                return ResourceManager.GetString("DevOptionUseOnlyMockedData", resourceCulture);
            }
        }
        
        public static string DevOptionUseMocksForSimulations {
            get {
                return ResourceManager.GetString("DevOptionUseMocksForSimulations", resourceCulture);
            }
        }
        
        public static string DevOptionPerformanceDiagnostic {
            get {
                return ResourceManager.GetString("DevOptionPerformanceDiagnostic", resourceCulture);
            }
        }
        
        public static string SendUsageDataToDeveloperEmail {
            get {
                return ResourceManager.GetString("SendUsageDataToDeveloperEmail", resourceCulture);
            }
        }
        
        public static string ViewMethodExecutionTimeLogs {
            get {
                return ResourceManager.GetString("ViewMethodExecutionTimeLogs", resourceCulture);
            }
        }
        
        public static string SendLogs {
            get {
                return ResourceManager.GetString("SendLogs", resourceCulture);
            }
        }
        
        public static string MethodsLogs {
            get {
                return ResourceManager.GetString("MethodsLogs", resourceCulture);
            }
        }
        
        public static string LogsFileDoesNotExist {
            get {
                return ResourceManager.GetString("LogsFileDoesNotExist", resourceCulture);
            }
        }
        
        public static string EmailAppDoesNotExist {
            get {
                return ResourceManager.GetString("EmailAppDoesNotExist", resourceCulture);
            }
        }
        
        public static string ReopenApplication {
            get {
                return ResourceManager.GetString("ReopenApplication", resourceCulture);
            }
        }
        
        public static string NoMarketsAddSome {
            get {
                return ResourceManager.GetString("NoMarketsAddSome", resourceCulture);
            }
        }
        
        public static string ViewMarkets {
            get {
                return ResourceManager.GetString("ViewMarkets", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetMessage {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetMessage", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetRenameOptionTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetRenameOptionTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetAddMarketsOptionTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetAddMarketsOptionTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetEditMarketsOptionTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetEditMarketsOptionTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetCreateWatchlistOptionTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetCreateWatchlistOptionTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetCreateWatchlistPromptPlaceholderTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetCreateWatchlistPromptPlaceholderTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetManageWatchlistsOptionTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetManageWatchlistsOptionTitle", resourceCulture);
            }
        }
        
        public static string CreateWatchlistNameDuplicatedMessage {
            get {
                return ResourceManager.GetString("CreateWatchlistNameDuplicatedMessage", resourceCulture);
            }
        }
        
        public static string CreateWatchlistWrongNameDialogTitle {
            get {
                return ResourceManager.GetString("CreateWatchlistWrongNameDialogTitle", resourceCulture);
            }
        }
        
        public static string CreateWatchlistWrongNameDialogNameCannotBeEmptyMessage {
            get {
                return ResourceManager.GetString("CreateWatchlistWrongNameDialogNameCannotBeEmptyMessage", resourceCulture);
            }
        }
        
        public static string WatchlistsCollectionViewModelNoWatchlists {
            get {
                return ResourceManager.GetString("WatchlistsCollectionViewModelNoWatchlists", resourceCulture);
            }
        }
        
        public static string SearchMarketsLabelPOIncludes {
            get {
                return ResourceManager.GetString("SearchMarketsLabelPOIncludes", resourceCulture);
            }
        }
        
        public static string NewsTitle {
            get {
                return ResourceManager.GetString("NewsTitle", resourceCulture);
            }
        }
        
        public static string NewsViewModelNoNews {
            get {
                return ResourceManager.GetString("NewsViewModelNoNews", resourceCulture);
            }
        }
        
        public static string RenameWatchlistDialogTitle {
            get {
                return ResourceManager.GetString("RenameWatchlistDialogTitle", resourceCulture);
            }
        }
        
        public static string RenameWatchlistDialogSuccessButtonText {
            get {
                return ResourceManager.GetString("RenameWatchlistDialogSuccessButtonText", resourceCulture);
            }
        }
        
        public static string RenameWatchlistWrongNameDialogTitle {
            get {
                return ResourceManager.GetString("RenameWatchlistWrongNameDialogTitle", resourceCulture);
            }
        }
        
        public static string RenameWatchlistWrongNameDialogNameAlreadyTakenMessage {
            get {
                return ResourceManager.GetString("RenameWatchlistWrongNameDialogNameAlreadyTakenMessage", resourceCulture);
            }
        }
        
        public static string MinimumQuantityTradeError {
            get {
                return ResourceManager.GetString("MinimumQuantityTradeError", resourceCulture);
            }
        }
        
        public static string MaximumQuantityTradeError {
            get {
                return ResourceManager.GetString("MaximumQuantityTradeError", resourceCulture);
            }
        }
        
        public static string PriceErrorTooLow {
            get {
                return ResourceManager.GetString("PriceErrorTooLow", resourceCulture);
            }
        }
        
        public static string PriceErrorTooHigh {
            get {
                return ResourceManager.GetString("PriceErrorTooHigh", resourceCulture);
            }
        }
        
        public static string PriceZero {
            get {
                return ResourceManager.GetString("PriceZero", resourceCulture);
            }
        }
        
        public static string QuantityZero {
            get {
                return ResourceManager.GetString("QuantityZero", resourceCulture);
            }
        }
        
        public static string Amount {
            get {
                return ResourceManager.GetString("Amount", resourceCulture);
            }
        }
        
        public static string QuickTradingAmountHeader {
            get {
                return ResourceManager.GetString("QuickTradingAmountHeader", resourceCulture);
            }
        }
        
        public static string KnockoutsTradeTicketAmount {
            get {
                return ResourceManager.GetString("KnockoutsTradeTicketAmount", resourceCulture);
            }
        }
        
        public static string TradeAmountPlaceholder {
            get {
                return ResourceManager.GetString("TradeAmountPlaceholder", resourceCulture);
            }
        }
        
        public static string MiniTradeTicketAmountPlaceholder {
            get {
                return ResourceManager.GetString("MiniTradeTicketAmountPlaceholder", resourceCulture);
            }
        }
        
        public static string TradeAmountPlaceholderAdvanced {
            get {
                return ResourceManager.GetString("TradeAmountPlaceholderAdvanced", resourceCulture);
            }
        }
        
        public static string OrderAmountPlaceholder {
            get {
                return ResourceManager.GetString("OrderAmountPlaceholder", resourceCulture);
            }
        }
        
        public static string OrderAmountPlaceholderAdvanced {
            get {
                return ResourceManager.GetString("OrderAmountPlaceholderAdvanced", resourceCulture);
            }
        }
        
        public static string CloseAmountPlaceholder {
            get {
                return ResourceManager.GetString("CloseAmountPlaceholder", resourceCulture);
            }
        }
        
        public static string CloseAmount {
            get {
                return ResourceManager.GetString("CloseAmount", resourceCulture);
            }
        }
        
        public static string OrderPricePlaceholder {
            get {
                return ResourceManager.GetString("OrderPricePlaceholder", resourceCulture);
            }
        }
        
        public static string MiniTradeTickerOrderPricePlaceholder {
            get {
                return ResourceManager.GetString("MiniTradeTickerOrderPricePlaceholder", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderAdjustedPrice {
            get {
                return ResourceManager.GetString("TradeTicketOrderAdjustedPrice", resourceCulture);
            }
        }
        
        public static string AutoRollover {
            get {
                return ResourceManager.GetString("AutoRollover", resourceCulture);
            }
        }
        
        public static string ExpiresIn {
            get {
                return ResourceManager.GetString("ExpiresIn", resourceCulture);
            }
        }
        
        public static string QuotingActiveToButtonTitleConverterPlaceTrade {
            get {
                return ResourceManager.GetString("QuotingActiveToButtonTitleConverterPlaceTrade", resourceCulture);
            }
        }
        
        public static string AcceptQuote {
            get {
                return ResourceManager.GetString("AcceptQuote", resourceCulture);
            }
        }
        
        public static string CancelRequest {
            get {
                return ResourceManager.GetString("CancelRequest", resourceCulture);
            }
        }
        
        public static string PlaceAnotherTrade {
            get {
                return ResourceManager.GetString("PlaceAnotherTrade", resourceCulture);
            }
        }
        
        public static string ViewPositions {
            get {
                return ResourceManager.GetString("ViewPositions", resourceCulture);
            }
        }
        
        public static string TradeRequest {
            get {
                return ResourceManager.GetString("TradeRequest", resourceCulture);
            }
        }
        
        public static string TradeGoneToQuote {
            get {
                return ResourceManager.GetString("TradeGoneToQuote", resourceCulture);
            }
        }
        
        public static string PipValueLabel {
            get {
                return ResourceManager.GetString("PipValueLabel", resourceCulture);
            }
        }
        
        public static string PointValueLabel {
            get {
                return ResourceManager.GetString("PointValueLabel", resourceCulture);
            }
        }
        
        public static string OrderRequest {
            get {
                return ResourceManager.GetString("OrderRequest", resourceCulture);
            }
        }
        
        public static string ViewOrders {
            get {
                return ResourceManager.GetString("ViewOrders", resourceCulture);
            }
        }
        
        public static string OrderPrice {
            get {
                return ResourceManager.GetString("OrderPrice", resourceCulture);
            }
        }
        
        public static string PriceWrongValue {
            get {
                return ResourceManager.GetString("PriceWrongValue", resourceCulture);
            }
        }
        
        public static string CreateAlert {
            get {
                return ResourceManager.GetString("CreateAlert", resourceCulture);
            }
        }
        
        public static string AlertUpdated {
            get {
                return ResourceManager.GetString("AlertUpdated", resourceCulture);
            }
        }
        
        public static string AlertPlaced {
            get {
                return ResourceManager.GetString("AlertPlaced", resourceCulture);
            }
        }
        
        public static string PriceAlertHasBeenDeleted {
            get {
                return ResourceManager.GetString("PriceAlertHasBeenDeleted", resourceCulture);
            }
        }
        
        public static string DeletePriceAlert {
            get {
                return ResourceManager.GetString("DeletePriceAlert", resourceCulture);
            }
        }
        
        public static string UpdatePriceAlert {
            get {
                return ResourceManager.GetString("UpdatePriceAlert", resourceCulture);
            }
        }
        
        public static string TwoFactorAuthenticationViewModelAuthenticationCodeLabelTitle {
            get {
                return ResourceManager.GetString("TwoFactorAuthenticationViewModelAuthenticationCodeLabelTitle", resourceCulture);
            }
        }
        
        public static string TwoFactorAuthenticationViewModelAuthenticationCodeTitle {
            get {
                return ResourceManager.GetString("TwoFactorAuthenticationViewModelAuthenticationCodeTitle", resourceCulture);
            }
        }
        
        public static string TwoFactorAuthenticationViewModelSelectSendOptionTitle {
            get {
                return ResourceManager.GetString("TwoFactorAuthenticationViewModelSelectSendOptionTitle", resourceCulture);
            }
        }
        
        public static string RetryDialogMessage {
            get {
                return ResourceManager.GetString("RetryDialogMessage", resourceCulture);
            }
        }
        
        public static string AccountSuspendedDialogMessage {
            get {
                return ResourceManager.GetString("AccountSuspendedDialogMessage", resourceCulture);
            }
        }
        
        public static string WrongCodeTitle {
            get {
                return ResourceManager.GetString("WrongCodeTitle", resourceCulture);
            }
        }
        
        public static string AuthenticationCodeHasBeenSent {
            get {
                return ResourceManager.GetString("AuthenticationCodeHasBeenSent", resourceCulture);
            }
        }
        
        public static string ProblemWithRequestingMessage {
            get {
                return ResourceManager.GetString("ProblemWithRequestingMessage", resourceCulture);
            }
        }
        
        public static string TwoFactorAuthenticationViewModelSubmitCode {
            get {
                return ResourceManager.GetString("TwoFactorAuthenticationViewModelSubmitCode", resourceCulture);
            }
        }
        
        public static string SelectOne {
            get {
                return ResourceManager.GetString("SelectOne", resourceCulture);
            }
        }
        
        public static string AuthenticationMethodViewModelTwoFactorAuthenticationButton {
            get {
                return ResourceManager.GetString("AuthenticationMethodViewModelTwoFactorAuthenticationButton", resourceCulture);
            }
        }
        
        public static string CancelOrderCommandBuilderDeleteOrderTitle {
            get {
                return ResourceManager.GetString("CancelOrderCommandBuilderDeleteOrderTitle", resourceCulture);
            }
        }
        
        public static string CancelOrderCommandBuilderDeleteOrderMessage {
            get {
                return ResourceManager.GetString("CancelOrderCommandBuilderDeleteOrderMessage", resourceCulture);
            }
        }
        
        public static string ClosePositionQuantityTooHighFormat {
            get {
                return ResourceManager.GetString("ClosePositionQuantityTooHighFormat", resourceCulture);
            }
        }
        
        public static string ClosePositionQuantityHigherThanZero {
            get {
                return ResourceManager.GetString("ClosePositionQuantityHigherThanZero", resourceCulture);
            }
        }
        
        public static string ClosePositionQuantityEmpty {
            get {
                return ResourceManager.GetString("ClosePositionQuantityEmpty", resourceCulture);
            }
        }
        
        public static string ClosePosition {
            get {
                return ResourceManager.GetString("ClosePosition", resourceCulture);
            }
        }
        
        public static string ReducePosition {
            get {
                return ResourceManager.GetString("ReducePosition", resourceCulture);
            }
        }
        
        public static string ErrorWhileFetchingActiveOrdersDialogMessage {
            get {
                return ResourceManager.GetString("ErrorWhileFetchingActiveOrdersDialogMessage", resourceCulture);
            }
        }
        
        public static string AddMarketToWatchlistsViewModelWatchlists {
            get {
                return ResourceManager.GetString("AddMarketToWatchlistsViewModelWatchlists", resourceCulture);
            }
        }
        
        public static string Light {
            get {
                return ResourceManager.GetString("Light", resourceCulture);
            }
        }
        
        public static string Dark {
            get {
                return ResourceManager.GetString("Dark", resourceCulture);
            }
        }
        
        public static string ShellViewModelTapOnceMoreToExit {
            get {
                return ResourceManager.GetString("ShellViewModelTapOnceMoreToExit", resourceCulture);
            }
        }
        
        public static string TransactionTypeToButtonStringConverterBuyTrade {
            get {
                return ResourceManager.GetString("TransactionTypeToButtonStringConverterBuyTrade", resourceCulture);
            }
        }
        
        public static string TransactionTypeToButtonStringConverterSellTrade {
            get {
                return ResourceManager.GetString("TransactionTypeToButtonStringConverterSellTrade", resourceCulture);
            }
        }
        
        public static string TransactionTypeToButtonStringConverterBuyOrder {
            get {
                return ResourceManager.GetString("TransactionTypeToButtonStringConverterBuyOrder", resourceCulture);
            }
        }
        
        public static string TransactionTypeToButtonStringConverterSellOrder {
            get {
                return ResourceManager.GetString("TransactionTypeToButtonStringConverterSellOrder", resourceCulture);
            }
        }
        
        public static string TakeProfit {
            get {
                return ResourceManager.GetString("TakeProfit", resourceCulture);
            }
        }
        
        public static string AssociatedLimit {
            get {
                return ResourceManager.GetString("AssociatedLimit", resourceCulture);
            }
        }
        
        public static string StopLoss {
            get {
                return ResourceManager.GetString("StopLoss", resourceCulture);
            }
        }
        
        public static string AssociatedStop {
            get {
                return ResourceManager.GetString("AssociatedStop", resourceCulture);
            }
        }
        
        public static string Hedging {
            get {
                return ResourceManager.GetString("Hedging", resourceCulture);
            }
        }
        
        public static string HedgingDescription {
            get {
                return ResourceManager.GetString("HedgingDescription", resourceCulture);
            }
        }
        
        public static string GoodTillCanceledOrTime {
            get {
                return ResourceManager.GetString("GoodTillCanceledOrTime", resourceCulture);
            }
        }
        
        public static string ExpiryOptionsTitleForCEUser {
            get {
                return ResourceManager.GetString("ExpiryOptionsTitleForCEUser", resourceCulture);
            }
        }
        
        public static string OrderExpiryCancelledOptionLabel {
            get {
                return ResourceManager.GetString("OrderExpiryCancelledOptionLabel", resourceCulture);
            }
        }
        
        public static string OrderExpiryDayEndOptionLabel {
            get {
                return ResourceManager.GetString("OrderExpiryDayEndOptionLabel", resourceCulture);
            }
        }
        
        public static string OrderExpiryTillDateOptionLabel {
            get {
                return ResourceManager.GetString("OrderExpiryTillDateOptionLabel", resourceCulture);
            }
        }
        
        public static string Tolerance {
            get {
                return ResourceManager.GetString("Tolerance", resourceCulture);
            }
        }
        
        public static string PriceValue {
            get {
                return ResourceManager.GetString("PriceValue", resourceCulture);
            }
        }
        
        public static string PointsValue {
            get {
                return ResourceManager.GetString("PointsValue", resourceCulture);
            }
        }
        
        public static string PnLWithCurrencyFormat {
            get {
                return ResourceManager.GetString("PnLWithCurrencyFormat", resourceCulture);
            }
        }
        
        public static string Regular {
            get {
                return ResourceManager.GetString("Regular", resourceCulture);
            }
        }
        
        public static string Trailing {
            get {
                return ResourceManager.GetString("Trailing", resourceCulture);
            }
        }
        
        public static string Guaranteed {
            get {
                return ResourceManager.GetString("Guaranteed", resourceCulture);
            }
        }
        
        public static string AddFunds {
            get {
                return ResourceManager.GetString("AddFunds", resourceCulture);
            }
        }
        
        public static string WithdrawFunds {
            get {
                return ResourceManager.GetString("WithdrawFunds", resourceCulture);
            }
        }
        
        public static string TransferFunds {
            get {
                return ResourceManager.GetString("TransferFunds", resourceCulture);
            }
        }
        
        public static string Withdraw {
            get {
                return ResourceManager.GetString("Withdraw", resourceCulture);
            }
        }
        
        public static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }
        
        public static string Required {
            get {
                return ResourceManager.GetString("Required", resourceCulture);
            }
        }
        
        public static string Pips {
            get {
                return ResourceManager.GetString("Pips", resourceCulture);
            }
        }
        
        public static string OptionFee {
            get {
                return ResourceManager.GetString("OptionFee", resourceCulture);
            }
        }
        
        public static string MoreActions {
            get {
                return ResourceManager.GetString("MoreActions", resourceCulture);
            }
        }
        
        public static string SwitchToAdvancedTradeTicket {
            get {
                return ResourceManager.GetString("SwitchToAdvancedTradeTicket", resourceCulture);
            }
        }
        
        public static string SwitchToSimpleTradeTicket {
            get {
                return ResourceManager.GetString("SwitchToSimpleTradeTicket", resourceCulture);
            }
        }
        
        public static string SwitchToAdvancedOrderTicket {
            get {
                return ResourceManager.GetString("SwitchToAdvancedOrderTicket", resourceCulture);
            }
        }
        
        public static string SwitchToSimpleOrderTicket {
            get {
                return ResourceManager.GetString("SwitchToSimpleOrderTicket", resourceCulture);
            }
        }
        
        public static string UpdateTrade {
            get {
                return ResourceManager.GetString("UpdateTrade", resourceCulture);
            }
        }
        
        public static string CloseTrade {
            get {
                return ResourceManager.GetString("CloseTrade", resourceCulture);
            }
        }
        
        public static string DeleteOrder {
            get {
                return ResourceManager.GetString("DeleteOrder", resourceCulture);
            }
        }
        
        public static string UpdateOrder {
            get {
                return ResourceManager.GetString("UpdateOrder", resourceCulture);
            }
        }
        
        public static string SetStopOrLimit {
            get {
                return ResourceManager.GetString("SetStopOrLimit", resourceCulture);
            }
        }
        
        public static string TradeConfirmationViewModelTitle {
            get {
                return ResourceManager.GetString("TradeConfirmationViewModelTitle", resourceCulture);
            }
        }
        
        public static string CloseConfirmationViewModelTitle {
            get {
                return ResourceManager.GetString("CloseConfirmationViewModelTitle", resourceCulture);
            }
        }
        
        public static string OrderConfirmationViewModelTitle {
            get {
                return ResourceManager.GetString("OrderConfirmationViewModelTitle", resourceCulture);
            }
        }
        
        public static string OrderId {
            get {
                return ResourceManager.GetString("OrderId", resourceCulture);
            }
        }
        
        public static string AmountLower {
            get {
                return ResourceManager.GetString("AmountLower", resourceCulture);
            }
        }
        
        public static string DeletePriceAlertError {
            get {
                return ResourceManager.GetString("DeletePriceAlertError", resourceCulture);
            }
        }
        
        public static string AddTakeProfitAndStopLoss {
            get {
                return ResourceManager.GetString("AddTakeProfitAndStopLoss", resourceCulture);
            }
        }
        
        public static string DisableStopLossMessage {
            get {
                return ResourceManager.GetString("DisableStopLossMessage", resourceCulture);
            }
        }
        
        public static string DisableTakeProfitMessage {
            get {
                return ResourceManager.GetString("DisableTakeProfitMessage", resourceCulture);
            }
        }
        
        public static string WhyShouldIAddAJournalEntry {
            get {
                return ResourceManager.GetString("WhyShouldIAddAJournalEntry", resourceCulture);
            }
        }
        
        public static string TradingAccountError {
            get {
                return ResourceManager.GetString("TradingAccountError", resourceCulture);
            }
        }
        
        public static string TakeProfitShortLabel {
            get {
                return ResourceManager.GetString("TakeProfitShortLabel", resourceCulture);
            }
        }
        
        public static string StopLossShortLabel {
            get {
                return ResourceManager.GetString("StopLossShortLabel", resourceCulture);
            }
        }
        
        public static string AssociatedLimitShortLabel {
            get {
                return ResourceManager.GetString("AssociatedLimitShortLabel", resourceCulture);
            }
        }
        
        public static string AssociatedStopShortLabel {
            get {
                return ResourceManager.GetString("AssociatedStopShortLabel", resourceCulture);
            }
        }
        
        public static string PositionsMoreTitle {
            get {
                return ResourceManager.GetString("PositionsMoreTitle", resourceCulture);
            }
        }
        
        public static string SwitchToSimpleView {
            get {
                return ResourceManager.GetString("SwitchToSimpleView", resourceCulture);
            }
        }
        
        public static string SwitchToAdvancedView {
            get {
                return ResourceManager.GetString("SwitchToAdvancedView", resourceCulture);
            }
        }
        
        public static string SwitchToNettedView {
            get {
                return ResourceManager.GetString("SwitchToNettedView", resourceCulture);
            }
        }
        
        public static string SwitchToIndividualView {
            get {
                return ResourceManager.GetString("SwitchToIndividualView", resourceCulture);
            }
        }
        
        public static string At {
            get {
                return ResourceManager.GetString("At", resourceCulture);
            }
        }
        
        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        
        public static string PositionsOpen {
            get {
                return ResourceManager.GetString("PositionsOpen", resourceCulture);
            }
        }
        
        public static string NettedView {
            get {
                return ResourceManager.GetString("NettedView", resourceCulture);
            }
        }
        
        public static string TradesCount {
            get {
                return ResourceManager.GetString("TradesCount", resourceCulture);
            }
        }
        
        public static string LoggingInTitle {
            get {
                return ResourceManager.GetString("LoggingInTitle", resourceCulture);
            }
        }
        
        public static string LoggingInMessageAuthenticating {
            get {
                return ResourceManager.GetString("LoggingInMessageAuthenticating", resourceCulture);
            }
        }
        
        public static string LoggingInMessageFetchingData {
            get {
                return ResourceManager.GetString("LoggingInMessageFetchingData", resourceCulture);
            }
        }
        
        public static string LoggingOutTitle {
            get {
                return ResourceManager.GetString("LoggingOutTitle", resourceCulture);
            }
        }
        
        public static string LoggingOutMessageFormat {
            get {
                return ResourceManager.GetString("LoggingOutMessageFormat", resourceCulture);
            }
        }
        
        public static string ShowPositionAction {
            get {
                return ResourceManager.GetString("ShowPositionAction", resourceCulture);
            }
        }
        
        public static string TradeAction {
            get {
                return ResourceManager.GetString("TradeAction", resourceCulture);
            }
        }
        
        public static string TradeHistoryAction {
            get {
                return ResourceManager.GetString("TradeHistoryAction", resourceCulture);
            }
        }
        
        public static string ViewMarketAction {
            get {
                return ResourceManager.GetString("ViewMarketAction", resourceCulture);
            }
        }
        
        public static string ShowChartAction {
            get {
                return ResourceManager.GetString("ShowChartAction", resourceCulture);
            }
        }
        
        public static string NoMarketsFoundTitle {
            get {
                return ResourceManager.GetString("NoMarketsFoundTitle", resourceCulture);
            }
        }
        
        public static string NoMarketsFoundMessage {
            get {
                return ResourceManager.GetString("NoMarketsFoundMessage", resourceCulture);
            }
        }
        
        public static string SearchMarketsMessage {
            get {
                return ResourceManager.GetString("SearchMarketsMessage", resourceCulture);
            }
        }
        
        public static string MarketLabel {
            get {
                return ResourceManager.GetString("MarketLabel", resourceCulture);
            }
        }
        
        public static string SellLabel {
            get {
                return ResourceManager.GetString("SellLabel", resourceCulture);
            }
        }
        
        public static string BuyLabel {
            get {
                return ResourceManager.GetString("BuyLabel", resourceCulture);
            }
        }
        
        public static string RecentSearchesLabel {
            get {
                return ResourceManager.GetString("RecentSearchesLabel", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string SearchWithin {
            get {
                return ResourceManager.GetString("SearchWithin", resourceCulture);
            }
        }
        
        public static string AtLeastOneMustBeSelected {
            get {
                return ResourceManager.GetString("AtLeastOneMustBeSelected", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string TradeAgain {
            get {
                return ResourceManager.GetString("TradeAgain", resourceCulture);
            }
        }
        
        public static string BackgroundPermissionsRestrictedTitle {
            get {
                return ResourceManager.GetString("BackgroundPermissionsRestrictedTitle", resourceCulture);
            }
        }
        
        public static string BackgroundPermissionsRestrictedMessage {
            get {
                return ResourceManager.GetString("BackgroundPermissionsRestrictedMessage", resourceCulture);
            }
        }
        
        public static string ManageWatchlistsTitle {
            get {
                return ResourceManager.GetString("ManageWatchlistsTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetCreateWatchlistButtonTitle {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetCreateWatchlistButtonTitle", resourceCulture);
            }
        }
        
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        public static string RemovedWatchlist {
            get {
                return ResourceManager.GetString("RemovedWatchlist", resourceCulture);
            }
        }
        
        public static string RemovedMarket {
            get {
                return ResourceManager.GetString("RemovedMarket", resourceCulture);
            }
        }
        
        public static string ClosePositionBuyTradeInfoFormat {
            get {
                return ResourceManager.GetString("ClosePositionBuyTradeInfoFormat", resourceCulture);
            }
        }
        
        public static string ClosePositionBuyTradeInfoFormatConnector1 {
            get {
                return ResourceManager.GetString("ClosePositionBuyTradeInfoFormatConnector1", resourceCulture);
            }
        }
        
        public static string ClosePositionBuyTradeInfoFormatConnector2 {
            get {
                return ResourceManager.GetString("ClosePositionBuyTradeInfoFormatConnector2", resourceCulture);
            }
        }
        
        public static string ClosePositionSellTradeInfoFormat {
            get {
                return ResourceManager.GetString("ClosePositionSellTradeInfoFormat", resourceCulture);
            }
        }
        
        public static string ClosePositionSellTradeInfoFormatConnector1 {
            get {
                return ResourceManager.GetString("ClosePositionSellTradeInfoFormatConnector1", resourceCulture);
            }
        }
        
        public static string ClosePositionSellTradeInfoFormatConnector2 {
            get {
                return ResourceManager.GetString("ClosePositionSellTradeInfoFormatConnector2", resourceCulture);
            }
        }
        
        public static string PositionInfoPnL {
            get {
                return ResourceManager.GetString("PositionInfoPnL", resourceCulture);
            }
        }
        
        public static string RealisedPnL {
            get {
                return ResourceManager.GetString("RealisedPnL", resourceCulture);
            }
        }
        
        public static string MarketCommentary {
            get {
                return ResourceManager.GetString("MarketCommentary", resourceCulture);
            }
        }
        
        public static string StatementsTitle {
            get {
                return ResourceManager.GetString("StatementsTitle", resourceCulture);
            }
        }
        
        public static string AddNewWatchlist {
            get {
                return ResourceManager.GetString("AddNewWatchlist", resourceCulture);
            }
        }
        
        public static string SaveWatchlist {
            get {
                return ResourceManager.GetString("SaveWatchlist", resourceCulture);
            }
        }
        
        public static string MarketAddedToNewWatchlist {
            get {
                return ResourceManager.GetString("MarketAddedToNewWatchlist", resourceCulture);
            }
        }
        
        public static string OrderExpirationValidatorDateIsInThePast {
            get {
                return ResourceManager.GetString("OrderExpirationValidatorDateIsInThePast", resourceCulture);
            }
        }
        
        public static string OrderExpirationOptionCancelled {
            get {
                return ResourceManager.GetString("OrderExpirationOptionCancelled", resourceCulture);
            }
        }
        
        public static string OrderExpirationOptionTime {
            get {
                return ResourceManager.GetString("OrderExpirationOptionTime", resourceCulture);
            }
        }
        
        public static string ArticleDateTimeLabelFormat {
            get {
                return ResourceManager.GetString("ArticleDateTimeLabelFormat", resourceCulture);
            }
        }
        
        public static string MinimumFormat {
            get {
                return ResourceManager.GetString("MinimumFormat", resourceCulture);
            }
        }
        
        public static string KnockoutMinimumFormat {
            get {
                return ResourceManager.GetString("KnockoutMinimumFormat", resourceCulture);
            }
        }
        
        public static string PositionHasBeenUpdatedSnackbarMessage {
            get {
                return ResourceManager.GetString("PositionHasBeenUpdatedSnackbarMessage", resourceCulture);
            }
        }
        
        public static string OrderHasBeenUpdatedSnackbarMessage {
            get {
                return ResourceManager.GetString("OrderHasBeenUpdatedSnackbarMessage", resourceCulture);
            }
        }
        
        public static string ConfirmNewOrder {
            get {
                return ResourceManager.GetString("ConfirmNewOrder", resourceCulture);
            }
        }
        
        public static string ConfirmNewTrade {
            get {
                return ResourceManager.GetString("ConfirmNewTrade", resourceCulture);
            }
        }
        
        public static string DontShowAgainLabel {
            get {
                return ResourceManager.GetString("DontShowAgainLabel", resourceCulture);
            }
        }
        
        public static string CanChangeInSettingsLabel {
            get {
                return ResourceManager.GetString("CanChangeInSettingsLabel", resourceCulture);
            }
        }
        
        public static string SubmitTrade {
            get {
                return ResourceManager.GetString("SubmitTrade", resourceCulture);
            }
        }
        
        public static string SubmitOrder {
            get {
                return ResourceManager.GetString("SubmitOrder", resourceCulture);
            }
        }
        
        public static string TradeConfirmationLabel {
            get {
                return ResourceManager.GetString("TradeConfirmationLabel", resourceCulture);
            }
        }
        
        public static string KnockoutTradeConfirmationLabel {
            get {
                return ResourceManager.GetString("KnockoutTradeConfirmationLabel", resourceCulture);
            }
        }
        
        public static string TradeConfirmationLabelConnector1 {
            get {
                return ResourceManager.GetString("TradeConfirmationLabelConnector1", resourceCulture);
            }
        }
        
        public static string OrderConfirmationLabel {
            get {
                return ResourceManager.GetString("OrderConfirmationLabel", resourceCulture);
            }
        }
        
        public static string OrderConfirmationLabelConnector1 {
            get {
                return ResourceManager.GetString("OrderConfirmationLabelConnector1", resourceCulture);
            }
        }
        
        public static string OrderConfirmationLabelConnector2 {
            get {
                return ResourceManager.GetString("OrderConfirmationLabelConnector2", resourceCulture);
            }
        }
        
        public static string TradeTicketV2MarketConfirmationLabel {
            get {
                return ResourceManager.GetString("TradeTicketV2MarketConfirmationLabel", resourceCulture);
            }
        }
        
        public static string TradeTicketV2StopLimitRfqConfirmationLabel {
            get {
                return ResourceManager.GetString("TradeTicketV2StopLimitRfqConfirmationLabel", resourceCulture);
            }
        }
        
        public static string TradeOrderConfirmationMessageViewModelTakeProfit {
            get {
                return ResourceManager.GetString("TradeOrderConfirmationMessageViewModelTakeProfit", resourceCulture);
            }
        }
        
        public static string TradeOrderConfirmationMessageViewModelStopLoss {
            get {
                return ResourceManager.GetString("TradeOrderConfirmationMessageViewModelStopLoss", resourceCulture);
            }
        }
        
        public static string TradeOrderConfirmationMessageViewModelTrailingStop {
            get {
                return ResourceManager.GetString("TradeOrderConfirmationMessageViewModelTrailingStop", resourceCulture);
            }
        }
        
        public static string TradeConfirmationMessageViewModelAssociatedLimit {
            get {
                return ResourceManager.GetString("TradeConfirmationMessageViewModelAssociatedLimit", resourceCulture);
            }
        }
        
        public static string TradeConfirmationMessageViewModelAssociatedStop {
            get {
                return ResourceManager.GetString("TradeConfirmationMessageViewModelAssociatedStop", resourceCulture);
            }
        }
        
        public static string YouReachedMaxPriceAlertsAmountFormat {
            get {
                return ResourceManager.GetString("YouReachedMaxPriceAlertsAmountFormat", resourceCulture);
            }
        }
        
        public static string AddPriceAlert {
            get {
                return ResourceManager.GetString("AddPriceAlert", resourceCulture);
            }
        }
        
        public static string NoAlertsYet {
            get {
                return ResourceManager.GetString("NoAlertsYet", resourceCulture);
            }
        }
        
        public static string PointsAway {
            get {
                return ResourceManager.GetString("PointsAway", resourceCulture);
            }
        }
        
        public static string PipsAway {
            get {
                return ResourceManager.GetString("PipsAway", resourceCulture);
            }
        }
        
        public static string AlertBuyPrice {
            get {
                return ResourceManager.GetString("AlertBuyPrice", resourceCulture);
            }
        }
        
        public static string AlertSellPrice {
            get {
                return ResourceManager.GetString("AlertSellPrice", resourceCulture);
            }
        }
        
        public static string ManageNotifications {
            get {
                return ResourceManager.GetString("ManageNotifications", resourceCulture);
            }
        }
        
        public static string NotInitializedForPriceAlerts {
            get {
                return ResourceManager.GetString("NotInitializedForPriceAlerts", resourceCulture);
            }
        }
        
        public static string NewApplicationVersionAvailable {
            get {
                return ResourceManager.GetString("NewApplicationVersionAvailable", resourceCulture);
            }
        }
        
        public static string FundingOptions {
            get {
                return ResourceManager.GetString("FundingOptions", resourceCulture);
            }
        }
        
        public static string ResearchAndTradeIdeas {
            get {
                return ResourceManager.GetString("ResearchAndTradeIdeas", resourceCulture);
            }
        }
        
        public static string TradingHistory {
            get {
                return ResourceManager.GetString("TradingHistory", resourceCulture);
            }
        }
        
        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }
        
        public static string MarketAnalysis {
            get {
                return ResourceManager.GetString("MarketAnalysis", resourceCulture);
            }
        }
        
        public static string Research {
            get {
                return ResourceManager.GetString("Research", resourceCulture);
            }
        }
        
        public static string MarketDailyPriceChangePointsNonForex {
            get {
                return ResourceManager.GetString("MarketDailyPriceChangePointsNonForex", resourceCulture);
            }
        }
        
        public static string MarketDailyPriceChangePointsForex {
            get {
                return ResourceManager.GetString("MarketDailyPriceChangePointsForex", resourceCulture);
            }
        }
        
        public static string TradeFailedTitle {
            get {
                return ResourceManager.GetString("TradeFailedTitle", resourceCulture);
            }
        }
        
        public static string OrderFailedTitle {
            get {
                return ResourceManager.GetString("OrderFailedTitle", resourceCulture);
            }
        }
        
        public static string SupportTitle {
            get {
                return ResourceManager.GetString("SupportTitle", resourceCulture);
            }
        }
        
        public static string SupportDescription {
            get {
                return ResourceManager.GetString("SupportDescription", resourceCulture);
            }
        }
        
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        public static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeEquity {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeEquity", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypePnL {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypePnL", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeFxPnL {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeFxPnL", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeAvailableToTrade {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeAvailableToTrade", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeCash {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeCash", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeMargin {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeMargin", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeMarginIndicator {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeMarginIndicator", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeVisible {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeVisible", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeNotVisible {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeNotVisible", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeCryptoValue {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeCryptoValue", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOptionTypeCryptoPnl {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOptionTypeCryptoPnl", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCustomisationViewModelTitle {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCustomisationViewModelTitle", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCustomisationViewModelDescription {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCustomisationViewModelDescription", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCustomisationViewModelPreview {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCustomisationViewModelPreview", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCustomisationViewModelOrderAndVisibilityTitle {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCustomisationViewModelOrderAndVisibilityTitle", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCustomisationViewModelOrderAndVisibilitySubtitle {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCustomisationViewModelOrderAndVisibilitySubtitle", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOAccountOverview {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOAccountOverview", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOEquity {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOEquity", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOPnLFormat {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOPnLFormat", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOPnL {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOPnL", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOFxPnL {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOFxPnL", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewOHeaderPOAvailableToTrade {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewOHeaderPOAvailableToTrade", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOCash {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOCash", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOMargin {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOMargin", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOMarginIndicator {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOMarginIndicator", resourceCulture);
            }
        }
        
        public static string WrapInColorFontFormat {
            get {
                return ResourceManager.GetString("WrapInColorFontFormat", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewHeaderPOCryptoPnLFormat {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewHeaderPOCryptoPnLFormat", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewAccountValue {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewAccountValue", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCashBalance {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCashBalance", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCashBalanceFormat {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCashBalanceFormat", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewUnsettledCash {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewUnsettledCash", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewMarketValue {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewMarketValue", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewAvailableToTradeFull {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewAvailableToTradeFull", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCEPnL {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCEPnL", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCEPnLFormat {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCEPnLFormat", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewNetEquity {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewNetEquity", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewAvailableToTrade {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewAvailableToTrade", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCash {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCash", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewTotalMargin {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewTotalMargin", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewMarginIndicator {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewMarginIndicator", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewWithdrawFundsButton {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewWithdrawFundsButton", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewAddFundsButton {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewAddFundsButton", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewPnl {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewPnl", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewFXPnl {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewFXPnl", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewCryptoBalanceTitle {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewCryptoBalanceTitle", resourceCulture);
            }
        }
        
        public static string PriceAlertsZeroValue {
            get {
                return ResourceManager.GetString("PriceAlertsZeroValue", resourceCulture);
            }
        }
        
        public static string PriceAlertsSameValueFormat {
            get {
                return ResourceManager.GetString("PriceAlertsSameValueFormat", resourceCulture);
            }
        }
        
        public static string PriceAlertsTooHigh {
            get {
                return ResourceManager.GetString("PriceAlertsTooHigh", resourceCulture);
            }
        }
        
        public static string PriceAlertsPastDate {
            get {
                return ResourceManager.GetString("PriceAlertsPastDate", resourceCulture);
            }
        }
        
        public static string PriceAlertsHint {
            get {
                return ResourceManager.GetString("PriceAlertsHint", resourceCulture);
            }
        }
        
        public static string GoodUntil {
            get {
                return ResourceManager.GetString("GoodUntil", resourceCulture);
            }
        }
        
        public static string PriceAlertsDetailsViewModelExpiryCancelledWarning {
            get {
                return ResourceManager.GetString("PriceAlertsDetailsViewModelExpiryCancelledWarning", resourceCulture);
            }
        }
        
        public static string AlertErrorDuringUpdating {
            get {
                return ResourceManager.GetString("AlertErrorDuringUpdating", resourceCulture);
            }
        }
        
        public static string AlertErrorDuringCreating {
            get {
                return ResourceManager.GetString("AlertErrorDuringCreating", resourceCulture);
            }
        }
        
        public static string PriceAlertPlaced {
            get {
                return ResourceManager.GetString("PriceAlertPlaced", resourceCulture);
            }
        }
        
        public static string TradingCentral {
            get {
                return ResourceManager.GetString("TradingCentral", resourceCulture);
            }
        }
        
        public static string Discover {
            get {
                return ResourceManager.GetString("Discover", resourceCulture);
            }
        }
        
        public static string PlatformCustomization {
            get {
                return ResourceManager.GetString("PlatformCustomization", resourceCulture);
            }
        }
        
        public static string TradingPreferences {
            get {
                return ResourceManager.GetString("TradingPreferences", resourceCulture);
            }
        }
        
        public static string Theme {
            get {
                return ResourceManager.GetString("Theme", resourceCulture);
            }
        }
        
        public static string Themes {
            get {
                return ResourceManager.GetString("Themes", resourceCulture);
            }
        }
        
        public static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        public static string Notifications {
            get {
                return ResourceManager.GetString("Notifications", resourceCulture);
            }
        }
        
        public static string InactivityTimeout {
            get {
                return ResourceManager.GetString("InactivityTimeout", resourceCulture);
            }
        }
        
        public static string PriceAlerts {
            get {
                return ResourceManager.GetString("PriceAlerts", resourceCulture);
            }
        }
        
        public static string SelectTheme {
            get {
                return ResourceManager.GetString("SelectTheme", resourceCulture);
            }
        }
        
        public static string SelectThemeAndColor {
            get {
                return ResourceManager.GetString("SelectThemeAndColor", resourceCulture);
            }
        }
        
        public static string TwoFactorAuth {
            get {
                return ResourceManager.GetString("TwoFactorAuth", resourceCulture);
            }
        }
        
        public static string MenuSwitchItemPOPlatformTips {
            get {
                return ResourceManager.GetString("MenuSwitchItemPOPlatformTips", resourceCulture);
            }
        }
        
        public static string MenuSwitchItemPOPlatformTipsDescriptionFormat {
            get {
                return ResourceManager.GetString("MenuSwitchItemPOPlatformTipsDescriptionFormat", resourceCulture);
            }
        }
        
        public static string MenuSwitchItemPOTradeConfirmation {
            get {
                return ResourceManager.GetString("MenuSwitchItemPOTradeConfirmation", resourceCulture);
            }
        }
        
        public static string MenuSwitchItemPOQuickCloseConfirmation {
            get {
                return ResourceManager.GetString("MenuSwitchItemPOQuickCloseConfirmation", resourceCulture);
            }
        }
        
        public static string MenuSwitchItemPOQuickTradeConfirmation {
            get {
                return ResourceManager.GetString("MenuSwitchItemPOQuickTradeConfirmation", resourceCulture);
            }
        }
        
        public static string FxMarketAwayFormat {
            get {
                return ResourceManager.GetString("FxMarketAwayFormat", resourceCulture);
            }
        }
        
        public static string NonFxMarketAwayFormat {
            get {
                return ResourceManager.GetString("NonFxMarketAwayFormat", resourceCulture);
            }
        }
        
        public static string SellOrderDescriptionFormat {
            get {
                return ResourceManager.GetString("SellOrderDescriptionFormat", resourceCulture);
            }
        }
        
        public static string BuyOrderDescriptionFormat {
            get {
                return ResourceManager.GetString("BuyOrderDescriptionFormat", resourceCulture);
            }
        }
        
        public static string ClosedSellPositionDescriptionFormat {
            get {
                return ResourceManager.GetString("ClosedSellPositionDescriptionFormat", resourceCulture);
            }
        }
        
        public static string ClosedBuyPositionDescriptionFormat {
            get {
                return ResourceManager.GetString("ClosedBuyPositionDescriptionFormat", resourceCulture);
            }
        }
        
        public static string ClosedPositionProfitAndLossFormat {
            get {
                return ResourceManager.GetString("ClosedPositionProfitAndLossFormat", resourceCulture);
            }
        }
        
        public static string ClosedSellOrderDescriptionFormat {
            get {
                return ResourceManager.GetString("ClosedSellOrderDescriptionFormat", resourceCulture);
            }
        }
        
        public static string ClosedBuyOrderDescriptionFormat {
            get {
                return ResourceManager.GetString("ClosedBuyOrderDescriptionFormat", resourceCulture);
            }
        }
        
        public static string MarketMoreOptionPlaceTrade {
            get {
                return ResourceManager.GetString("MarketMoreOptionPlaceTrade", resourceCulture);
            }
        }
        
        public static string MarketMoreOptionOpenChart {
            get {
                return ResourceManager.GetString("MarketMoreOptionOpenChart", resourceCulture);
            }
        }
        
        public static string MarketMoreOptionMarketInformation {
            get {
                return ResourceManager.GetString("MarketMoreOptionMarketInformation", resourceCulture);
            }
        }
        
        public static string MarketMoreOptionCreateAlert {
            get {
                return ResourceManager.GetString("MarketMoreOptionCreateAlert", resourceCulture);
            }
        }
        
        public static string PositionClosedSuccessfully {
            get {
                return ResourceManager.GetString("PositionClosedSuccessfully", resourceCulture);
            }
        }
        
        public static string PositionsClosedSuccessfully {
            get {
                return ResourceManager.GetString("PositionsClosedSuccessfully", resourceCulture);
            }
        }
        
        public static string PositionClosedUnsuccessfully {
            get {
                return ResourceManager.GetString("PositionClosedUnsuccessfully", resourceCulture);
            }
        }
        
        public static string PositionsClosedUnsuccessfully {
            get {
                return ResourceManager.GetString("PositionsClosedUnsuccessfully", resourceCulture);
            }
        }
        
        public static string ChartTradeCloseUnsuccessful {
            get {
                return ResourceManager.GetString("ChartTradeCloseUnsuccessful", resourceCulture);
            }
        }
        
        public static string GoToAlerts {
            get {
                return ResourceManager.GetString("GoToAlerts", resourceCulture);
            }
        }
        
        public static string DetailsLabel {
            get {
                return ResourceManager.GetString("DetailsLabel", resourceCulture);
            }
        }
        
        public static string NewsProvidedBy {
            get {
                return ResourceManager.GetString("NewsProvidedBy", resourceCulture);
            }
        }
        
        public static string NewsClickForRestrictions {
            get {
                return ResourceManager.GetString("NewsClickForRestrictions", resourceCulture);
            }
        }
        
        public static string NewArticlesCallToAction {
            get {
                return ResourceManager.GetString("NewArticlesCallToAction", resourceCulture);
            }
        }
        
        public static string JustNow {
            get {
                return ResourceManager.GetString("JustNow", resourceCulture);
            }
        }
        
        public static string IndicativeMarketStatusTitle {
            get {
                return ResourceManager.GetString("IndicativeMarketStatusTitle", resourceCulture);
            }
        }
        
        public static string IndicativeMarketStatusDescription {
            get {
                return ResourceManager.GetString("IndicativeMarketStatusDescription", resourceCulture);
            }
        }
        
        public static string MarketClosedInfoText {
            get {
                return ResourceManager.GetString("MarketClosedInfoText", resourceCulture);
            }
        }
        
        public static string MarketSuspendedInfoText {
            get {
                return ResourceManager.GetString("MarketSuspendedInfoText", resourceCulture);
            }
        }
        
        public static string MarketPhoneOnlyInfoText {
            get {
                return ResourceManager.GetString("MarketPhoneOnlyInfoText", resourceCulture);
            }
        }
        
        public static string MarketPhoneOnlyActionButtonText {
            get {
                return ResourceManager.GetString("MarketPhoneOnlyActionButtonText", resourceCulture);
            }
        }
        
        public static string MarketUnableToTradeActionButtonText {
            get {
                return ResourceManager.GetString("MarketUnableToTradeActionButtonText", resourceCulture);
            }
        }
        
        public static string ColourPalette {
            get {
                return ResourceManager.GetString("ColourPalette", resourceCulture);
            }
        }
        
        public static string Icons {
            get {
                return ResourceManager.GetString("Icons", resourceCulture);
            }
        }
        
        public static string Buttons {
            get {
                return ResourceManager.GetString("Buttons", resourceCulture);
            }
        }
        
        public static string Selectors {
            get {
                return ResourceManager.GetString("Selectors", resourceCulture);
            }
        }
        
        public static string Snackbars {
            get {
                return ResourceManager.GetString("Snackbars", resourceCulture);
            }
        }
        
        public static string SegmentedControls {
            get {
                return ResourceManager.GetString("SegmentedControls", resourceCulture);
            }
        }
        
        public static string Banners {
            get {
                return ResourceManager.GetString("Banners", resourceCulture);
            }
        }
        
        public static string SimulationBar {
            get {
                return ResourceManager.GetString("SimulationBar", resourceCulture);
            }
        }
        
        public static string Dialogs {
            get {
                return ResourceManager.GetString("Dialogs", resourceCulture);
            }
        }
        
        public static string SearchBar {
            get {
                return ResourceManager.GetString("SearchBar", resourceCulture);
            }
        }
        
        public static string TransactionGeneralType_Trade {
            get {
                return ResourceManager.GetString("TransactionGeneralType_Trade", resourceCulture);
            }
        }
        
        public static string TransactionGeneralType_Order {
            get {
                return ResourceManager.GetString("TransactionGeneralType_Order", resourceCulture);
            }
        }
        
        public static string StopLossType_Regular {
            get {
                return ResourceManager.GetString("StopLossType_Regular", resourceCulture);
            }
        }
        
        public static string StopLossType_Trailing {
            get {
                return ResourceManager.GetString("StopLossType_Trailing", resourceCulture);
            }
        }
        
        public static string StopLossType_Guaranteed {
            get {
                return ResourceManager.GetString("StopLossType_Guaranteed", resourceCulture);
            }
        }
        
        public static string TradeTicketV2_NumberOfSharesPlaceholder {
            get {
                return ResourceManager.GetString("TradeTicketV2_NumberOfSharesPlaceholder", resourceCulture);
            }
        }
        
        public static string TradeTicketV2_Quantity {
            get {
                return ResourceManager.GetString("TradeTicketV2_Quantity", resourceCulture);
            }
        }
        
        public static string TradeTicketV2_QuantityPlaceholder {
            get {
                return ResourceManager.GetString("TradeTicketV2_QuantityPlaceholder", resourceCulture);
            }
        }
        
        public static string TradeTicketV2StopLimit_PricePlaceholder {
            get {
                return ResourceManager.GetString("TradeTicketV2StopLimit_PricePlaceholder", resourceCulture);
            }
        }
        
        public static string TradeTicketV2StopLimit_Price {
            get {
                return ResourceManager.GetString("TradeTicketV2StopLimit_Price", resourceCulture);
            }
        }
        
        public static string MarketOrderQuantityType_NumberOfShares {
            get {
                return ResourceManager.GetString("MarketOrderQuantityType_NumberOfShares", resourceCulture);
            }
        }
        
        public static string MarketOrderQuantityType_NotionalValue {
            get {
                return ResourceManager.GetString("MarketOrderQuantityType_NotionalValue", resourceCulture);
            }
        }
        
        public static string TradeTicketMarketOrderPO_QuantityPlaceholderValue {
            get {
                return ResourceManager.GetString("TradeTicketMarketOrderPO_QuantityPlaceholderValue", resourceCulture);
            }
        }
        
        public static string TradeTicketMarketOrderPO_EstimatedQuantity {
            get {
                return ResourceManager.GetString("TradeTicketMarketOrderPO_EstimatedQuantity", resourceCulture);
            }
        }
        
        public static string TradeTicketMarketOrderPO_EstimatedValue {
            get {
                return ResourceManager.GetString("TradeTicketMarketOrderPO_EstimatedValue", resourceCulture);
            }
        }
        
        public static string AlertExpiry_GTC {
            get {
                return ResourceManager.GetString("AlertExpiry_GTC", resourceCulture);
            }
        }
        
        public static string AlertExpiry_GTD {
            get {
                return ResourceManager.GetString("AlertExpiry_GTD", resourceCulture);
            }
        }
        
        public static string TextInputs {
            get {
                return ResourceManager.GetString("TextInputs", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle1 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle1", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle2 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle2", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle3 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle3", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle4 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle4", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle5 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle5", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle6 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle6", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputTitle7 {
            get {
                return ResourceManager.GetString("UILibraryTextInputTitle7", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder1 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder1", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder2 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder2", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder3 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder3", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder4 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder4", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder5 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder5", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder6 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder6", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputPlaceholder7 {
            get {
                return ResourceManager.GetString("UILibraryTextInputPlaceholder7", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputHint1 {
            get {
                return ResourceManager.GetString("UILibraryTextInputHint1", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputHint2 {
            get {
                return ResourceManager.GetString("UILibraryTextInputHint2", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputHint3 {
            get {
                return ResourceManager.GetString("UILibraryTextInputHint3", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputHint4 {
            get {
                return ResourceManager.GetString("UILibraryTextInputHint4", resourceCulture);
            }
        }
        
        public static string UILibraryTextInputHint5 {
            get {
                return ResourceManager.GetString("UILibraryTextInputHint5", resourceCulture);
            }
        }
        
        public static string UILibraryDecimalValueError {
            get {
                return ResourceManager.GetString("UILibraryDecimalValueError", resourceCulture);
            }
        }
        
        public static string UILibraryAError {
            get {
                return ResourceManager.GetString("UILibraryAError", resourceCulture);
            }
        }
        
        public static string UILibraryPasswordError {
            get {
                return ResourceManager.GetString("UILibraryPasswordError", resourceCulture);
            }
        }
        
        public static string UILibraryProfitLossError {
            get {
                return ResourceManager.GetString("UILibraryProfitLossError", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_Normal {
            get {
                return ResourceManager.GetString("MarketStatusSummary_Normal", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_Indicative {
            get {
                return ResourceManager.GetString("MarketStatusSummary_Indicative", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_PhoneOnly {
            get {
                return ResourceManager.GetString("MarketStatusSummary_PhoneOnly", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_Suspended {
            get {
                return ResourceManager.GetString("MarketStatusSummary_Suspended", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_Closed {
            get {
                return ResourceManager.GetString("MarketStatusSummary_Closed", resourceCulture);
            }
        }
        
        public static string MarketStatusSummary_Unknown {
            get {
                return ResourceManager.GetString("MarketStatusSummary_Unknown", resourceCulture);
            }
        }
        
        public static string FxMarketAway {
            get {
                return ResourceManager.GetString("FxMarketAway", resourceCulture);
            }
        }
        
        public static string NonFxMarketAway {
            get {
                return ResourceManager.GetString("NonFxMarketAway", resourceCulture);
            }
        }
        
        public static string Accordions {
            get {
                return ResourceManager.GetString("Accordions", resourceCulture);
            }
        }
        
        public static string Favourite {
            get {
                return ResourceManager.GetString("Favourite", resourceCulture);
            }
        }
        
        public static string OpenADemoAccount {
            get {
                return ResourceManager.GetString("OpenADemoAccount", resourceCulture);
            }
        }
        
        public static string OpenAStandardAccount {
            get {
                return ResourceManager.GetString("OpenAStandardAccount", resourceCulture);
            }
        }
        
        public static string OpenADMAAccount {
            get {
                return ResourceManager.GetString("OpenADMAAccount", resourceCulture);
            }
        }
        
        public static string OpenASTPProAccount {
            get {
                return ResourceManager.GetString("OpenASTPProAccount", resourceCulture);
            }
        }
        
        public static string OpenACommissionAccount {
            get {
                return ResourceManager.GetString("OpenACommissionAccount", resourceCulture);
            }
        }
        
        public static string OpenAMT4Account {
            get {
                return ResourceManager.GetString("OpenAMT4Account", resourceCulture);
            }
        }
        
        public static string OpenAMT5Account {
            get {
                return ResourceManager.GetString("OpenAMT5Account", resourceCulture);
            }
        }
        
        public static string OpenADemoMT4Account {
            get {
                return ResourceManager.GetString("OpenADemoMT4Account", resourceCulture);
            }
        }
        
        public static string OpenADemoMT5Account {
            get {
                return ResourceManager.GetString("OpenADemoMT5Account", resourceCulture);
            }
        }
        
        public static string RotateDeviceToPortraitToGoBack {
            get {
                return ResourceManager.GetString("RotateDeviceToPortraitToGoBack", resourceCulture);
            }
        }
        
        public static string EnablePushNotificationsMessage {
            get {
                return ResourceManager.GetString("EnablePushNotificationsMessage", resourceCulture);
            }
        }
        
        public static string GoToSettings {
            get {
                return ResourceManager.GetString("GoToSettings", resourceCulture);
            }
        }
        
        public static string NoThankYou {
            get {
                return ResourceManager.GetString("NoThankYou", resourceCulture);
            }
        }
        
        public static string PriceAlertNotificationsAreOff {
            get {
                return ResourceManager.GetString("PriceAlertNotificationsAreOff", resourceCulture);
            }
        }
        
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        public static string ChartSettings {
            get {
                return ResourceManager.GetString("ChartSettings", resourceCulture);
            }
        }
        
        public static string ChartType_Bar {
            get {
                return ResourceManager.GetString("ChartType_Bar", resourceCulture);
            }
        }
        
        public static string ChartType_Candles {
            get {
                return ResourceManager.GetString("ChartType_Candles", resourceCulture);
            }
        }
        
        public static string ChartType_Line {
            get {
                return ResourceManager.GetString("ChartType_Line", resourceCulture);
            }
        }
        
        public static string ChartType_Area {
            get {
                return ResourceManager.GetString("ChartType_Area", resourceCulture);
            }
        }
        
        public static string ChartType_Renko {
            get {
                return ResourceManager.GetString("ChartType_Renko", resourceCulture);
            }
        }
        
        public static string ChartType_Kagi {
            get {
                return ResourceManager.GetString("ChartType_Kagi", resourceCulture);
            }
        }
        
        public static string ChartType_PointAndFigure {
            get {
                return ResourceManager.GetString("ChartType_PointAndFigure", resourceCulture);
            }
        }
        
        public static string ChartType_LineBreak {
            get {
                return ResourceManager.GetString("ChartType_LineBreak", resourceCulture);
            }
        }
        
        public static string ChartType_HeikinAshi {
            get {
                return ResourceManager.GetString("ChartType_HeikinAshi", resourceCulture);
            }
        }
        
        public static string ChartType_HollowCandles {
            get {
                return ResourceManager.GetString("ChartType_HollowCandles", resourceCulture);
            }
        }
        
        public static string ChartType_Baseline {
            get {
                return ResourceManager.GetString("ChartType_Baseline", resourceCulture);
            }
        }
        
        public static string PriceType_Mid {
            get {
                return ResourceManager.GetString("PriceType_Mid", resourceCulture);
            }
        }
        
        public static string PriceType_Bid {
            get {
                return ResourceManager.GetString("PriceType_Bid", resourceCulture);
            }
        }
        
        public static string PriceType_Ask {
            get {
                return ResourceManager.GetString("PriceType_Ask", resourceCulture);
            }
        }
        
        public static string TimeFrame_OneMinute {
            get {
                return ResourceManager.GetString("TimeFrame_OneMinute", resourceCulture);
            }
        }
        
        public static string TimeFrame_TwoMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_TwoMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_ThreeMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_ThreeMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_FiveMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_FiveMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_TenMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_TenMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_FifteenMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_FifteenMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_ThirtyMinutes {
            get {
                return ResourceManager.GetString("TimeFrame_ThirtyMinutes", resourceCulture);
            }
        }
        
        public static string TimeFrame_OneHour {
            get {
                return ResourceManager.GetString("TimeFrame_OneHour", resourceCulture);
            }
        }
        
        public static string TimeFrame_TwoHours {
            get {
                return ResourceManager.GetString("TimeFrame_TwoHours", resourceCulture);
            }
        }
        
        public static string TimeFrame_FourHours {
            get {
                return ResourceManager.GetString("TimeFrame_FourHours", resourceCulture);
            }
        }
        
        public static string TimeFrame_EightHours {
            get {
                return ResourceManager.GetString("TimeFrame_EightHours", resourceCulture);
            }
        }
        
        public static string TimeFrame_Daily {
            get {
                return ResourceManager.GetString("TimeFrame_Daily", resourceCulture);
            }
        }
        
        public static string TimeFrame_Weekly {
            get {
                return ResourceManager.GetString("TimeFrame_Weekly", resourceCulture);
            }
        }
        
        public static string TimeFrame_Monthly {
            get {
                return ResourceManager.GetString("TimeFrame_Monthly", resourceCulture);
            }
        }
        
        public static string MarketOverviewViewModelMoreActionsMenuTitle {
            get {
                return ResourceManager.GetString("MarketOverviewViewModelMoreActionsMenuTitle", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSectionsDefaultSettings {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSectionsDefaultSettings", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSectionsFullScreenChartOptions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSectionsFullScreenChartOptions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSectionsSimpleChartOptions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSectionsSimpleChartOptions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsFullScreenShowPositions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsFullScreenShowPositions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsFullScreenShowNetPositions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsFullScreenShowNetPositions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsFullScreenShowOrders {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsFullScreenShowOrders", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsSimpleShowPositions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsSimpleShowPositions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsSimpleShowNetPositions {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsSimpleShowNetPositions", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsSimpleShowOrders {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsSimpleShowOrders", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsDefaultChartType {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsDefaultChartType", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsDefaultTimeFrame {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsDefaultTimeFrame", resourceCulture);
            }
        }
        
        public static string ChartSettingsViewModelSettingsDefaultPriceType {
            get {
                return ResourceManager.GetString("ChartSettingsViewModelSettingsDefaultPriceType", resourceCulture);
            }
        }
        
        public static string ChartSettingsFooterText {
            get {
                return ResourceManager.GetString("ChartSettingsFooterText", resourceCulture);
            }
        }
        
        public static string NoApplyForAccountPossibleMessage {
            get {
                return ResourceManager.GetString("NoApplyForAccountPossibleMessage", resourceCulture);
            }
        }
        
        public static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        public static string AccountOptionsTitle {
            get {
                return ResourceManager.GetString("AccountOptionsTitle", resourceCulture);
            }
        }
        
        public static string AccountTypesTitle {
            get {
                return ResourceManager.GetString("AccountTypesTitle", resourceCulture);
            }
        }
        
        public static string DemoAccountTitle {
            get {
                return ResourceManager.GetString("DemoAccountTitle", resourceCulture);
            }
        }
        
        public static string DemoAccountDescription {
            get {
                return ResourceManager.GetString("DemoAccountDescription", resourceCulture);
            }
        }
        
        public static string DemoAccountButton {
            get {
                return ResourceManager.GetString("DemoAccountButton", resourceCulture);
            }
        }
        
        public static string SelectDemoAccountType {
            get {
                return ResourceManager.GetString("SelectDemoAccountType", resourceCulture);
            }
        }
        
        public static string DemoAccountTypesTitle {
            get {
                return ResourceManager.GetString("DemoAccountTypesTitle", resourceCulture);
            }
        }
        
        public static string CreateDemoButton {
            get {
                return ResourceManager.GetString("CreateDemoButton", resourceCulture);
            }
        }
        
        public static string LiveAccountTitle {
            get {
                return ResourceManager.GetString("LiveAccountTitle", resourceCulture);
            }
        }
        
        public static string LiveAccountDescription {
            get {
                return ResourceManager.GetString("LiveAccountDescription", resourceCulture);
            }
        }
        
        public static string LiveAccountDescriptionCanada {
            get {
                return ResourceManager.GetString("LiveAccountDescriptionCanada", resourceCulture);
            }
        }
        
        public static string LiveAccountDescriptionUS {
            get {
                return ResourceManager.GetString("LiveAccountDescriptionUS", resourceCulture);
            }
        }
        
        public static string LiveAccountButton {
            get {
                return ResourceManager.GetString("LiveAccountButton", resourceCulture);
            }
        }
        
        public static string AccountTypesDescription {
            get {
                return ResourceManager.GetString("AccountTypesDescription", resourceCulture);
            }
        }
        
        public static string SelectAccountType {
            get {
                return ResourceManager.GetString("SelectAccountType", resourceCulture);
            }
        }
        
        public static string StartApplication {
            get {
                return ResourceManager.GetString("StartApplication", resourceCulture);
            }
        }
        
        public static string StandardAccountTitle {
            get {
                return ResourceManager.GetString("StandardAccountTitle", resourceCulture);
            }
        }
        
        public static string StandardAccountDescription {
            get {
                return ResourceManager.GetString("StandardAccountDescription", resourceCulture);
            }
        }
        
        public static string CommissionAccountTitle {
            get {
                return ResourceManager.GetString("CommissionAccountTitle", resourceCulture);
            }
        }
        
        public static string CommissionAccountDescription {
            get {
                return ResourceManager.GetString("CommissionAccountDescription", resourceCulture);
            }
        }
        
        public static string STPProAccountTitle {
            get {
                return ResourceManager.GetString("STPProAccountTitle", resourceCulture);
            }
        }
        
        public static string DirectMarketAccessAccountTitle {
            get {
                return ResourceManager.GetString("DirectMarketAccessAccountTitle", resourceCulture);
            }
        }
        
        public static string DirectMarketAccessAccountDescription {
            get {
                return ResourceManager.GetString("DirectMarketAccessAccountDescription", resourceCulture);
            }
        }
        
        public static string AreYouSure {
            get {
                return ResourceManager.GetString("AreYouSure", resourceCulture);
            }
        }
        
        public static string CloseApplyForAccountMessage {
            get {
                return ResourceManager.GetString("CloseApplyForAccountMessage", resourceCulture);
            }
        }
        
        public static string CloseApplicationButton {
            get {
                return ResourceManager.GetString("CloseApplicationButton", resourceCulture);
            }
        }
        
        public static string ContinueApplicationButton {
            get {
                return ResourceManager.GetString("ContinueApplicationButton", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticateTitle {
            get {
                return ResourceManager.GetString("BiometricAuthenticateTitle", resourceCulture);
            }
        }
        
        public static string BiometricAuthenticateMessage {
            get {
                return ResourceManager.GetString("BiometricAuthenticateMessage", resourceCulture);
            }
        }
        
        public static string DefaultWatchlistName {
            get {
                return ResourceManager.GetString("DefaultWatchlistName", resourceCulture);
            }
        }
        
        public static string OrderAlertNotification {
            get {
                return ResourceManager.GetString("OrderAlertNotification", resourceCulture);
            }
        }
        
        public static string OrderAlertPushNotification {
            get {
                return ResourceManager.GetString("OrderAlertPushNotification", resourceCulture);
            }
        }
        
        public static string DeleteOrderError {
            get {
                return ResourceManager.GetString("DeleteOrderError", resourceCulture);
            }
        }
        
        public static string QuickClosePositionConfirmationMessage {
            get {
                return ResourceManager.GetString("QuickClosePositionConfirmationMessage", resourceCulture);
            }
        }
        
        public static string QuickClosePositionCantBeClosed {
            get {
                return ResourceManager.GetString("QuickClosePositionCantBeClosed", resourceCulture);
            }
        }
        
        public static string QuickClosePositionMarketClosed {
            get {
                return ResourceManager.GetString("QuickClosePositionMarketClosed", resourceCulture);
            }
        }
        
        public static string QuickClosePositionMarketPhoneOnly {
            get {
                return ResourceManager.GetString("QuickClosePositionMarketPhoneOnly", resourceCulture);
            }
        }
        
        public static string CloseAllPositions {
            get {
                return ResourceManager.GetString("CloseAllPositions", resourceCulture);
            }
        }
        
        public static string CancelAllOrders {
            get {
                return ResourceManager.GetString("CancelAllOrders", resourceCulture);
            }
        }
        
        public static string AreYouSureToCloseAllPositions {
            get {
                return ResourceManager.GetString("AreYouSureToCloseAllPositions", resourceCulture);
            }
        }
        
        public static string AreYouSureToDeleteAllOrders {
            get {
                return ResourceManager.GetString("AreYouSureToDeleteAllOrders", resourceCulture);
            }
        }
        
        public static string AllPositionsClosedSuccessfully {
            get {
                return ResourceManager.GetString("AllPositionsClosedSuccessfully", resourceCulture);
            }
        }
        
        public static string AllOrdersWereDeletedSuccessfully {
            get {
                return ResourceManager.GetString("AllOrdersWereDeletedSuccessfully", resourceCulture);
            }
        }
        
        public static string SomePositionsWereNotClosed {
            get {
                return ResourceManager.GetString("SomePositionsWereNotClosed", resourceCulture);
            }
        }
        
        public static string SomeOrdersWereNotDeleted {
            get {
                return ResourceManager.GetString("SomeOrdersWereNotDeleted", resourceCulture);
            }
        }
        
        public static string CloseAll {
            get {
                return ResourceManager.GetString("CloseAll", resourceCulture);
            }
        }
        
        public static string DeleteAll {
            get {
                return ResourceManager.GetString("DeleteAll", resourceCulture);
            }
        }
        
        public static string ResetYourPassword {
            get {
                return ResourceManager.GetString("ResetYourPassword", resourceCulture);
            }
        }
        
        public static string SpotlightSkip {
            get {
                return ResourceManager.GetString("SpotlightSkip", resourceCulture);
            }
        }
        
        public static string SpotlightNext {
            get {
                return ResourceManager.GetString("SpotlightNext", resourceCulture);
            }
        }
        
        public static string SpotlightDone {
            get {
                return ResourceManager.GetString("SpotlightDone", resourceCulture);
            }
        }
        
        public static string SpotlightMarketsSwipeTitle {
            get {
                return ResourceManager.GetString("SpotlightMarketsSwipeTitle", resourceCulture);
            }
        }
        
        public static string SpotlightMarketsSwipeDescription {
            get {
                return ResourceManager.GetString("SpotlightMarketsSwipeDescription", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketActionMenuTitle {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketActionMenuTitle", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketActionMenuDescription {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketActionMenuDescription", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketMiniChartTitle {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketMiniChartTitle", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketMiniChartDescription {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketMiniChartDescription", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketTradeDirectionTitle {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketTradeDirectionTitle", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketTradeDirectionDescription {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketTradeDirectionDescription", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketQuantityTitle {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketQuantityTitle", resourceCulture);
            }
        }
        
        public static string SpotlightTradeTicketQuantityDescription {
            get {
                return ResourceManager.GetString("SpotlightTradeTicketQuantityDescription", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioSwipeTitle {
            get {
                return ResourceManager.GetString("SpotlightPortfolioSwipeTitle", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioSwipeDescription {
            get {
                return ResourceManager.GetString("SpotlightPortfolioSwipeDescription", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioNetPositionsTitle {
            get {
                return ResourceManager.GetString("SpotlightPortfolioNetPositionsTitle", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioNetPositionsDescription {
            get {
                return ResourceManager.GetString("SpotlightPortfolioNetPositionsDescription", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioClosedPositionsTitle {
            get {
                return ResourceManager.GetString("SpotlightPortfolioClosedPositionsTitle", resourceCulture);
            }
        }
        
        public static string SpotlightPortfolioClosedPositionsDescription {
            get {
                return ResourceManager.GetString("SpotlightPortfolioClosedPositionsDescription", resourceCulture);
            }
        }
        
        public static string SpotlightMoreMenuAddFundsTitle {
            get {
                return ResourceManager.GetString("SpotlightMoreMenuAddFundsTitle", resourceCulture);
            }
        }
        
        public static string SpotlightMoreMenuAddFundsDescription {
            get {
                return ResourceManager.GetString("SpotlightMoreMenuAddFundsDescription", resourceCulture);
            }
        }
        
        public static string SpotlightMoreMenuCFOHeaderTitle {
            get {
                return ResourceManager.GetString("SpotlightMoreMenuCFOHeaderTitle", resourceCulture);
            }
        }
        
        public static string SpotlightMoreMenuCFOHeaderDescription {
            get {
                return ResourceManager.GetString("SpotlightMoreMenuCFOHeaderDescription", resourceCulture);
            }
        }
        
        public static string SpotlightCFOSettingsTitle {
            get {
                return ResourceManager.GetString("SpotlightCFOSettingsTitle", resourceCulture);
            }
        }
        
        public static string SpotlightCFOSettingsDescription {
            get {
                return ResourceManager.GetString("SpotlightCFOSettingsDescription", resourceCulture);
            }
        }
        
        public static string SpotlightProductPageMaximizeChartTitle {
            get {
                return ResourceManager.GetString("SpotlightProductPageMaximizeChartTitle", resourceCulture);
            }
        }
        
        public static string SpotlightProductPageMaximizeChartDescription {
            get {
                return ResourceManager.GetString("SpotlightProductPageMaximizeChartDescription", resourceCulture);
            }
        }
        
        public static string SpotlightPriceAlertsActionMenuTitle {
            get {
                return ResourceManager.GetString("SpotlightPriceAlertsActionMenuTitle", resourceCulture);
            }
        }
        
        public static string SpotlightPriceAlertsActionMenuDescription {
            get {
                return ResourceManager.GetString("SpotlightPriceAlertsActionMenuDescription", resourceCulture);
            }
        }
        
        public static string SpotlightFullScreenChartLandscapeTitle {
            get {
                return ResourceManager.GetString("SpotlightFullScreenChartLandscapeTitle", resourceCulture);
            }
        }
        
        public static string SpotlightFullScreenChartLandscapeDescription {
            get {
                return ResourceManager.GetString("SpotlightFullScreenChartLandscapeDescription", resourceCulture);
            }
        }
        
        public static string SpotlightWatchlistDetailsSwipeTitle {
            get {
                return ResourceManager.GetString("SpotlightWatchlistDetailsSwipeTitle", resourceCulture);
            }
        }
        
        public static string SpotlightWatchlistDetailsSwipeDescription {
            get {
                return ResourceManager.GetString("SpotlightWatchlistDetailsSwipeDescription", resourceCulture);
            }
        }
        
        public static string OrderNotFilled {
            get {
                return ResourceManager.GetString("OrderNotFilled", resourceCulture);
            }
        }
        
        public static string ErrorWhilePlacingTradeMessage {
            get {
                return ResourceManager.GetString("ErrorWhilePlacingTradeMessage", resourceCulture);
            }
        }
        
        public static string Licenses {
            get {
                return ResourceManager.GetString("Licenses", resourceCulture);
            }
        }
        
        public static string ReadLicenseText {
            get {
                return ResourceManager.GetString("ReadLicenseText", resourceCulture);
            }
        }
        
        public static string WelcomeView {
            get {
                return ResourceManager.GetString("WelcomeView", resourceCulture);
            }
        }
        
        public static string WelcomeCTA {
            get {
                return ResourceManager.GetString("WelcomeCTA", resourceCulture);
            }
        }
        
        public static string WelcomeOpenAccountButton {
            get {
                return ResourceManager.GetString("WelcomeOpenAccountButton", resourceCulture);
            }
        }
        
        public static string WelcomeOpenDemoAccountButton {
            get {
                return ResourceManager.GetString("WelcomeOpenDemoAccountButton", resourceCulture);
            }
        }
        
        public static string WelcomeLogInButton {
            get {
                return ResourceManager.GetString("WelcomeLogInButton", resourceCulture);
            }
        }
        
        public static string QuickTradingQuantityPlaceholder {
            get {
                return ResourceManager.GetString("QuickTradingQuantityPlaceholder", resourceCulture);
            }
        }
        
        public static string PopupSaveButtonTitle {
            get {
                return ResourceManager.GetString("PopupSaveButtonTitle", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetEnableQuickTrading {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetEnableQuickTrading", resourceCulture);
            }
        }
        
        public static string EditWatchlistActionSheetDisableQuickTrading {
            get {
                return ResourceManager.GetString("EditWatchlistActionSheetDisableQuickTrading", resourceCulture);
            }
        }
        
        public static string QuickTradingEnabledBanner {
            get {
                return ResourceManager.GetString("QuickTradingEnabledBanner", resourceCulture);
            }
        }
        
        public static string TradeConfirmationsDialogTitle {
            get {
                return ResourceManager.GetString("TradeConfirmationsDialogTitle", resourceCulture);
            }
        }
        
        public static string TradeConfirmationsDialogSubtitle {
            get {
                return ResourceManager.GetString("TradeConfirmationsDialogSubtitle", resourceCulture);
            }
        }
        
        public static string TradeConfirmationsDialogMessage {
            get {
                return ResourceManager.GetString("TradeConfirmationsDialogMessage", resourceCulture);
            }
        }
        
        public static string SetUpViewModelSkipForNow {
            get {
                return ResourceManager.GetString("SetUpViewModelSkipForNow", resourceCulture);
            }
        }
        
        public static string PlatformTooltipsSetUpViewModelEnable {
            get {
                return ResourceManager.GetString("PlatformTooltipsSetUpViewModelEnable", resourceCulture);
            }
        }
        
        public static string PlatformTooltipsSetUpViewModelHeadline {
            get {
                return ResourceManager.GetString("PlatformTooltipsSetUpViewModelHeadline", resourceCulture);
            }
        }
        
        public static string PlatformTooltipsSetUpViewModelSubheadlineFormat {
            get {
                return ResourceManager.GetString("PlatformTooltipsSetUpViewModelSubheadlineFormat", resourceCulture);
            }
        }
        
        public static string ChasingReturns {
            get {
                return ResourceManager.GetString("ChasingReturns", resourceCulture);
            }
        }
        
        public static string FeedbackViewModelTitle {
            get {
                return ResourceManager.GetString("FeedbackViewModelTitle", resourceCulture);
            }
        }
        
        public static string FeedbackViewModelHeadline {
            get {
                return ResourceManager.GetString("FeedbackViewModelHeadline", resourceCulture);
            }
        }
        
        public static string FeedbackViewModelSubheadline {
            get {
                return ResourceManager.GetString("FeedbackViewModelSubheadline", resourceCulture);
            }
        }
        
        public static string FeedbackViewModelHint {
            get {
                return ResourceManager.GetString("FeedbackViewModelHint", resourceCulture);
            }
        }
        
        public static string FeedbackViewModelSendFeedback {
            get {
                return ResourceManager.GetString("FeedbackViewModelSendFeedback", resourceCulture);
            }
        }
        
        public static string SupportViewModelFeedbackSentSnackbar {
            get {
                return ResourceManager.GetString("SupportViewModelFeedbackSentSnackbar", resourceCulture);
            }
        }
        
        public static string ProcessingRequest {
            get {
                return ResourceManager.GetString("ProcessingRequest", resourceCulture);
            }
        }
        
        public static string PleaseWait {
            get {
                return ResourceManager.GetString("PleaseWait", resourceCulture);
            }
        }
        
        public static string MarketPhoneOnlyOnQuickTrade {
            get {
                return ResourceManager.GetString("MarketPhoneOnlyOnQuickTrade", resourceCulture);
            }
        }
        
        public static string MarketClosedOnQuickTrade {
            get {
                return ResourceManager.GetString("MarketClosedOnQuickTrade", resourceCulture);
            }
        }
        
        public static string MarketSuspendedOnQuickTrade {
            get {
                return ResourceManager.GetString("MarketSuspendedOnQuickTrade", resourceCulture);
            }
        }
        
        public static string TradeFilled {
            get {
                return ResourceManager.GetString("TradeFilled", resourceCulture);
            }
        }
        
        public static string Bought {
            get {
                return ResourceManager.GetString("Bought", resourceCulture);
            }
        }
        
        public static string Sold {
            get {
                return ResourceManager.GetString("Sold", resourceCulture);
            }
        }
        
        public static string SaveClientPreferenceActionErrorMessage {
            get {
                return ResourceManager.GetString("SaveClientPreferenceActionErrorMessage", resourceCulture);
            }
        }
        
        public static string OrderReceived {
            get {
                return ResourceManager.GetString("OrderReceived", resourceCulture);
            }
        }
        
        public static string TradeInfo {
            get {
                return ResourceManager.GetString("TradeInfo", resourceCulture);
            }
        }
        
        public static string PositionInfo {
            get {
                return ResourceManager.GetString("PositionInfo", resourceCulture);
            }
        }
        
        public static string EntryPrice {
            get {
                return ResourceManager.GetString("EntryPrice", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string PartClose {
            get {
                return ResourceManager.GetString("PartClose", resourceCulture);
            }
        }
        
        public static string FullClose {
            get {
                return ResourceManager.GetString("FullClose", resourceCulture);
            }
        }
        
        public static string NewPositionQty {
            get {
                return ResourceManager.GetString("NewPositionQty", resourceCulture);
            }
        }
        
        public static string InboxCampaignsViewModelTitle {
            get {
                return ResourceManager.GetString("InboxCampaignsViewModelTitle", resourceCulture);
            }
        }
        
        public static string InboxCampaignsViewModelNoMessages {
            get {
                return ResourceManager.GetString("InboxCampaignsViewModelNoMessages", resourceCulture);
            }
        }
        
        public static string InboxCampaignsViewModelBusyMessage {
            get {
                return ResourceManager.GetString("InboxCampaignsViewModelBusyMessage", resourceCulture);
            }
        }
        
        public static string InboxCampaignsViewModelRemovedMessageSnackbarMessage {
            get {
                return ResourceManager.GetString("InboxCampaignsViewModelRemovedMessageSnackbarMessage", resourceCulture);
            }
        }
        
        public static string InboxCampaignViewModelTitle {
            get {
                return ResourceManager.GetString("InboxCampaignViewModelTitle", resourceCulture);
            }
        }
        
        public static string NetPosition {
            get {
                return ResourceManager.GetString("NetPosition", resourceCulture);
            }
        }
        
        public static string TransactionServerError {
            get {
                return ResourceManager.GetString("TransactionServerError", resourceCulture);
            }
        }
        
        public static string EmptyTransactionError {
            get {
                return ResourceManager.GetString("EmptyTransactionError", resourceCulture);
            }
        }
        
        public static string UnreadInboxCampaignsGoToInbox {
            get {
                return ResourceManager.GetString("UnreadInboxCampaignsGoToInbox", resourceCulture);
            }
        }
        
        public static string UnreadInboxCampaignsNoMessages {
            get {
                return ResourceManager.GetString("UnreadInboxCampaignsNoMessages", resourceCulture);
            }
        }
        
        public static string UnreadInboxCampaignsOneMessage {
            get {
                return ResourceManager.GetString("UnreadInboxCampaignsOneMessage", resourceCulture);
            }
        }
        
        public static string UnreadInboxCampaignsMultipleMessagesFormat {
            get {
                return ResourceManager.GetString("UnreadInboxCampaignsMultipleMessagesFormat", resourceCulture);
            }
        }
        
        public static string Commissions {
            get {
                return ResourceManager.GetString("Commissions", resourceCulture);
            }
        }
        
        public static string SpreadCost {
            get {
                return ResourceManager.GetString("SpreadCost", resourceCulture);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        public static string OrderCancellationError {
            get {
                return ResourceManager.GetString("OrderCancellationError", resourceCulture);
            }
        }
        
        public static string AccountSwitchedSuccessfully {
            get {
                return ResourceManager.GetString("AccountSwitchedSuccessfully", resourceCulture);
            }
        }
        
        public static string AccountSwitchedFailed {
            get {
                return ResourceManager.GetString("AccountSwitchedFailed", resourceCulture);
            }
        }
        
        public static string KVPSpoofing {
            get {
                return ResourceManager.GetString("KVPSpoofing", resourceCulture);
            }
        }
        
        public static string KVPValue {
            get {
                return ResourceManager.GetString("KVPValue", resourceCulture);
            }
        }
        
        public static string UpdateAccountInformation {
            get {
                return ResourceManager.GetString("UpdateAccountInformation", resourceCulture);
            }
        }
        
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ContactPreferences {
            get {
                return ResourceManager.GetString("ContactPreferences", resourceCulture);
            }
        }
        
        public static string DisableConfirmationPreferenceDialogHeader {
            get {
                return ResourceManager.GetString("DisableConfirmationPreferenceDialogHeader", resourceCulture);
            }
        }
        
        public static string DisableConfirmationPreferenceDialogMessage {
            get {
                return ResourceManager.GetString("DisableConfirmationPreferenceDialogMessage", resourceCulture);
            }
        }
        
        public static string NotNow {
            get {
                return ResourceManager.GetString("NotNow", resourceCulture);
            }
        }
        
        public static string LearnMore {
            get {
                return ResourceManager.GetString("LearnMore", resourceCulture);
            }
        }
        
        public static string DocumentVerification {
            get {
                return ResourceManager.GetString("DocumentVerification", resourceCulture);
            }
        }
        
        public static string DefaultNIGOMessageTitle {
            get {
                return ResourceManager.GetString("DefaultNIGOMessageTitle", resourceCulture);
            }
        }
        
        public static string DefaultNIGOMessageBody {
            get {
                return ResourceManager.GetString("DefaultNIGOMessageBody", resourceCulture);
            }
        }
        
        public static string DefaultNIGOLoginMessageTitle {
            get {
                return ResourceManager.GetString("DefaultNIGOLoginMessageTitle", resourceCulture);
            }
        }
        
        public static string DefaultNIGOLoginMessageBody {
            get {
                return ResourceManager.GetString("DefaultNIGOLoginMessageBody", resourceCulture);
            }
        }
        
        public static string GetStarted {
            get {
                return ResourceManager.GetString("GetStarted", resourceCulture);
            }
        }
        
        public static string SmartSignals {
            get {
                return ResourceManager.GetString("SmartSignals", resourceCulture);
            }
        }
        
        public static string DefaultHedgeSetting {
            get {
                return ResourceManager.GetString("DefaultHedgeSetting", resourceCulture);
            }
        }
        
        public static string ConfirmationTitleEnableHedgeByDefault {
            get {
                return ResourceManager.GetString("ConfirmationTitleEnableHedgeByDefault", resourceCulture);
            }
        }
        
        public static string ConfirmationMessageEnableHedgeByDefault {
            get {
                return ResourceManager.GetString("ConfirmationMessageEnableHedgeByDefault", resourceCulture);
            }
        }
        
        public static string ConfirmationTitleDisableTradeConfirmation {
            get {
                return ResourceManager.GetString("ConfirmationTitleDisableTradeConfirmation", resourceCulture);
            }
        }
        
        public static string ConfirmationTitleDisableQuickTradeConfirmation {
            get {
                return ResourceManager.GetString("ConfirmationTitleDisableQuickTradeConfirmation", resourceCulture);
            }
        }
        
        public static string ConfirmationTitleDisableQuickCloseConfirmation {
            get {
                return ResourceManager.GetString("ConfirmationTitleDisableQuickCloseConfirmation", resourceCulture);
            }
        }
        
        public static string ConfirmationMessageDisableTradeCloseConfirmation {
            get {
                return ResourceManager.GetString("ConfirmationMessageDisableTradeCloseConfirmation", resourceCulture);
            }
        }
        
        public static string QuoteTimeExpired {
            get {
                return ResourceManager.GetString("QuoteTimeExpired", resourceCulture);
            }
        }
        
        public static string DefaultSignalsTermsAndConditionsTitle {
            get {
                return ResourceManager.GetString("DefaultSignalsTermsAndConditionsTitle", resourceCulture);
            }
        }
        
        public static string DefaultSignalsTermsAndConditionsSubheading {
            get {
                return ResourceManager.GetString("DefaultSignalsTermsAndConditionsSubheading", resourceCulture);
            }
        }
        
        public static string DefaultSignalsTermsAndConditionsContent {
            get {
                return ResourceManager.GetString("DefaultSignalsTermsAndConditionsContent", resourceCulture);
            }
        }
        
        public static string SignalsTermsAndConditionsAgreeButton {
            get {
                return ResourceManager.GetString("SignalsTermsAndConditionsAgreeButton", resourceCulture);
            }
        }
        
        public static string SignalsTermsAndConditionsDisagreeButton {
            get {
                return ResourceManager.GetString("SignalsTermsAndConditionsDisagreeButton", resourceCulture);
            }
        }
        
        public static string SmartSignalItemWaiting {
            get {
                return ResourceManager.GetString("SmartSignalItemWaiting", resourceCulture);
            }
        }
        
        public static string SmartSignalItemApproaching {
            get {
                return ResourceManager.GetString("SmartSignalItemApproaching", resourceCulture);
            }
        }
        
        public static string SmartSignalItemTriggered {
            get {
                return ResourceManager.GetString("SmartSignalItemTriggered", resourceCulture);
            }
        }
        
        public static string SmartSignalItemExpired {
            get {
                return ResourceManager.GetString("SmartSignalItemExpired", resourceCulture);
            }
        }
        
        public static string SmartSignalItemClosed {
            get {
                return ResourceManager.GetString("SmartSignalItemClosed", resourceCulture);
            }
        }
        
        public static string SmartSignalEntryPrice {
            get {
                return ResourceManager.GetString("SmartSignalEntryPrice", resourceCulture);
            }
        }
        
        public static string SmartSignalPips {
            get {
                return ResourceManager.GetString("SmartSignalPips", resourceCulture);
            }
        }
        
        public static string SmartSignalPts {
            get {
                return ResourceManager.GetString("SmartSignalPts", resourceCulture);
            }
        }
        
        public static string SmartSignalPipsAway {
            get {
                return ResourceManager.GetString("SmartSignalPipsAway", resourceCulture);
            }
        }
        
        public static string SmartSignalPtsAway {
            get {
                return ResourceManager.GetString("SmartSignalPtsAway", resourceCulture);
            }
        }
        
        public static string SmartSignalWinRate {
            get {
                return ResourceManager.GetString("SmartSignalWinRate", resourceCulture);
            }
        }
        
        public static string SmartSignalResult {
            get {
                return ResourceManager.GetString("SmartSignalResult", resourceCulture);
            }
        }
        
        public static string SmartSignalWins {
            get {
                return ResourceManager.GetString("SmartSignalWins", resourceCulture);
            }
        }
        
        public static string SmartSignalRemaining {
            get {
                return ResourceManager.GetString("SmartSignalRemaining", resourceCulture);
            }
        }
        
        public static string SmartSignalCurrentPrice {
            get {
                return ResourceManager.GetString("SmartSignalCurrentPrice", resourceCulture);
            }
        }
        
        public static string SmartSignalStopLoss {
            get {
                return ResourceManager.GetString("SmartSignalStopLoss", resourceCulture);
            }
        }
        
        public static string SmartSignalTakeProfit {
            get {
                return ResourceManager.GetString("SmartSignalTakeProfit", resourceCulture);
            }
        }
        
        public static string SmartSignalPlaceBuyTrade {
            get {
                return ResourceManager.GetString("SmartSignalPlaceBuyTrade", resourceCulture);
            }
        }
        
        public static string SmartSignalPlaceSellTrade {
            get {
                return ResourceManager.GetString("SmartSignalPlaceSellTrade", resourceCulture);
            }
        }
        
        public static string SmartSignalPlaceBuyOrder {
            get {
                return ResourceManager.GetString("SmartSignalPlaceBuyOrder", resourceCulture);
            }
        }
        
        public static string SmartSignalPlaceSellOrder {
            get {
                return ResourceManager.GetString("SmartSignalPlaceSellOrder", resourceCulture);
            }
        }
        
        public static string SmartSignalTooFar {
            get {
                return ResourceManager.GetString("SmartSignalTooFar", resourceCulture);
            }
        }
        
        public static string SmartSignalStopLossReached {
            get {
                return ResourceManager.GetString("SmartSignalStopLossReached", resourceCulture);
            }
        }
        
        public static string SmartSignalEntryPriceNotReached {
            get {
                return ResourceManager.GetString("SmartSignalEntryPriceNotReached", resourceCulture);
            }
        }
        
        public static string SmartSignalWithdrawn {
            get {
                return ResourceManager.GetString("SmartSignalWithdrawn", resourceCulture);
            }
        }
        
        public static string SmartSignalTakeProfitReached {
            get {
                return ResourceManager.GetString("SmartSignalTakeProfitReached", resourceCulture);
            }
        }
        
        public static string SmartSignalClosed {
            get {
                return ResourceManager.GetString("SmartSignalClosed", resourceCulture);
            }
        }
        
        public static string SmartSignalMoreOptionPlaceTradeFormat {
            get {
                return ResourceManager.GetString("SmartSignalMoreOptionPlaceTradeFormat", resourceCulture);
            }
        }
        
        public static string SmartSignalMoreOptionPlaceOrderFormat {
            get {
                return ResourceManager.GetString("SmartSignalMoreOptionPlaceOrderFormat", resourceCulture);
            }
        }
        
        public static string SmartSignalItemOrder {
            get {
                return ResourceManager.GetString("SmartSignalItemOrder", resourceCulture);
            }
        }
        
        public static string OrderApplicability_GoodTillCancelled {
            get {
                return ResourceManager.GetString("OrderApplicability_GoodTillCancelled", resourceCulture);
            }
        }
        
        public static string OrderApplicability_GoodTillDate {
            get {
                return ResourceManager.GetString("OrderApplicability_GoodTillDate", resourceCulture);
            }
        }
        
        public static string OrderApplicability_GoodForDay {
            get {
                return ResourceManager.GetString("OrderApplicability_GoodForDay", resourceCulture);
            }
        }
        
        public static string OrderApplicability_GoodTillDateTime {
            get {
                return ResourceManager.GetString("OrderApplicability_GoodTillDateTime", resourceCulture);
            }
        }
        
        public static string KnockoutLevel {
            get {
                return ResourceManager.GetString("KnockoutLevel", resourceCulture);
            }
        }
        
        public static string KnockoutMarketNameUp {
            get {
                return ResourceManager.GetString("KnockoutMarketNameUp", resourceCulture);
            }
        }
        
        public static string KnockoutMarketNameDown {
            get {
                return ResourceManager.GetString("KnockoutMarketNameDown", resourceCulture);
            }
        }
        
        public static string KnockoutMarketDirectionOpen {
            get {
                return ResourceManager.GetString("KnockoutMarketDirectionOpen", resourceCulture);
            }
        }
        
        public static string KnockoutMarketDirectionClose {
            get {
                return ResourceManager.GetString("KnockoutMarketDirectionClose", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string MetaTrader_4_Account {
            get {
                return ResourceManager.GetString("MetaTrader_4_Account", resourceCulture);
            }
        }
        
        public static string MetaTrader_4_AccountDescription {
            get {
                return ResourceManager.GetString("MetaTrader_4_AccountDescription", resourceCulture);
            }
        }
        
        public static string MetaTrader_5_Account {
            get {
                return ResourceManager.GetString("MetaTrader_5_Account", resourceCulture);
            }
        }
        
        public static string MetaTrader_5_AccountDescription {
            get {
                return ResourceManager.GetString("MetaTrader_5_AccountDescription", resourceCulture);
            }
        }
        
        public static string WebViewClose {
            get {
                return ResourceManager.GetString("WebViewClose", resourceCulture);
            }
        }
        
        public static string UpDownColor {
            get {
                return ResourceManager.GetString("UpDownColor", resourceCulture);
            }
        }
        
        public static string GreenRedColorScheme {
            get {
                return ResourceManager.GetString("GreenRedColorScheme", resourceCulture);
            }
        }
        
        public static string RedBlueColorScheme {
            get {
                return ResourceManager.GetString("RedBlueColorScheme", resourceCulture);
            }
        }
        
        public static string BlueRedColorScheme {
            get {
                return ResourceManager.GetString("BlueRedColorScheme", resourceCulture);
            }
        }
        
        public static string SelectKnockoutLevel {
            get {
                return ResourceManager.GetString("SelectKnockoutLevel", resourceCulture);
            }
        }
        
        public static string QuantityLot {
            get {
                return ResourceManager.GetString("QuantityLot", resourceCulture);
            }
        }
        
        public static string QuantityLots {
            get {
                return ResourceManager.GetString("QuantityLots", resourceCulture);
            }
        }
        
        public static string SelectedKnockoutLevelInvalid {
            get {
                return ResourceManager.GetString("SelectedKnockoutLevelInvalid", resourceCulture);
            }
        }
        
        public static string PnLKnockouts {
            get {
                return ResourceManager.GetString("PnLKnockouts", resourceCulture);
            }
        }
        
        public static string BuyMore {
            get {
                return ResourceManager.GetString("BuyMore", resourceCulture);
            }
        }
        
        public static string RegulatoryPIITitle1 {
            get {
                return ResourceManager.GetString("RegulatoryPIITitle1", resourceCulture);
            }
        }
        
        public static string RegulatoryPIIMessage1 {
            get {
                return ResourceManager.GetString("RegulatoryPIIMessage1", resourceCulture);
            }
        }
        
        public static string RegulatoryPIITitle2 {
            get {
                return ResourceManager.GetString("RegulatoryPIITitle2", resourceCulture);
            }
        }
        
        public static string RegulatoryPIIMessage2 {
            get {
                return ResourceManager.GetString("RegulatoryPIIMessage2", resourceCulture);
            }
        }
        
        public static string RegulatoryPIIVerify {
            get {
                return ResourceManager.GetString("RegulatoryPIIVerify", resourceCulture);
            }
        }
        
        public static string RegulatoryPIINotNow {
            get {
                return ResourceManager.GetString("RegulatoryPIINotNow", resourceCulture);
            }
        }
        
        public static string RegulatoryPIIWebViewTitle {
            get {
                return ResourceManager.GetString("RegulatoryPIIWebViewTitle", resourceCulture);
            }
        }
        
        public static string ViewMyAccount {
            get {
                return ResourceManager.GetString("ViewMyAccount", resourceCulture);
            }
        }
        
        public static string SmartSignalsDisclaimer {
            get {
                return ResourceManager.GetString("SmartSignalsDisclaimer", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string Limit {
            get {
                return ResourceManager.GetString("Limit", resourceCulture);
            }
        }
        
        public static string TradeConfirmationEstimatedValues {
            get {
                return ResourceManager.GetString("TradeConfirmationEstimatedValues", resourceCulture);
            }
        }
        
        public static string TradeConfirmationValueOfShares {
            get {
                return ResourceManager.GetString("TradeConfirmationValueOfShares", resourceCulture);
            }
        }
        
        public static string TotalCost {
            get {
                return ResourceManager.GetString("TotalCost", resourceCulture);
            }
        }
        
        public static string Proceeds {
            get {
                return ResourceManager.GetString("Proceeds", resourceCulture);
            }
        }
        
        public static string TradeConfirmationCommission {
            get {
                return ResourceManager.GetString("TradeConfirmationCommission", resourceCulture);
            }
        }
        
        public static string TradeConfirmationTaxes {
            get {
                return ResourceManager.GetString("TradeConfirmationTaxes", resourceCulture);
            }
        }
        
        public static string TradeConfirmationOffMessage {
            get {
                return ResourceManager.GetString("TradeConfirmationOffMessage", resourceCulture);
            }
        }
        
        public static string TradeConfirmationTitleFormat {
            get {
                return ResourceManager.GetString("TradeConfirmationTitleFormat", resourceCulture);
            }
        }
        
        public static string TradeConfirmationFxConversion {
            get {
                return ResourceManager.GetString("TradeConfirmationFxConversion", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderTypeTabTitleCashEquityMarket {
            get {
                return ResourceManager.GetString("TradeTicketOrderTypeTabTitleCashEquityMarket", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderTypeTabTitleCashEquityStop {
            get {
                return ResourceManager.GetString("TradeTicketOrderTypeTabTitleCashEquityStop", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderTypeTabTitleCashEquityLimit {
            get {
                return ResourceManager.GetString("TradeTicketOrderTypeTabTitleCashEquityLimit", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderTypeTabTitleCashEquityRFQ {
            get {
                return ResourceManager.GetString("TradeTicketOrderTypeTabTitleCashEquityRFQ", resourceCulture);
            }
        }
        
        public static string TradeTicketOrderTypeTabTitleCryptoMarket {
            get {
                return ResourceManager.GetString("TradeTicketOrderTypeTabTitleCryptoMarket", resourceCulture);
            }
        }
        
        public static string RequestForQuote {
            get {
                return ResourceManager.GetString("RequestForQuote", resourceCulture);
            }
        }
        
        public static string OrderFullFilled {
            get {
                return ResourceManager.GetString("OrderFullFilled", resourceCulture);
            }
        }
        
        public static string OrderPartiallyFilled {
            get {
                return ResourceManager.GetString("OrderPartiallyFilled", resourceCulture);
            }
        }
        
        public static string PlaceMarketOrderV2MessageFormat {
            get {
                return ResourceManager.GetString("PlaceMarketOrderV2MessageFormat", resourceCulture);
            }
        }
        
        public static string PlaceStopLimitOrderV2MessageFormat {
            get {
                return ResourceManager.GetString("PlaceStopLimitOrderV2MessageFormat", resourceCulture);
            }
        }
        
        public static string PlaceMarketOrderV2NotionalValueMessageFormat {
            get {
                return ResourceManager.GetString("PlaceMarketOrderV2NotionalValueMessageFormat", resourceCulture);
            }
        }
        
        public static string MarketPrice {
            get {
                return ResourceManager.GetString("MarketPrice", resourceCulture);
            }
        }
        
        public static string ErrorDuringProcessingRequest {
            get {
                return ResourceManager.GetString("ErrorDuringProcessingRequest", resourceCulture);
            }
        }
        
        public static string ErrorCalculatingCosts {
            get {
                return ResourceManager.GetString("ErrorCalculatingCosts", resourceCulture);
            }
        }
        
        public static string CryptocurrencyServicesPoweredBy {
            get {
                return ResourceManager.GetString("CryptocurrencyServicesPoweredBy", resourceCulture);
            }
        }
        
        public static string CryptocurrencyServicesPoweredByZeroHash {
            get {
                return ResourceManager.GetString("CryptocurrencyServicesPoweredByZeroHash", resourceCulture);
            }
        }
        
        public static string OrderHasBeenCancelled {
            get {
                return ResourceManager.GetString("OrderHasBeenCancelled", resourceCulture);
            }
        }
        
        public static string OrderHasBeenRejected {
            get {
                return ResourceManager.GetString("OrderHasBeenRejected", resourceCulture);
            }
        }
        
        public static string OrderHasBeenFilledMessageFormat {
            get {
                return ResourceManager.GetString("OrderHasBeenFilledMessageFormat", resourceCulture);
            }
        }
        
        public static string OrderHasBeenPartiallyFilledMessageFormat {
            get {
                return ResourceManager.GetString("OrderHasBeenPartiallyFilledMessageFormat", resourceCulture);
            }
        }
        
        public static string OrderHasBeenDeletedSnackbarMessage {
            get {
                return ResourceManager.GetString("OrderHasBeenDeletedSnackbarMessage", resourceCulture);
            }
        }
        
        public static string RemainingQuantity {
            get {
                return ResourceManager.GetString("RemainingQuantity", resourceCulture);
            }
        }
        
        public static string CashEquityDisclaimer {
            get {
                return ResourceManager.GetString("CashEquityDisclaimer", resourceCulture);
            }
        }
        
        public static string RequestHasBeenSubmitted {
            get {
                return ResourceManager.GetString("RequestHasBeenSubmitted", resourceCulture);
            }
        }
        
        public static string RequestToDeleteOrderHasBeenSubmitted {
            get {
                return ResourceManager.GetString("RequestToDeleteOrderHasBeenSubmitted", resourceCulture);
            }
        }
        
        public static string RequestHasBeenRejected {
            get {
                return ResourceManager.GetString("RequestHasBeenRejected", resourceCulture);
            }
        }
        
        public static string TradeTicketV2MarketValueConfirmationLabel {
            get {
                return ResourceManager.GetString("TradeTicketV2MarketValueConfirmationLabel", resourceCulture);
            }
        }
        
        public static string Taxes {
            get {
                return ResourceManager.GetString("Taxes", resourceCulture);
            }
        }
        
        public static string PositionValue {
            get {
                return ResourceManager.GetString("PositionValue", resourceCulture);
            }
        }
        
        public static string CryptoTradeEstimatedValue {
            get {
                return ResourceManager.GetString("CryptoTradeEstimatedValue", resourceCulture);
            }
        }
        
        public static string CryptoTradeEstimatedQuantity {
            get {
                return ResourceManager.GetString("CryptoTradeEstimatedQuantity", resourceCulture);
            }
        }
        
        public static string CryptoTradeFees {
            get {
                return ResourceManager.GetString("CryptoTradeFees", resourceCulture);
            }
        }
        
        public static string CryptoTradeTotal {
            get {
                return ResourceManager.GetString("CryptoTradeTotal", resourceCulture);
            }
        }
        
        public static string AddPermission {
            get {
                return ResourceManager.GetString("AddPermission", resourceCulture);
            }
        }
        
        public static string AddCryptoPermissionButtonText {
            get {
                return ResourceManager.GetString("AddCryptoPermissionButtonText", resourceCulture);
            }
        }
        
        public static string AddCryptoPermissionTitle {
            get {
                return ResourceManager.GetString("AddCryptoPermissionTitle", resourceCulture);
            }
        }
        
        public static string AddCryptoPermissionMessage {
            get {
                return ResourceManager.GetString("AddCryptoPermissionMessage", resourceCulture);
            }
        }
        
        public static string CurrentPositionAvailableQuantityCryptoHint {
            get {
                return ResourceManager.GetString("CurrentPositionAvailableQuantityCryptoHint", resourceCulture);
            }
        }
        
        public static string CurrentEstimatedValueCryptoHint {
            get {
                return ResourceManager.GetString("CurrentEstimatedValueCryptoHint", resourceCulture);
            }
        }
        
        public static string InsufficientFundsCrypto {
            get {
                return ResourceManager.GetString("InsufficientFundsCrypto", resourceCulture);
            }
        }
        
        public static string AmountCannotBeZero {
            get {
                return ResourceManager.GetString("AmountCannotBeZero", resourceCulture);
            }
        }
        
        public static string Fundamentals {
            get {
                return ResourceManager.GetString("Fundamentals", resourceCulture);
            }
        }
        
        public static string ErrorHasOccurred {
            get {
                return ResourceManager.GetString("ErrorHasOccurred", resourceCulture);
            }
        }
        
        public static string CryptoPoweredByParagraph {
            get {
                return ResourceManager.GetString("CryptoPoweredByParagraph", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewEquity {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewEquity", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewSummary {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewSummary", resourceCulture);
            }
        }
        
        public static string ClientFinancialOverviewMargin {
            get {
                return ResourceManager.GetString("ClientFinancialOverviewMargin", resourceCulture);
            }
        }
        
        public static string OpeningIn {
            get {
                return ResourceManager.GetString("OpeningIn", resourceCulture);
            }
        }
        
        public static string UTC {
            get {
                return ResourceManager.GetString("UTC", resourceCulture);
            }
        }
        
        public static string MarketClosed {
            get {
                return ResourceManager.GetString("MarketClosed", resourceCulture);
            }
        }
        
        public static string Hyphen {
            get {
                return ResourceManager.GetString("Hyphen", resourceCulture);
            }
        }
        
        public static string HoursAbbr {
            get {
                return ResourceManager.GetString("HoursAbbr", resourceCulture);
            }
        }
        
        public static string MinutesAbbr {
            get {
                return ResourceManager.GetString("MinutesAbbr", resourceCulture);
            }
        }
        
        public static string MarketV2OrderExplanation {
            get {
                return ResourceManager.GetString("MarketV2OrderExplanation", resourceCulture);
            }
        }
        
        public static string StopV2OrderExplanation {
            get {
                return ResourceManager.GetString("StopV2OrderExplanation", resourceCulture);
            }
        }
        
        public static string LimitV2OrderExplanation {
            get {
                return ResourceManager.GetString("LimitV2OrderExplanation", resourceCulture);
            }
        }
        
        public static string RFQV2OrderExplanation {
            get {
                return ResourceManager.GetString("RFQV2OrderExplanation", resourceCulture);
            }
        }
        
        public static string MarketOrderV2Title {
            get {
                return ResourceManager.GetString("MarketOrderV2Title", resourceCulture);
            }
        }
        
        public static string StopOrderV2Title {
            get {
                return ResourceManager.GetString("StopOrderV2Title", resourceCulture);
            }
        }
        
        public static string LimitOrderV2Title {
            get {
                return ResourceManager.GetString("LimitOrderV2Title", resourceCulture);
            }
        }
        
        public static string RFQOrderTitle {
            get {
                return ResourceManager.GetString("RFQOrderTitle", resourceCulture);
            }
        }
        
        public static string OrderFillConfirmation {
            get {
                return ResourceManager.GetString("OrderFillConfirmation", resourceCulture);
            }
        }
        
        public static string ReadFullDisclosures {
            get {
                return ResourceManager.GetString("ReadFullDisclosures", resourceCulture);
            }
        }
        
        public static string AllTransactionsAreFinalText {
            get {
                return ResourceManager.GetString("AllTransactionsAreFinalText", resourceCulture);
            }
        }
        
        public static string EmailTitle {
            get {
                return ResourceManager.GetString("EmailTitle", resourceCulture);
            }
        }
        
        public static string EmailValue {
            get {
                return ResourceManager.GetString("EmailValue", resourceCulture);
            }
        }
        
        public static string PhoneTitle {
            get {
                return ResourceManager.GetString("PhoneTitle", resourceCulture);
            }
        }
        
        public static string PhoneValue {
            get {
                return ResourceManager.GetString("PhoneValue", resourceCulture);
            }
        }
        
        public static string ZeroHashSite {
            get {
                return ResourceManager.GetString("ZeroHashSite", resourceCulture);
            }
        }
        
        public static string OrderAgain {
            get {
                return ResourceManager.GetString("OrderAgain", resourceCulture);
            }
        }
        
        public static string ZeroHashAddress {
            get {
                return ResourceManager.GetString("ZeroHashAddress", resourceCulture);
            }
        }
        
        public static string AccountId {
            get {
                return ResourceManager.GetString("AccountId", resourceCulture);
            }
        }
        
        public static string ProcessingTheOrder {
            get {
                return ResourceManager.GetString("ProcessingTheOrder", resourceCulture);
            }
        }
        
        public static string Disclosures {
            get {
                return ResourceManager.GetString("Disclosures", resourceCulture);
            }
        }
        
        public static string OrderTimeoutError {
            get {
                return ResourceManager.GetString("OrderTimeoutError", resourceCulture);
            }
        }
        
        public static string GuaranteedShortKey {
            get {
                return ResourceManager.GetString("GuaranteedShortKey", resourceCulture);
            }
        }
        
        public static string RememberLastTradeQuantity {
            get {
                return ResourceManager.GetString("RememberLastTradeQuantity", resourceCulture);
            }
        }
        
        public static string ReloadThemeTitle {
            get {
                return ResourceManager.GetString("ReloadThemeTitle", resourceCulture);
            }
        }
        
        public static string ReloadThemeMessage {
            get {
                return ResourceManager.GetString("ReloadThemeMessage", resourceCulture);
            }
        }
        
        public static string GetShareDealingAccount {
            get {
                return ResourceManager.GetString("GetShareDealingAccount", resourceCulture);
            }
        }
        
        public static string BookCost {
            get {
                return ResourceManager.GetString("BookCost", resourceCulture);
            }
        }
        
        public static string StartInvesting {
            get {
                return ResourceManager.GetString("StartInvesting", resourceCulture);
            }
        }
        
        public static string ReadMore {
            get {
                return ResourceManager.GetString("ReadMore", resourceCulture);
            }
        }
        
        public static string FenvaRex {
            get {
                return ResourceManager.GetString("FenvaRex", resourceCulture);
            }
        }
        
        public static string MyAccount {
            get {
                return ResourceManager.GetString("MyAccount", resourceCulture);
            }
        }
        
        public static string AddAccount {
            get {
                return ResourceManager.GetString("AddAccount", resourceCulture);
            }
        }
        
        public static string NumberAbbr {
            get {
                return ResourceManager.GetString("NumberAbbr", resourceCulture);
            }
        }
        
        public static string AddAccount2 {
            get {
                return ResourceManager.GetString("AddAccount2", resourceCulture);
            }
        }
        
        public static string AccountOverviewSettings {
            get {
                return ResourceManager.GetString("AccountOverviewSettings", resourceCulture);
            }
        }
        
        public static string SupportAndFAQ {
            get {
                return ResourceManager.GetString("SupportAndFAQ", resourceCulture);
            }
        }
        
        public static string AccountRestrictionsMessage {
            get {
                return ResourceManager.GetString("AccountRestrictionsMessage", resourceCulture);
            }
        }
        
        public static string AccountRestrictionsTitle {
            get {
                return ResourceManager.GetString("AccountRestrictionsTitle", resourceCulture);
            }
        }
        
        public static string InsufficientFundsError {
            get {
                return ResourceManager.GetString("InsufficientFundsError", resourceCulture);
            }
        }
        
        public static string InsufficientFundsWithAddError {
            get {
                return ResourceManager.GetString("InsufficientFundsWithAddError", resourceCulture);
            }
        }
        
        public static string ConfirmYourDetails {
            get {
                return ResourceManager.GetString("ConfirmYourDetails", resourceCulture);
            }
        }
        
        public static string ConfirmLabel {
            get {
                return ResourceManager.GetString("ConfirmLabel", resourceCulture);
            }
        }
        
        public static string VerifyingYourDetails {
            get {
                return ResourceManager.GetString("VerifyingYourDetails", resourceCulture);
            }
        }
        
        public static string TotalMarketValue {
            get {
                return ResourceManager.GetString("TotalMarketValue", resourceCulture);
            }
        }
        
        public static string SpreadOnlyAccount {
            get {
                return ResourceManager.GetString("SpreadOnlyAccount", resourceCulture);
            }
        }
        
        public static string OpenASpreadOnlyAccount {
            get {
                return ResourceManager.GetString("OpenASpreadOnlyAccount", resourceCulture);
            }
        }
        
        public static string SpreadOnlyAccountDescriptionUS {
            get {
                return ResourceManager.GetString("SpreadOnlyAccountDescriptionUS", resourceCulture);
            }
        }
        
        public static string LaterLabel {
            get {
                return ResourceManager.GetString("LaterLabel", resourceCulture);
            }
        }
        
        public static string EnableNotificationToReceiveOrderInfo {
            get {
                return ResourceManager.GetString("EnableNotificationToReceiveOrderInfo", resourceCulture);
            }
        }
        
        public static string EnableNotificationToReceivePriceAlertsInfo {
            get {
                return ResourceManager.GetString("EnableNotificationToReceivePriceAlertsInfo", resourceCulture);
            }
        }
        
        public static string EnableNotificationInDeviceSettings {
            get {
                return ResourceManager.GetString("EnableNotificationInDeviceSettings", resourceCulture);
            }
        }
    }
}
