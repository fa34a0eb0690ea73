/*
 * Font sizes for text across the app's screens, as int constants grouped by screen or control,
 * with nested static classes for groups such as set-up headings, inbox items and feedback. Besides
 * the sizes it carries an Unspecified marker, a default size, and Min and DefaultGranularity. Many
 * names share a value such as 13 or 16, but every one is its own literal, so changing one never
 * changes another. Being const, each value is built into the code that reads it, so assemblies
 * using it must be rebuilt to see a change.
 */
namespace FenvaRex.Mobile.Core.Schemes.Fonts
{
    /// <report name="Font Sizes" type="Text" viewname="Font Size" />
    public static class FontSize
    {
        /// <summary>
        /// int.MinValue lies below any real size, so an equality check against it tells an unset
        /// size apart from any set one.
        /// </summary>
        public const int Unspecified = int.MinValue;

        /// <summary>
        /// 15 is also the value of CellMarketName, MarketCellPrices, MarketCellQuantity and
        /// SettingsOption, yet each of these is a separate literal.
        /// </summary>
        public const int DefaultSize = 15;
        /// <summary>
        /// Min, 2, is well under the smallest named size, 9, which is TopAppBarMinimumPrimaryLabel.
        /// </summary>
        public const int Min = 2;
        /// <summary>
        /// All values here are int, so 1 is the smallest nonzero gap two of them can have.
        /// </summary>
        public const int DefaultGranularity = 1;

        /// <summary>
        /// Button sizes run from 13 for the tertiary and small buttons to 16 for the regular, text
        /// and plain text buttons.
        /// </summary>
        public const int TertiaryButton = 13;
        public const int SmallButton = 13;
        public const int RegularButton = 16;
        public const int SmallTextButton = 14;
        public const int ImageAndTextButton = 14;
        public const int TextButton = 16;
        public const int PlainTextButton = 16;
        public const int SnackbarButton = 14;
        /// <summary>
        /// SnackbarMessageV2MinText, 12, is two below SnackbarText, 14.
        /// </summary>
        public const int SnackbarMessageV2MinText = 12;

        public const int SnackbarText = 14;

        public const int FloatingActionButton = 14;

        public const int SegmentedControl = 13;


        public const int NormalLabelSize = 13;
        /// <summary>
        /// Nested class, so callers write FontSize.SetUp.Headline; that value is 24, the same as
        /// WelcomeHeaderTitle and SpotlightTitle outside it.
        /// </summary>
        public static class SetUp
        {
            public const int Headline = 24;
            public const int Subheadline = 18;
        }

        /// <summary>
        /// Dialog text goes 12, 16, 18 and 20, from the small message up to the title.
        /// </summary>
        public const int DialogSmallMessage = 12;
        public const int DialogMessage = 16;

        public const int DialogTitle = 20;
        public const int DialogSubtitle = 18;

        public const int TradeOrderConfirmationDialogInfo = 18;
        public const int TradeOrderConfirmationDialogOption = 14;

        public const int TextInputTitle = 13;
        public const int TextInputText = 16;
        public const int TextInputError = 12;

        public const int BannerFontSize = 14;
        public const int SimulationLabel = 13;
        public const int SimulationValue = 14;
        public const int TradeInfoLabel = 14;

        /// <summary>
        /// The mini-trade variants sit below the full ones: labels are 13 against 14, values 20
        /// against 24, and spread 12 against 14.
        /// </summary>
        public const int DirectionSelectionLabels = 14;
        public const int DirectionSelectionValues = 24;
        public const int DirectionSelectionSpread = 14;
        public const int MiniTradeDirectionSelectionLabels = 13;
        public const int MiniTradeDirectionSelectionValues = 20;
        public const int MiniTradeDirectionSelectionSpread = 12;

        public const int MiniTradeConfirmationDetails = 20;

        public const int CellMarketName = 15;
        public const int CellDistance = 13;
        public const int CellDirection = 13;
        public const int CellClosedDate = 13;

        public const int MarketCellPrices = 15;
        public const int MarketCellPercentAndPoints = 13;

