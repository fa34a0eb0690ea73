/*
 * Gathers the string keys that name theme colors, as public constants on one static class with no
 * methods, fields or state. The class holds only names. No color value or lookup is defined here,
 * and what identifies each entry at run time is the string literal, not the C# identifier. Because
 * the members are const, the compiler copies each literal into every place that uses it, so a
 * changed value reaches another assembly only when that assembly is rebuilt. Most keys form
 * families that add Pressed, Disabled, Active or Inactive to a base name.
 */
namespace FenvaRex.Mobile.Core.Resources.Themes;

/// <summary>
/// Named colors common to every theme.
/// </summary>
public static class ThemeColors
{
    /// <summary>
    /// Most values repeat their identifier with the first letter lowered, so BackgroundColor holds
    /// "backgroundColor". Following that pattern when adding a key keeps the value predictable from
    /// the name. Renaming an identifier only changes source that refers to it, while editing the
    /// literal changes the key itself. Being const, these keys can also appear as attribute
    /// arguments and switch case labels, which static readonly fields could not.
    /// </summary>
    public const string BackgroundColor = "backgroundColor";
    public const string InputValueTextColor = "inputValueTextColor";
    /// <summary>
    /// This key is a different string from ShellViewNavigationBarColor further down. The two are
    /// independent keys, and changing the text of one has no effect on the other.
    /// </summary>
    public const string NavigationBarColor = "navigationBarColor";
    public const string NeutralTextColor = "neutralTextColor";
    /// <summary>
    /// This key stands apart from the error family further down: ErrorTextColor,
    /// ErrorUnderlineColor, ErrorForegroundColor, ErrorBackgroundColor and
    /// ErrorPressedBackgroundColor. Each of those is a separate string, so they do not fall back to
    /// this one.
    /// </summary>
    public const string ErrorColor = "errorColor";
    public const string DashboardCardColor = "dashboardCardColor";
    public const string BlackButtonsColor = "blackButtonsColor";
    /// <summary>
    /// TradeText has two levels here, Active and Medium, with no Inactive counterpart in this
    /// class.
    /// </summary>
    public const string TradeTextActiveColor = "tradeTextActiveColor";
    public const string TradeTextMediumColor = "tradeTextMediumColor";
    /// <summary>
    /// ControlInactiveBackgroundColor has no matching active key here, unlike the segmented and
    /// direction controls, which name both states.
    /// </summary>
    public const string ControlInactiveBackgroundColor = "controlInactiveBackgroundColor";
    public const string SimpleTextLabelForegroundColor = "simpleTextLabelForegroundColor";
    public const string TradeConfirmationTitleForegroundColor = "tradeConfirmationTitleForegroundColor";
    public const string SeparatorColor = "separatorColor";
    public const string MarketsSeparatorColor = "marketsSeparatorColor";
    /// <summary>
    /// These six segmented-control keys cover text, background and border, each with an Active and
    /// an Inactive form. Two states times three parts gives the six constants on these lines.
    /// </summary>
    public const string SegmentedTextActiveColor = "segmentedTextActiveColor";
    public const string SegmentedTextInactiveColor = "segmentedTextInactiveColor";
    public const string SegmentedBackgroundActiveColor = "segmentedBackgroundActiveColor";
    public const string SegmentedBackgroundInactiveColor = "segmentedBackgroundInactiveColor";
    public const string SegmentedBorderActiveColor = "segmentedBorderActiveColor";
    public const string SegmentedBorderInactiveColor = "segmentedBorderInactiveColor";
    public const string DirectionMarketStatusColor = "directionMarketStatusColor";
    public const string SimulationBarValueColor = "simulationBarValueColor";
    public const string SimulationBarTitleColor = "simulationBarTitleColor";
    public const string TransactionErrorBannerColor = "transactionErrorBannerColor";
    /// <summary>
    /// The read and unread news keys are not adjacent. NewsReadTextColor and NewsReadDateTextColor
    /// sit here, while NewsUnreadDateTextColor appears much later. The class has no
    /// NewsUnreadTextColor constant.
    /// </summary>
    public const string NewsReadTextColor = "newsReadTextColor";
    public const string NewsReadDateTextColor = "newsReadDateTextColor";
    public const string QuoteColor = "quoteColor";