        public const int MarketCellName = 16;
        public const int MarketCellSpread = 13;
        public const int MarketCellMarketStatus = 12;
        public const int MarketCellSwipeText = 13;

        public const int MarketCellQuantity = 15;

        public const int MarketPrices = 13;
        public const int MarketLowHighPrices = 14;
        public const int MarketChartPicker = 13;

        public const int ManageWatchlistCellName = 14;

        public const int QuickTradingCellLabels = 13;
        public const int QuickTradingCellFailureLabel = 14;
        public const int QuickTradingCellSuccessTitleLabel = 15;

        public const int OrdersPositionCellLabels = 13;
        public const int PositionCellStopLossTakeProfitCircleLabel = 12;
        public const int PositionCellTradesCount = 15;

        public const int AlertCellLabels = 13;
        public const int AlertMarketOverviewCellLabels = 16;

        /// <summary>
        /// The primary label is 17; 9 is a separate smaller value, and the NfaUser pair, 14 and 10,
        /// is separate again.
        /// </summary>
        public const int TopAppBarPrimaryLabel = 17;
        public const int TopAppBarMinimumPrimaryLabel = 9;
        public const int TopAppBarSecondaryLabel = 13;

        public const int TopAppBarPrimaryNfaUserLabel = 14;
        public const int TopAppBarSecondaryNfaUserLabel = 10;

        /// <summary>
        /// In the CFO group, 30 for the primary value is the largest and 11 for header option
        /// labels is the smallest.
        /// </summary>
        public const int CFOPrimaryValue = 30;
        public const int CFOPrimaryLabel = 14;

        public const int CFOSecondaryValue = 14;
        public const int CFOSecondaryLabel = 12;
        public const int CFOIsoLabel = 12;

        public const int CFOTitleLabel = 17;
        public const int CFOHeaderOptionLabel = 11;
        public const int CFOHeaderOptionValue = 18;
        public const int CFOSettingsDescriptionLabel = 14;
        public const int CFOSettingsPreviewLabel = 14;
        public const int CFOSettingsOrderVisibilityLabel = 16;
        public const int CFOSettingsOptionSeparatorCellLabel = 14;
        public const int CFOSettingsOptionCellLabel = 16;

        public const int RememberUsernameLabel = 14;
        public const int VersionLabel = 14;
        public const int SignUpLabel = 16;
        public const int DisclaimerLabel = 12;

        /// <summary>
        /// WelcomeTitleLabel, at 36, is the largest value in the class.
        /// </summary>
        public const int WelcomeTitleLabel = 36;
        public const int LoginHeader = 28;
        public const int WelcomeSubtitleLabel = 14;

        public const int AccordionTitle = 16;
        public const int AccordionSubtitle = 13;

        public const int MarketHeader = 14;

        public const int MoreUsername = 16;
        public const int MoreSectionTitle = 13;
        public const int MoreMenuItem = 14;
        public const int SupportDescription = 14;
        public const int SupportOr = 14;
        public const int SupportButton = 17;

        public const int RegularMinLabel = 14;
        public const int RegularLabel = 16;
        public const int TagLabel = 14;
        public const int TagMinLabel = 10;

        public const int SettingsSectionTitle = 16;
        public const int SettingsOption = 15;
        public const int SettingsDescription = 12;

        public const int Option = 16;

        public const int ApplyForAccountTitle = 20;
        public const int ApplyForAccountDescription = 16;
        public const int AccountTypeGeneralDescription = 16;

        public const int SimulationBarLabel = 13;
        public const int SimulationBarValue = 14;

        public const int PositionDetailsLabel = 14;
        public const int PositionDetailsValueLabel = 18;
        public const int PositionDetailsMinValueLabel = 12;

        public const int AddTakeProfitStopLossLabel = 16;
        public const int UnableToTradeLabelMiniTrade = 14;
        public const int TabItem = 14;

        public const int SpotlightTitle = 24;
        public const int SpotlightDescription = 18;

        public const int WelcomeHeaderTitle = 24;
        public const int WelcomeBullets = 18;
        /// <summary>
        /// A smaller welcome bullet size, 14, against 18 for WelcomeBullets.
        /// </summary>
        public const int WelcomeBulletsSmallScreen = 14;