    /// <summary>
    /// The blank line above only separates two runs of constants. Both runs belong to the same
    /// class and are reached the same way, as ThemeColors followed by the member name.
    /// </summary>
    public const string PrimaryTextColor = "primaryTextColor";
    public const string SecondaryTextColor = "secondaryTextColor";
    public const string PrimaryCellBackgroundColor = "primaryCellBackgroundColor";
    public const string PrimaryCallToActionBackgroundColor = "primaryCallToActionBackgroundColor";
    /// <summary>
    /// The three emphasis levels, High, Medium and Low, have parallel LoginAndTips keys further
    /// down. Those keys are distinct strings, so setting these does not change them.
    /// </summary>
    public const string HighEmphasisTextColor = "highEmphasisTextColor";
    public const string MediumEmphasisTextColor = "mediumEmphasisTextColor";
    public const string LowEmphasisTextColor = "lowEmphasisTextColor";
    /// <summary>
    /// Sell and Buy each get three keys: disabled text, foreground and pressed foreground. Their
    /// shared disabled background and foreground appear later as
    /// BuySellPrimaryDisabledBackgroundColor and BuySellPrimaryDisabledForegroundColor.
    /// </summary>
    public const string SellDisabledPrimaryTextColor = "sellDisabledPrimaryTextColor";
    public const string SellPrimaryForegroundColor = "sellPrimaryForegroundColor";
    public const string SellPrimaryPressedForegroundColor = "sellPrimaryPressedForegroundColor";
    public const string BuyDisabledPrimaryTextColor = "buyDisabledPrimaryTextColor";
    public const string BuyPrimaryForegroundColor = "buyPrimaryForegroundColor";
    public const string BuyPrimaryPressedForegroundColor = "buyPrimaryPressedForegroundColor";
    /// <summary>
    /// The primary call-to-action family has eight keys. A normal foreground and background are
    /// followed by a gradient start and finish, then Pressed and Disabled pairs of foreground and
    /// background. The LoginAndTips primary family further down has the six non-gradient suffixes
    /// only.
    /// </summary>
    public const string CtaPrimaryForegroundColor = "ctaPrimaryForegroundColor";
    public const string CtaPrimaryBackgroundColor = "ctaPrimaryBackgroundColor";
    public const string CtaPrimaryBackgroundGradientStartColor = "ctaPrimaryBackgroundGradientStartColor";
    public const string CtaPrimaryBackgroundGradientFinishColor = "ctaPrimaryBackgroundGradientFinishColor";
    public const string CtaPrimaryPressedForegroundColor = "ctaPrimaryPressedForegroundColor";
    public const string CtaPrimaryPressedBackgroundColor = "ctaPrimaryPressedBackgroundColor";
    public const string CtaPrimaryDisabledForegroundColor = "ctaPrimaryDisabledForegroundColor";
    public const string CtaPrimaryDisabledBackgroundColor = "ctaPrimaryDisabledBackgroundColor";
    /// <summary>
    /// The secondary call-to-action family has nine keys: foreground, background and border, each
    /// in normal, Pressed and Disabled forms. The tertiary family below repeats the same nine
    /// suffixes. CtaErrorSecondary, later on, has the same nine in a different order.
    /// </summary>
    public const string CtaSecondaryForegroundColor = "ctaSecondaryForegroundColor";
    public const string CtaSecondaryBackgroundColor = "ctaSecondaryBackgroundColor";
    public const string CtaSecondaryBorderColor = "ctaSecondaryBorderColor";
    public const string CtaSecondaryPressedForegroundColor = "ctaSecondaryPressedForegroundColor";
    public const string CtaSecondaryPressedBackgroundColor = "ctaSecondaryPressedBackgroundColor";
    public const string CtaSecondaryPressedBorderColor = "ctaSecondaryPressedBorderColor";
    public const string CtaSecondaryDisabledForegroundColor = "ctaSecondaryDisabledForegroundColor";
    public const string CtaSecondaryDisabledBackgroundColor = "ctaSecondaryDisabledBackgroundColor";
    public const string CtaSecondaryDisabledBorderColor = "ctaSecondaryDisabledBorderColor";
    /// <summary>
    /// The tertiary family mirrors the secondary one suffix for suffix. Adding a state to one
    /// family does not add it to the other, since each key is a separate constant.
    /// </summary>
    public const string CtaTertiaryForegroundColor = "ctaTertiaryForegroundColor";
    public const string CtaTertiaryBackgroundColor = "ctaTertiaryBackgroundColor";
    public const string CtaTertiaryBorderColor = "ctaTertiaryBorderColor";
    public const string CtaTertiaryPressedForegroundColor = "ctaTertiaryPressedForegroundColor";
    public const string CtaTertiaryPressedBackgroundColor = "ctaTertiaryPressedBackgroundColor";
    public const string CtaTertiaryPressedBorderColor = "ctaTertiaryPressedBorderColor";
    public const string CtaTertiaryDisabledForegroundColor = "ctaTertiaryDisabledForegroundColor";
    public const string CtaTertiaryDisabledBackgroundColor = "ctaTertiaryDisabledBackgroundColor";
    public const string CtaTertiaryDisabledBorderColor = "ctaTertiaryDisabledBorderColor";
    /// <summary>
    /// The negative call-to-action family has six keys, foreground and background in normal,
    /// Pressed and Disabled forms. Unlike the secondary and tertiary families, it has no border
    /// keys.
    /// </summary>
    public const string CtaNegativeForegroundColor = "ctaNegativeForegroundColor";
    public const string CtaNegativeBackgroundColor = "ctaNegativeBackgroundColor";
    public const string CtaNegativePressedForegroundColor = "ctaNegativePressedForegroundColor";
    public const string CtaNegativePressedBackgroundColor = "ctaNegativePressedBackgroundColor";
    public const string CtaNegativeDisabledForegroundColor = "ctaNegativeDisabledForegroundColor";
    public const string CtaNegativeDisabledBackgroundColor = "ctaNegativeDisabledBackgroundColor";
    /// <summary>
    /// The class holds four shadow keys as separate strings: ButtonShadowColor, ShadowColor,
    /// SwipeShadowColor and TabBarShadowColor.
    /// </summary>
    public const string ButtonShadowColor = "buttonShadowColor";
    public const string ShadowColor = "shadowColor";
    /// <summary>
    /// PrimaryBackgroundColor and SecondaryBackgroundColor are joined by TertiaryBackgroundColor
    /// further down. SelectorBackgroundColor and the other backgrounds are independent keys, not
    /// steps of that series.
    /// </summary>
    public const string PrimaryBackgroundColor = "primaryBackgroundColor";
    public const string SecondaryBackgroundColor = "secondaryBackgroundColor";
    public const string SelectorBackgroundColor = "selectorBackgroundColor";
    public const string UnderlineColor = "underlineColor";
    /// <summary>
    /// IconColor and IconPressedColor have no Disabled counterpart. The navigation pair between
    /// them splits active from inactive instead of using pressed.
    /// </summary>
    public const string IconColor = "iconColor";
    public const string InactiveBottomNavigationColor = "inactiveBottomNavigationColor";
    public const string ActiveBottomNavigationColor = "activeBottomNavigationColor";
    public const string IconPressedColor = "iconPressedColor";
    /// <summary>
    /// The swipe family spans eleven keys. It has shadow and separator keys, primary label and
    /// icon, and secondary label, icon, background and pressed background. The destructive action
    /// has only backgrounds, in normal, Disabled and Pressed forms.
    /// </summary>
    public const string SwipeShadowColor = "swipeShadowColor";
    public const string SwipeSeparatorColor = "swipeSeparatorColor";
    public const string SwipePrimaryLabelColor = "swipePrimaryLabelColor";
    public const string SwipePrimaryIconColor = "swipePrimaryIconColor";
    public const string SwipeSecondaryIconColor = "swipeSecondaryIconColor";
    public const string SwipeSecondaryLabelColor = "swipeSecondaryLabelColor";
    public const string SwipeSecondaryBackgroundColor = "swipeSecondaryBackgroundColor";
    public const string SwipeSecondaryPressedBackgroundColor = "swipeSecondaryPressedBackgroundColor";
    public const string SwipeDestructiveActionBackgroundColor = "swipeDestructiveActionBackgroundColor";
    public const string SwipeDestructiveActionDisabledBackgroundColor = "swipeDestructiveActionDisabledBackgroundColor";
    public const string SwipeDestructiveActionPressedBackgroundColor = "swipeDestructiveActionPressedBackgroundColor";
    /// <summary>
    /// The five error keys here are separate from ErrorColor at the top of the class.
    /// ErrorPressedBackgroundColor is the only pressed variant among them.
    /// </summary>
    public const string ErrorTextColor = "errorTextColor";
    public const string ErrorUnderlineColor = "errorUnderlineColor";
    public const string ErrorForegroundColor = "errorForegroundColor";
    public const string ErrorBackgroundColor = "errorBackgroundColor";
    public const string ErrorPressedBackgroundColor = "errorPressedBackgroundColor";
    /// <summary>
    /// Warning has only a foreground and a background, with no pressed or disabled forms.
    /// </summary>
    public const string WarningForegroundColor = "warningForegroundColor";
    public const string WarningBackgroundColor = "warningBackgroundColor";
    /// <summary>
    /// The eight switch keys cross two on/off states (Active, Inactive) with enabled or Disabled,
    /// and each combination has a background and a foreground. For example, the Disabled plus
    /// Active case gives SwitchDisabledActiveBackgroundColor and
    /// SwitchDisabledActiveForegroundColor.
    /// </summary>
    public const string SwitchActiveBackgroundColor = "switchActiveBackgroundColor";
    public const string SwitchActiveForegroundColor = "switchActiveForegroundColor";
    public const string SwitchInactiveBackgroundColor = "switchInactiveBackgroundColor";
    public const string SwitchInactiveForegroundColor = "switchInactiveForegroundColor";
    public const string SwitchDisabledActiveBackgroundColor = "switchDisabledActiveBackgroundColor";
    public const string SwitchDisabledActiveForegroundColor = "switchDisabledActiveForegroundColor";
    public const string SwitchDisabledInactiveBackgroundColor = "switchDisabledInactiveBackgroundColor";
    public const string SwitchDisabledInactiveForegroundColor = "switchDisabledInactiveForegroundColor";
    /// <summary>
    /// Checkbox has four keys, foreground and background for checked and unchecked. There is no
    /// disabled form.
    /// </summary>
    public const string CheckboxUncheckedForegroundColor = "checkboxUncheckedForegroundColor";
    public const string CheckboxUncheckedBackgroundColor = "checkboxUncheckedBackgroundColor";
    public const string CheckboxCheckedForegroundColor = "checkboxCheckedForegroundColor";
    public const string CheckboxCheckedBackgroundColor = "checkboxCheckedBackgroundColor";
    /// <summary>
    /// The snackbar has five keys. The bar itself has only foreground and background, while its
    /// button has foreground in normal, Pressed and Disabled forms.
    /// </summary>
    public const string SnackbarForegroundColor = "snackbarForegroundColor";
    public const string SnackbarBackgroundColor = "snackbarBackgroundColor";
    public const string SnackbarButtonForegroundColor = "snackbarButtonForegroundColor";
    public const string SnackbarButtonPressedForegroundColor = "snackbarButtonPressedForegroundColor";
    public const string SnackbarButtonDisabledForegroundColor = "snackbarButtonDisabledForegroundColor";
    /// <summary>
    /// The extended floating button family has six keys, foreground and background in normal,
    /// Pressed and Disabled forms. FabForegroundColor through FabDisabledBackgroundColor and the
    /// CircleButton keys below use the same six suffixes.
    /// </summary>
    public const string ExtendedFabForegroundColor = "extendedFabForegroundColor";
    public const string ExtendedFabBackgroundColor = "extendedFabBackgroundColor";
    public const string ExtendedFabPressedForegroundColor = "extendedFabPressedForegroundColor";
    public const string ExtendedFabPressedBackgroundColor = "extendedFabPressedBackgroundColor";
    public const string ExtendedFabDisabledForegroundColor = "extendedFabDisabledForegroundColor";
    public const string ExtendedFabDisabledBackgroundColor = "extendedFabDisabledBackgroundColor";
    /// <summary>
    /// ClearColor and TransparentColor, further down, are different strings. Each is looked up
    /// under its own text.
    /// </summary>
    public const string ClearColor = "clearColor";
    public const string FabForegroundColor = "fabForegroundColor";
    public const string FabBackgroundColor = "fabBackgroundColor";
    public const string FabPressedForegroundColor = "fabPressedForegroundColor";
    public const string FabPressedBackgroundColor = "fabPressedBackgroundColor";
    public const string FabDisabledForegroundColor = "fabDisabledForegroundColor";
    public const string FabDisabledBackgroundColor = "fabDisabledBackgroundColor";
    /// <summary>
    /// CircleButton uses the same six suffixes as Fab. MarketsCircleButton, later on, has the six
    /// as well but lists foregrounds before backgrounds.
    /// </summary>
    public const string CircleButtonForegroundColor = "circleButtonForegroundColor";
    public const string CircleButtonBackgroundColor = "circleButtonBackgroundColor";
    public const string CircleButtonPressedForegroundColor = "circleButtonPressedForegroundColor";
    public const string CircleButtonPressedBackgroundColor = "circleButtonPressedBackgroundColor";
    public const string CircleButtonDisabledForegroundColor = "circleButtonDisabledForegroundColor";
    public const string CircleButtonDisabledBackgroundColor = "circleButtonDisabledBackgroundColor";
    /// <summary>
    /// PositionCellLabelsColor is a separate key from PositionCellProfitLabelColor and
    /// PositionTradesCountLabelColor, which appear later.
    /// </summary>
    public const string PositionCellLabelsColor = "positionCellLabelsColor";
    public const string OrderCellStatusLabelColor = "orderCellStatusLabelColor";
    /// <summary>
    /// TextButton and SmallTextButton each have three foreground keys, normal, Pressed and
    /// Disabled, with no background. PlainTextButton later has the same three, listed with Pressed
    /// first.
    /// </summary>
    public const string TextButtonForegroundColor = "textButtonForegroundColor";
    public const string TextButtonPressedForegroundColor = "textButtonPressedForegroundColor";
    public const string TextButtonDisabledForegroundColor = "textButtonDisabledForegroundColor";
    public const string SmallTextButtonForegroundColor = "smallTextButtonForegroundColor";
    public const string SmallTextButtonPressedForegroundColor = "smallTextButtonPressedForegroundColor";
    public const string SmallTextButtonDisabledForegroundColor = "smallTextButtonDisabledForegroundColor";
    /// <summary>
    /// The market status keys cover icon, background and text. DirectionMarketStatusColor near the
    /// top is a separate key.
    /// </summary>
    public const string MarketStatusCellIconColor = "marketStatusCellIconColor";
    public const string MarketStatusBackgroundColor = "marketStatusBackgroundColor";
    public const string MarketStatusTextColor = "marketStatusTextColor";
    public const string DirectionSelectionBorderColor = "directionSelectionBorderColor";
    public const string DirectionSelectionIconColor = "directionSelectionIconColor";
    public const string MarketSpinnerBackgroundColor = "marketSpinnerBackgroundColor";
    public const string MarketSpinnerBorderColor = "marketSpinnerBorderColor";
    /// <summary>
    /// Buy, Sell and ProductPage labels each have Active and Inactive text keys. Only ProductPage
    /// adds a Disabled one, ProductPageLabelsDisabledTextColor, further down.
    /// </summary>
    public const string BuyLabelsActiveTextColor = "buyLabelsActiveTextColor";
    public const string BuyLabelsInactiveTextColor = "buyLabelsInactiveTextColor";
    public const string SellLabelsActiveTextColor = "sellLabelsActiveTextColor";
    public const string SellLabelsInactiveTextColor = "sellLabelsInactiveTextColor";
    public const string ProductPageLabelsActiveTextColor = "productPageLabelsActiveTextColor";
    public const string ProductPageLabelsInactiveTextColor = "productPageLabelsInactiveTextColor";
    /// <summary>
    /// The direction button has inactive, inactive-pressed and disabled backgrounds. The product
    /// page variant of the disabled background is a separate key later on,
    /// ProductPageDirectionButtonDisabledBackgroundColor.
    /// </summary>
    public const string DirectionButtonInactiveBackgroundColor = "directionButtonInactiveBackgroundColor";
    public const string DirectionButtonInactivePressedBackgroundColor = "directionButtonInactivePressedBackgroundColor";
    public const string DirectionButtonDisabledBackgroundColor = "directionButtonDisabledBackgroundColor";
    public const string DialogOverlayColor = "dialogOverlayColor";
    public const string PrimaryForegroundColor = "primaryForegroundColor";
    /// <summary>
    /// The search bar has background and placeholder keys, each Active and Inactive.
    /// SearchBarIconColor sits further down, outside this group.
    /// </summary>
    public const string SearchBarInactiveBackgroundColor = "searchBarInactiveBackgroundColor";
    public const string SearchBarActiveBackgroundColor = "searchBarActiveBackgroundColor";
    public const string SearchBarInactivePlaceholderColor = "searchBarInactivePlaceholderColor";
    public const string SearchBarActivePlaceholderColor = "searchBarActivePlaceholderColor";
    public const string TertiaryBackgroundColor = "tertiaryBackgroundColor";
    /// <summary>
    /// The accordion has four keys: divider, active and inactive title, and subtitle.
    /// </summary>
    public const string AccordionDividerColor = "accordionDividerColor";
    public const string AccordionActiveTitleColor = "accordionActiveTitleColor";
    public const string AccordionInactiveTitleColor = "accordionInactiveTitleColor";
    public const string AccordionSubtitleColor = "accordionSubtitleColor";
    public const string BadgeBackgroundColor = "badgeBackgroundColor";
    public const string RadioButtonCheckedBackgroundColor = "radioButtonCheckedBackgroundColor";
    public const string RadioButtonUncheckedBackgroundColor = "radioButtonUncheckedBackgroundColor";
    public const string MiniTradeTicketBackgroundColor = "miniTradeTicketBackgroundColor";
    public const string DefaultActionSheetTitleColor = "defaultActionSheetTitleColor";
    public const string RedActionSheetTitleColor = "redActionSheetTitleColor";
    public const string SpotlightBackgroundColor = "spotlightBackgroundColor";
    public const string SpotlightTextColor = "spotlightTextColor";
    /// <summary>
    /// BusyOverlayColor, FeedbackBusyOverlayColor, DialogOverlayColor and
    /// ProcessingOverlayBackgroundColor are four distinct overlay keys.
    /// </summary>
    public const string BusyOverlayColor = "busyOverlayColor";
    public const string ShellViewNavigationBarColor = "shellViewNavigationBarColor";
    /// <summary>
    /// The tab layout has four keys. The two text ones contain Color twice in both the identifier
    /// and the value, and references must match that text as written.
    /// </summary>
    public const string TabLayoutUnderlineColor = "tabLayoutUnderlineColor";
    public const string TabLayoutUnderlineInactiveColor = "tabLayoutUnderlineInactiveColor";
    public const string TabLayoutTextColorActiveColor = "tabLayoutTextColorActiveColor";
    public const string TabLayoutTextColorInactiveColor = "tabLayoutTextColorInactiveColor";
    public const string FeedbackBusyOverlayColor = "feedbackBusyOverlayColor";
    /// <summary>
    /// QuickTrade keys are split: this one stands alone, and ten more follow the processing group.
    /// Quantity text and quantity underline each come in a normal form and a ForNonTradeableMarkets
    /// form.
    /// </summary>
    public const string QuickTradeSuccessIconColor = "quickTradeSuccessIconColor";
    /// <summary>
    /// The processing state has three keys: overlay background, spinner and text.
    /// </summary>
    public const string ProcessingOverlayBackgroundColor = "processingOverlayBackgroundColor";
    public const string ProcessingSpinnerColor = "processingSpinnerColor";
    public const string ProcessingTextColor = "processingTextColor";
    public const string QuickTradeBannerBackgroundColor = "quickTradeBannerBackgroundColor";
    public const string QuickTradeBannerTextColor = "quickTradeBannerTextColor";
    public const string QuickTradeCellBackgroundColor = "quickTradeCellBackgroundColor";
    public const string QuickTradeMarketNameColor = "quickTradeMarketNameColor";
    public const string QuickTradeQuantityTextColor = "quickTradeQuantityTextColor";
    public const string QuickTradeQuantityTextForNonTradeableMarketsColor = "quickTradeQuantityTextForNonTradeableMarketsColor";
    public const string QuickTradeQuantityUnderlineColor = "quickTradeQuantityUnderlineColor";
    public const string QuickTradeQuantityUnderlineForNonTradeableMarketsColor = "quickTradeQuantityUnderlineForNonTradeableMarketsColor";
    public const string QuickTradeErrorTextColor = "quickTradeErrorTextColor";
    public const string QuickTradeErrorIconColor = "quickTradeErrorIconColor";
    /// <summary>
    /// The error secondary call-to-action family has the nine secondary suffixes. Here the
    /// foreground and background states come first and the three border keys last.
    /// </summary>
    public const string CtaErrorSecondaryForegroundColor = "ctaErrorSecondaryForegroundColor";
    public const string CtaErrorSecondaryBackgroundColor = "ctaErrorSecondaryBackgroundColor";
    public const string CtaErrorSecondaryPressedForegroundColor = "ctaErrorSecondaryPressedForegroundColor";
    public const string CtaErrorSecondaryPressedBackgroundColor = "ctaErrorSecondaryPressedBackgroundColor";
    public const string CtaErrorSecondaryDisabledForegroundColor = "ctaErrorSecondaryDisabledForegroundColor";
    public const string CtaErrorSecondaryDisabledBackgroundColor = "ctaErrorSecondaryDisabledBackgroundColor";
    public const string CtaErrorSecondaryBorderColor = "ctaErrorSecondaryBorderColor";
    public const string CtaErrorSecondaryPressedBorderColor = "ctaErrorSecondaryPressedBorderColor";
    public const string CtaErrorSecondaryDisabledBorderColor = "ctaErrorSecondaryDisabledBorderColor";
    /// <summary>
    /// The page indicator has a key for the current page and one for the others.
    /// </summary>
    public const string CurrentPageIndicatorColor = "currentPageIndicatorColor";
    public const string PageIndicatorColor = "pageIndicatorColor";
    public const string BadgeForegroundColor = "badgeForegroundColor";
    public const string UnreadIndicatorColor = "unreadIndicatorColor";
    /// <summary>
    /// See ClearColor above: this key is a separate string.
    /// </summary>
    public const string TransparentColor = "transparentColor";
    public const string SearchFilterSettingsCancelButtonTextColor = "searchFilterSettingsCancelButtonTextColor";
    public const string SearchFilterSettingsOkButtonTextColor = "searchFilterSettingsOkButtonTextColor";
    public const string ActivityIndicatorColor = "activityIndicatorColor";
    public const string NewsUnreadDateTextColor = "newsUnreadDateTextColor";
    public const string OrderExpirationPickerDialogButtonTextColor = "orderExpirationPickerDialogButtonTextColor";
    /// <summary>
    /// Both image background keys, one naming the dark theme and one the light, are ordinary
    /// members of this shared set, like every other constant in the class.
    /// </summary>
    public const string DarkThemeImageBackgroundColor = "darkThemeImageBackgroundColor";
    public const string LightThemeImageBackgroundColor = "lightThemeImageBackgroundColor";
    /// <summary>
    /// The knockout group has four keys: an icon color, selected and not-selected cell labels, and
    /// a selection prompt label.
    /// </summary>
    public const string KnockoutLevelIconColor = "knockoutLevelIconColor";
    public const string KnockoutLevelCellSelectedLabelColor = "knockoutLevelCellSelectedLabelColor";
    public const string KnockoutLevelCellNotSelectedLabelColor = "knockoutLevelCellNotSelectedLabelColor";
    public const string KnockoutSelectKnockoutLevelLabelColor = "knockoutSelectKnockoutLevelLabelColor";
    public const string DraggableIconColor = "draggableIconColor";
    public const string AboveButtonIconColor = "aboveButtonIconColor";
    public const string ButtonIconColor = "buttonIconColor";
    public const string OptionArrowIconColor = "optionArrowIconColor";
    /// <summary>
    /// The LoginAndTips group mirrors general keys, with emphasis text, underline, error text and
    /// underline, and icon. Its primary call-to-action follows with six keys, normal, Pressed and
    /// Disabled foreground and background, and no gradient.
    /// </summary>
    public const string LoginAndTipsHighEmphasisTextColor = "loginAndTipsHighEmphasisTextColor";
    public const string LoginAndTipsUnderlineColor = "loginAndTipsUnderlineColor";
    /// <summary>
    /// The chart has four keys: background, grid, scale text and scale line.
    /// </summary>
    public const string ChartBackgroundColor = "chartBackgroundColor";
    public const string ChartGridPropertiesColor = "chartGridPropertiesColor";
    public const string ChartScalesTextColor = "chartScalesTextColor";
    public const string ChartScalesLineColor = "chartScalesLineColor";
    public const string LoginAndTipsMediumEmphasisTextColor = "loginAndTipsMediumEmphasisTextColor";
    public const string LoginAndTipsLowEmphasisTextColor = "loginAndTipsLowEmphasisTextColor";
    public const string LoginAndTipsErrorTextColor = "loginAndTipsErrorTextColor";
    public const string LoginAndTipsErrorUnderlineColor = "loginAndTipsErrorUnderlineColor";
    public const string LoginAndTipsIconColor = "loginAndTipsIconColor";
    public const string LoginAndTipsCtaPrimaryForegroundColor = "loginAndTipsCtaPrimaryForegroundColor";
    public const string LoginAndTipsCtaPrimaryBackgroundColor = "loginAndTipsCtaPrimaryBackgroundColor";
    public const string LoginAndTipsCtaPrimaryPressedForegroundColor = "loginAndTipsCtaPrimaryPressedForegroundColor";
    public const string LoginAndTipsCtaPrimaryPressedBackgroundColor = "loginAndTipsCtaPrimaryPressedBackgroundColor";
    public const string LoginAndTipsCtaPrimaryDisabledForegroundColor = "loginAndTipsCtaPrimaryDisabledForegroundColor";
    public const string LoginAndTipsCtaPrimaryDisabledBackgroundColor = "loginAndTipsCtaPrimaryDisabledBackgroundColor";
    public const string CryptoDisclaimerTextViewColor = "cryptoDisclaimerTextViewColor";
    public const string CashEquityDisclaimerTextViewColor = "cashEquityDisclaimerTextViewColor";
    /// <summary>
    /// The RFQ timer has normal and critical keys. The progress indicator key that follows belongs
    /// to order confirmation.
    /// </summary>
    public const string RfqAcceptanceTimerNormalColor = "rfqAcceptanceTimerNormalColor";
    public const string RfqAcceptanceTimerCriticalColor = "rfqAcceptanceTimerCriticalColor";
    public const string RfqOrderConfirmationProgressIndicatorColor = "rfqOrderConfirmationProgressIndicatorColor";
    public const string ZeroHashMarketInfoLabelColor = "ZeroHashMarketInfoLabelColor";
    public const string ZeroHashFullDisclosureColor = "zeroHashFullDisclosureColor";
    /// <summary>
    /// The promo screen group spans eleven keys. It covers primary and secondary colors and
    /// backgrounds, header text, pressed and disabled button colors, disclaimer text, and three
    /// action-specific colors.
    /// </summary>
    public const string PromoScreenPrimaryColor = "promoScreenPrimaryColor";
    public const string PromoScreenSecondaryColor = "promoScreenSecondaryColor";
    public const string PromoScreenPrimaryBackgroundColor = "promoScreenPrimaryBackgroundColor";
    public const string PromoScreenSecondaryBackgroundColor = "promoScreenSecondaryBackgroundColor";
    public const string PromoScreenHeaderTextColor = "promoScreenHeaderTextColor";
    public const string PromoScreenButtonPressedColor = "promoScreenButtonPressedColor";
    public const string PromoScreenButtonDisabledColor = "promoScreenButtonDisabledColor";
    public const string PromoScreenDisclaimerTextColor = "promoScreenDisclaimerTextColor";
    public const string PromoScreenObsaToOneCheckMarkColor = "promoScreenObsaToOneCheckMarkColor";
    public const string PromoScreenObsaToOneActionButtonColor = "promoScreenObsaToOneActionButtonColor";
    public const string PromoScreenShareDealingActionButtonColor = "promoScreenShareDealingActionButtonColor";
    /// <summary>
    /// PlainTextButton has normal, Pressed and Disabled foreground keys, the same shape as
    /// TextButton.
    /// </summary>
    public const string PlainTextButtonPressedForegroundColor = "plainTextButtonPressedForegroundColor";
    public const string PlainTextButtonForegroundColor = "plainTextButtonForegroundColor";
    public const string PlainTextButtonDisabledForegroundColor = "plainTextButtonDisabledForegroundColor";
    /// <summary>
    /// AccountList item keys come in two runs. Selected and unselected are here, with border and
    /// action-required after the add-account button. The section title, account type and account
    /// number keys come much later.
    /// </summary>
    public const string AccountListItemSelectedColor = "accountListItemSelectedColor";
    public const string AccountListItemUnselectedColor = "accountListItemUnselectedColor";
    /// <summary>
    /// The add-account button has six keys, foreground and background in normal, Pressed and
    /// Disabled forms.
    /// </summary>
    public const string AccountListAddAccountButtonForegroundColor = "accountListAddAccountButtonForegroundColor";
    public const string AccountListAddAccountButtonBackgroundColor = "accountListAddAccountButtonBackgroundColor";
    public const string AccountListAddAccountButtonPressedForegroundColor = "accountListAddAccountButtonPressedForegroundColor";
    public const string AccountListAddAccountButtonPressedBackgroundColor = "accountListAddAccountButtonPressedBackgroundColor";
    public const string AccountListAddAccountButtonDisabledForegroundColor = "accountListAddAccountButtonDisabledForegroundColor";
    public const string AccountListAddAccountButtonDisabledBackgroundColor = "accountListAddAccountButtonDisabledBackgroundColor";
    public const string AccountListItemBorderColor = "accountListItemBorderColor";
    public const string AccountListItemActionRequiredColor = "accountListItemActionRequiredColor";
    public const string InsufficientFundsLinkColor = "insufficientFundsLinkColor";
    public const string PopularMarketsLabelColor = "popularMarketsLabelColor";
    /// <summary>
    /// The market tag has five keys: label and icon, each with a Pressed form, plus a border.
    /// </summary>
    public const string MarketTagLabelColor = "marketTagLabelColor";
    public const string MarketTagPressedLabelColor = "marketTagPressedLabelColor";
    public const string MarketTagIconColor = "marketTagIconColor";
    public const string MarketTagPressedIconColor = "marketTagPressedIconColor";
    public const string MarketTagBorderColor = "marketTagBorderColor";
    public const string SearchBarIconColor = "searchBarIconColor";
    /// <summary>
    /// MarketsCircleButton has the CircleButton suffixes with foregrounds listed first. It is a
    /// separate set of strings from CircleButton.
    /// </summary>
    public const string MarketsCircleButtonForegroundColor = "marketsCircleButtonForegroundColor";
    public const string MarketsCircleButtonPressedForegroundColor = "marketsCircleButtonPressedForegroundColor";
    public const string MarketsCircleButtonDisabledForegroundColor = "marketsCircleButtonDisabledForegroundColor";
    public const string MarketsCircleButtonBackgroundColor = "marketsCircleButtonBackgroundColor";
    public const string MarketsCircleButtonPressedBackgroundColor = "marketsCircleButtonPressedBackgroundColor";
    public const string MarketsCircleButtonDisabledBackgroundColor = "marketsCircleButtonDisabledBackgroundColor";
    /// <summary>
    /// The trade ticket direction has a border key and text keys for Active, Inactive and Disabled.
    /// </summary>
    public const string TradeTicketDirectionBorderColor = "tradeTicketDirectionBorderColor";
    public const string TradeTicketDirectionTextActiveColor = "tradeTicketDirectionTextActiveColor";
    public const string TradeTicketDirectionTextInactiveColor = "tradeTicketDirectionTextInactiveColor";
    public const string TradeTicketDirectionTextDisabledColor = "tradeTicketDirectionTextDisabledColor";
    public const string TradeTicketSpreadColor = "tradeTicketSpreadColor";
    public const string InputUnderlineColor = "inputUnderlineColor";
    public const string TradeTicketSimulationBackgroundColor = "tradeTicketSimulationBackgroundColor";
    /// <summary>
    /// Take-profit and stop-loss share one Active and one Inactive key.
    /// </summary>
    public const string TakeProfitAndStopLossActiveColor = "takeProfitAndStopLossActiveColor";
    public const string TakeProfitAndStopLossInactiveColor = "takeProfitAndStopLossInactiveColor";
    public const string ProfitLossLabelColor = "profitLossLabelColor";
    public const string PositionTradesCountLabelColor = "positionTradesCountLabelColor";
    public const string TabBarShadowColor = "tabBarShadowColor";
    /// <summary>
    /// The Cfo keys run through 318 and resume after the two Iso keys, continuing through the
    /// setting preview and option keys. Keep related additions together by prefix rather than by
    /// position.
    /// </summary>
    public const string CfoLabelColor = "cfoLabelColor";
    public const string CfoValueColor = "cfoValueColor";
    public const string CfoHeaderUnderlineColor = "cfoHeaderUnderlineColor";
    public const string CfoExpandingIconColor = "cfoExpandingIconColor";
    public const string CfoMoreMenuIconColor = "cfoMoreMenuIconColor";
    public const string CfoAccountIconColor = "cfoAccountIconColor";
    public const string IsoBorderColor = "isoBorderColor";
    public const string IsoTextColor = "isoTextColor";
    public const string CfoSummarySeparatorColor = "cfoSummarySeparatorColor";
    public const string CfoSecondaryLabelColor = "cfoSecondaryLabelColor";
    public const string PositionCellProfitLabelColor = "positionCellProfitLabelColor";
    public const string CfoSettingPreviewTextColor = "cfoSettingPreviewTextColor";
    public const string CfoSettingPreviewBorderColor = "cfoSettingPreviewBorderColor";
    public const string CfoSettingPreviewOrderVisibilityTextColor = "cfoSettingPreviewOrderVisibilityTextColor";
    public const string CfoSettingSeparatorTextColor = "cfoSettingSeparatorTextColor";
    public const string CfoSettingOptionTextColor = "cfoSettingOptionTextColor";
    public const string CfoSettingOptionBorderColor = "cfoSettingOptionBorderColor";
    /// <summary>
    /// The ledger report cell has a title key and a text key.
    /// </summary>
    public const string LedgerReportCellTitleColor = "ledgerReportCellTitleColor";
    public const string LedgerReportCellTextColor = "ledgerReportCellTextColor";
    /// <summary>
    /// These two disabled keys cover buy and sell together, separately from
    /// BuyDisabledPrimaryTextColor and SellDisabledPrimaryTextColor above.
    /// </summary>
    public const string BuySellPrimaryDisabledBackgroundColor = "buySellPrimaryDisabledBackgroundColor";
    public const string BuySellPrimaryDisabledForegroundColor = "buySellPrimaryDisabledForegroundColor";
    public const string SecureMessagesUnreadMessagesButtonBackgroundColor = "secureMessagesUnreadMessagesButtonBackgroundColor";
    /// <summary>
    /// LoginScreenVersionTextColor and VersionTextColor are distinct keys.
    /// </summary>
    public const string LoginScreenVersionTextColor = "loginScreenVersionTextColor";
    public const string VersionTextColor = "versionTextColor";
    /// <summary>
    /// Watchlist has an icon tint and two border keys, one for editing and one for managing.
    /// </summary>
    public const string WatchlistIconTintColor = "watchlistIconTintColor";
    public const string EditWatchlistBorderColor = "editWatchlistBorderColor";
    public const string ManageWatchlistBorderColor = "manageWatchlistBorderColor";
    public const string OrderConfirmationSeparatorColor = "orderConfirmationSeparatorColor";
    /// <summary>
    /// Demo and test contract types each get their own key.
    /// </summary>
    public const string DemoContractTypeColor = "demoContractTypeColor";
    public const string TestContractTypeColor = "testContractTypeColor";
    public const string AccountListSectionTitleColor = "accountListSectionTitleColor";
    public const string AccountListAccountTypeTitleColor = "accountListAccountTypeTitleColor";
    public const string AccountListAccountTypeBackgroundColor = "accountListAccountTypeBackgroundColor";
    public const string AccountListItemAccountNumberColor = "accountListItemAccountNumberColor";
    /// <summary>
    /// The notification opt-in group has five keys: text, background, enable button background and
    /// text, and skip button text.
    /// </summary>
    public const string NotificationOptTextColor = "notificationOptTextColor";
    public const string NotificationOptBackgroundColor = "notificationOptBackgroundColor";
    public const string NotificationOptEnableButtonBackgroundColor = "notificationOptEnableButtonBackgroundColor";
    public const string NotificationOptEnableButtonBackgroundTextColor = "notificationOptEnableButtonBackgroundTextColor";
    public const string NotificationOptSKipNowButtonTextColor = "notificationOptSKipNowButtonTextColor";
    public const string ProductPageDirectionButtonDisabledBackgroundColor = "productPageDirectionButtonDisabledBackgroundColor";
    public const string ProductPageLabelsDisabledTextColor = "productPageLabelsDisabledTextColor";
    /// <summary>
    /// InitialLogin has three text keys: disclaimer, subtitle and title.
    /// </summary>
    public const string InitialLoginDisclaimerTextColor = "initialLoginDisclaimerTextColor";
    public const string InitialLoginSubtitleTextColor = "initialLoginSubtitleTextColor";
    public const string InitialLoginTitleTextColor = "initialLoginTitleTextColor";
    /// <summary>
    /// AccountOptions has selected and unselected borders, a background, button text and
    /// description text.
    /// </summary>
    public const string AccountOptionsUnselectedBorderColor = "accountOptionsUnselectedBorderColor";
    public const string AccountOptionsSelectedBorderColor = "accountOptionsSelectedBorderColor";
    public const string AccountOptionsBackgroundColor = "accountOptionsBackgroundColor";
    public const string AccountOptionsButtonTextColor = "accountOptionsButtonTextColor";
    public const string AccountOptionsDescriptionTextColor = "accountOptionsDescriptionTextColor";
    /// <summary>
    /// The login screen keys run to the end of the class. They cover the segment text, control
    /// borders, country code and phone number text, and the phone number error and clear icon.
    /// </summary>
    public const string LoginScreenSegmentTextColor = "loginScreenSegmentTextColor";
    public const string LoginControlBorderColor = "loginControlBorderColor";
    public const string LoginControlActiveBorderColor = "loginControlActiveBorderColor";
    public const string LoginCountryCodeTextColor = "loginCountryCodeTextColor";
    public const string LoginPhoneNumberTextColor = "loginPhoneNumberTextColor";
    /// <summary>
    /// Country list items use selected, unselected and border, the same three suffixes as the
    /// account list items.
    /// </summary>
    public const string CountryListItemSelectedColor = "countryListItemSelectedColor";
    public const string CountryListItemUnselectedColor = "countryListItemUnselectedColor";
    public const string CountryListItemBorderColor = "countryListItemBorderColor";
    public const string LoginPhoneNumberErrorTextColor = "loginPhoneNumberErrorTextColor";
    public const string LoginPhoneNumberClearIconColor = "loginPhoneNumberClearIconColor";
    public const string ForgotLinkTextColor = "forgotLinkTextColor";
    /// <summary>
    /// Biometrics and credentials each have an icon key. LoginCredentialsButtonBorderColor stands
    /// apart from the credentials button state keys below.
    /// </summary>
    public const string LoginBiometricsIconColor = "loginBiometricsIconColor";
    public const string LoginCredentialsIconColor = "loginCredentialsIconColor";
    public const string LoginCredentialsButtonBorderColor = "loginCredentialsButtonBorderColor";
    /// <summary>
    /// The biometrics and credentials buttons each have four keys, normal and Pressed foreground
    /// and background. Neither has Disabled keys here.
    /// </summary>
    public const string LoginBiometricsButtonForegroundColor = "loginBiometricsButtonForegroundColor";
    public const string LoginBiometricsButtonBackgroundColor = "loginBiometricsButtonBackgroundColor";
    public const string LoginBiometricsButtonPressedForegroundColor = "loginBiometricsButtonPressedForegroundColor";
    public const string LoginBiometricsButtonPressedBackgroundColor = "loginBiometricsButtonPressedBackgroundColor";
    public const string LoginCredentialsButtonForegroundColor = "loginCredentialsButtonForegroundColor";
    public const string LoginCredentialsButtonBackgroundColor = "loginCredentialsButtonBackgroundColor";
    public const string LoginCredentialsButtonPressedForegroundColor = "loginCredentialsButtonPressedForegroundColor";
    public const string LoginCredentialsButtonPressedBackgroundColor = "loginCredentialsButtonPressedBackgroundColor";
}