        public const int QuickTradingEnabledBannerTextSize = 14;
        public const int TradeOrderSummarySegmentTitleTextSize = 12;
        public const int TradeOrderSummarySegmentValueTextSize = 14;
        public const int TradeOrderSummaryTopTextSize = 14;

        public const int AssociatedQuantity = 14;
        public const int Selectable = 16;

        public const int FullScreenDialogTitle = 17;
        public const int FullScreenDialogSubheading = 16;
        public const int FullScreenDialogContent = 13;

        public const int ActionSheetTitle = 19;
        public const int ActionSheetTitleMessage = 13;

        /// <summary>
        /// Inbox group: title 16, summary 14 and received date 12, reached as
        /// FontSize.InboxCampaign.Title and so on.
        /// </summary>
        public static class InboxCampaign
        {
            public const int Title = 16;
            public const int Summary = 14;
            public const int ReceivedDate = 12;
        }

        public static class UnreadInboxCampaigns
        {
            public const int Headline = 16;
            public const int NoMessages = 16;
        }

        /// <summary>
        /// Feedback group, running from the headline at 20 down to the hint at 10;
        /// NumberOfCharacters is 12.
        /// </summary>
        public static class Feedback
        {
            public const int Headline = 20;
            public const int Subheadline = 14;
            public const int Content = 14;
            public const int Hint = 10;
            public const int NumberOfCharacters = 12;
        }

        public const int KnockoutCellKnockoutLevel = 16;
        public const int KnockoutSelectKnockoutLevel = 16;
        public const int ArticleHeader = 18;
        public const int ArticlePublishDate = 14;
        public const int ArticleStory = 14;
        public const int ExpiryFooterNote = 12;
        public const int RemainingQuantity = 13;
        public const int CryptoDisclaimer = 12;
        public const int ZeroHashMarketInfoLabel = 12;
        public const int ReadDisclosureButtonText = 12;
        public const int ZeroHashFullDisclosureText = 16;
        public const int PromoScreenItemText = 12;
        public const int PromoScreenHeaderTitleText = 30;
        public const int PromoScreenHeaderSubtitleText = 16;
        public const int PromoScreenHeaderBoldText = 14;
        /// <summary>
        /// PromoScreenDisclaimerText, 10, is the smallest of the promo sizes, against 30 for the
        /// header title.
        /// </summary>
        public const int PromoScreenDisclaimerText = 10;
        public const int AccountListTitle = 17;
        public const int AccountListSubtitleItem = 12;
        public const int AccountListTitleItem = 16;
        public const int AccountListContractTypeItem = 12;
        public const int AccountListSectionTitleItem = 17;
        public const int AccountListRequiredActionItem = 12;
        public const int AccountListAccountTypeItem = 12;
        public const int AccountSwitcherText = 16;
        public const int PriceAlertTableViewCell = 16;
        public const int CellLedgerReportTitle = 15;
        public const int CellLedgerReportText = 13;
        public const int ObsaToOneBannerTitle = 16;
        public const int ObsaToOneBannerMessage = 14;
        public const int CorporateActionButtonText = 18;
        public const int ShareDealingNotificationsTitle = 16;
        public const int EstimatedValueText = 12;
        /// <summary>
        /// MainPageTitle, 22, is the only 22 in the class.
        /// </summary>
        public const int MainPageTitle = 22;
        public const int NotificationOptTitle = 24;
        public const int NotificationOptFirstSubtitle = 16;
        public const int NotificationOptSecondSubtitle = 14;
        /// <summary>
        /// Login and phone-entry text uses 18 for segments, 16 for most fields, 14 for the phone
        /// error and 17 for the country list title.
        /// </summary>
        public const int LoginSegmentText = 18;
        public const int CountryCodeText = 16;
        public const int PhoneNumberText = 16;
        public const int CountryInfoText = 16;
        public const int PhoneErrorMessageText = 14;
        public const int CountriesListTitle = 17;
        public const int LoginForgotLink = 16;
    }
}
