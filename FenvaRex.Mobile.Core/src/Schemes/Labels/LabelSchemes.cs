/*
 * Builds a fixed catalogue of label appearances, each a static get-only property whose initializer
 * runs once when its containing type initializes, so every later read returns that same instance.
 * Most entries are object initializers that set a font name, a size, a colour key and, where
 * needed, a size floor, line limit or alignment. Some entries use int-keyed per-state maps for
 * colour, font or size instead of a single value. Others are built by calling Copy on an earlier
 * property, and a few come from private LabelScheme subclasses whose constructors assign the
 * values. Nested classes group related schemes, each with its own type initializer, and some
 * properties and one nested class carry attributes about style naming.
 */
using System.Collections.Generic;
using FenvaRex.Mobile.Core.Attributes.SchemeAndStyleAttributes;

namespace FenvaRex.Mobile.Core.Schemes.Labels;

/// <summary>
/// Static initializers in this class run in textual order, so a scheme built with Copy must sit
/// below the scheme it copies. Declared above it, the source would still be null when read. Every
/// Dictionary initializer here calls Add, so a repeated state key throws when the type initializes,
/// and no scheme in that class can be read after that.
/// </summary>
public static class LabelSchemes
{
    /// <summary>
    /// Capped at one line. Its other values match SelectableItemName and
    /// ShareDealingNotificationsTitle, yet each initializer builds its own instance, so the three
    /// can change separately.
    /// </summary>
    public static LabelScheme AccountSwitcherText { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Leaves MaxNumberOfLines and MinFontSize unassigned, so both keep whatever a new LabelScheme
    /// starts with. Only the colour key is unique to this scheme.
    /// </summary>
    public static LabelScheme ApplyForAccountDescriptionLabel { get; } = new()
    {
        TextColor = "accountOptionsDescriptionTextColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Same size as the confirmation dialog titles at 20, but in the Medium face where those use
    /// Regular.
    /// </summary>
    public static LabelScheme ApplyForAccountTitleLabel { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 20
    };

    /// <summary>
    /// Values match SectionHeader, PriceAlertSign and More.Username: the high-emphasis key, the
    /// Regular face and size 16.
    /// </summary>
    public static LabelScheme AccountTypeGeneralDescription { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Medium at 15 with no line cap. This is the same face and size as CorporateAction, but this
    /// scheme sets a colour key and CorporateAction sets none.
    /// </summary>
    public static LabelScheme CellMarketName { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 15
    };

    /// <summary>
    /// Uses the high-emphasis key in Regular at 13. CellMarketName above uses the same key at 15 in
    /// Medium.
    /// </summary>
    public static LabelScheme CellDistance { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Only states 0 and 1 have colours, alongside the fixed TextColor.
    /// </summary>
    public static LabelScheme CellDirection { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 13, StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "buyPrimaryTextColor" }, { 1, "sellPrimaryTextColor" }
        }
    };

    /// <summary>
    /// End alignment with the low-emphasis key. CellProcessingRightLabel also aligns to End but
    /// under the processing key.
    /// </summary>
    public static LabelScheme CellOpenCloseDate { get; } = new()
    {
        TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.End
    };

    /// <summary>
    /// Medium-emphasis key at 14 in Regular, with no alignment or line limit set.
    /// </summary>
    public static LabelScheme TableViewHeader { get; } = new()
    {
        TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14
    };

    /// <summary>
    /// Has no fixed TextColor; the colour comes only from states 0, 1 and 2. The size may range
    /// from 14 down to 2.
    /// </summary>
    public static LabelScheme CFOProfitAndLossValue { get; } = new()
    {
        Font = "Dormetix-Medium", MinFontSize = 2, FontSize = 14, MaxNumberOfLines = 1, StatefulTextColor =
            new Dictionary<int, string>
            {
                { 0, "highEmphasisTextColor" }, { 1, "buyPrimaryTextColor" }, { 2, "sellPrimaryTextColor" },
            }
    };

    /// <summary>
    /// Has the widest size span among the CFO schemes, FontSize 30 with a MinFontSize of 2. The
    /// other CFO schemes that set a floor start at 17, 14 or 12.
    /// </summary>
    public static LabelScheme CFOPrimaryValue { get; } = new()
    {
        Font = "Dormetix-Regular", MinFontSize = 2, FontSize = 30, MaxNumberOfLines = 1,
        TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// The only CFO scheme in the Bold face, at 14 with the same floor of 2 as the CFO values.
    /// </summary>
    public static LabelScheme CFOPrimaryLabel { get; } = new()
    {
        Font = "Dormetix-Bold", MinFontSize = 2, FontSize = 14, MaxNumberOfLines = 1, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// Size 11 on one line, with no MinFontSize, so this scheme sets no lower size bound.
    /// </summary>
    public static LabelScheme CFOHeaderOptionLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 11, MaxNumberOfLines = 1, TextColor = "cfoLabelColor"
    };

    /// <summary>
    /// Larger than its label, 18 against 11. It is also single-line with no floor, under a separate
    /// value colour key.
    /// </summary>
    public static LabelScheme CFOHeaderOptionValue { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 18, MaxNumberOfLines = 1, TextColor = "cfoValueColor"
    };

    /// <summary>
    /// Same face, size, floor and line cap as CFOProfitAndLossValue. It has one fixed high-emphasis
    /// key where that scheme has a three-state map.
    /// </summary>
    public static LabelScheme CFOSecondaryValue { get; } = new()
    {
        Font = "Dormetix-Medium", MinFontSize = 2, FontSize = 14, MaxNumberOfLines = 1, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// Regular at 12 with a floor of 2, under its own label colour key. It is one size step below
    /// CFOSecondaryValue.
    /// </summary>
    public static LabelScheme CFOSecondaryLabel { get; } = new()
    {
        Font = "Dormetix-Regular", MinFontSize = 2, FontSize = 12, MaxNumberOfLines = 1,
        TextColor = "cfoSecondaryLabelColor"
    };

    /// <summary>
    /// The only CFO scheme that sets an alignment, here Center. Its size range of 12 down to 2
    /// matches CFOSecondaryLabel.
    /// </summary>
    public static LabelScheme CFOIsoLabel { get; } = new()
    {
        Font = "Dormetix-Regular", MinFontSize = 2, FontSize = 12, MaxNumberOfLines = 1, TextColor = "isoTextColor",
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
    };

    /// <summary>
    /// Medium at 17 with a floor of 2. It is larger than every CFO scheme except CFOPrimaryValue
    /// and CFOHeaderOptionValue.
    /// </summary>
    public static LabelScheme CFOTitleLabel { get; } = new()
    {
        Font = "Dormetix-Medium", MinFontSize = 2, FontSize = 17, MaxNumberOfLines = 1, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// None of the CFO settings schemes sets MinFontSize or MaxNumberOfLines. This one sets only
    /// the face, size 14 and the high-emphasis key.
    /// </summary>
    public static LabelScheme CFOSettingsDescriptionLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// Same face and size as CFOSettingsDescriptionLabel; only the colour key differs.
    /// </summary>
    public static LabelScheme CFOSettingsPreviewLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, TextColor = "cfoSettingPreviewTextColor"
    };

    /// <summary>
    /// Size 16 instead of 14, under the order-visibility preview key.
    /// </summary>
    public static LabelScheme CFOSettingsOrderVisibilityLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 16, TextColor = "cfoSettingPreviewOrderVisibilityTextColor"
    };

    /// <summary>
    /// Size 14 under the separator key. The option cell scheme below uses 16.
    /// </summary>
    public static LabelScheme CFOSettingsOptionSeparatorCellLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, TextColor = "cfoSettingSeparatorTextColor"
    };

    /// <summary>
    /// Regular at 16. It matches CFOSettingsOrderVisibilityLabel except for its colour key.
    /// </summary>
    public static LabelScheme CFOSettingsOptionCellLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 16, TextColor = "cfoSettingOptionTextColor"
    };

    /// <summary>
    /// Holds the same three values as More.Username, declared in a different order.
    /// </summary>
    public static LabelScheme SectionHeader { get; } = new()
    {
        Font = "Dormetix-Regular", TextColor = "highEmphasisTextColor", FontSize = 16
    };

    /// <summary>
    /// Regular at 13 under the processing key, with alignment left unset.
    /// </summary>
    public static LabelScheme CellProcessingLabel { get; } = new()
    {
        TextColor = "processingTextColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Differs from CellProcessingLabel only by its End alignment.
    /// </summary>
    public static LabelScheme CellProcessingRightLabel { get; } = new()
    {
        TextColor = "processingTextColor", Font = "Dormetix-Regular", FontSize = 13,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.End
    };

    /// <summary>
    /// Declared as LabelScheme but built as ImageLabelScheme. A caller must cast to
    /// ImageLabelScheme to read ImageWidth and ImageHeight.
    /// </summary>
    public static LabelScheme CorporateAction { get; } = new ImageLabelScheme
        { Font = "Dormetix-Medium", FontSize = 15, ImageWidth = 16, ImageHeight = 16 };

    /// <summary>
    /// Carries a custom Android attribute name of defaultStyle in addition to the property name.
    /// </summary>
    [CustomAndroidAttrName("defaultStyle")]
    public static LabelScheme Default { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 15 };

    /// <summary>
    /// The plain text of a formatted message, in a lower emphasis than its values.
    /// </summary>
    public static LabelScheme Secondary { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 15 };

    /// <summary>
    /// The plain text of a header laid over the screen's own background.
    /// </summary>
    public static LabelScheme HeaderTransparentOpen { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };

    /// <summary>
    /// Same key, face, size and Start alignment as CryptoExplanatoryParagraphText. The two differ
    /// only in MaxNumberOfLines, 1 here against 0 there.
    /// </summary>
    public static LabelScheme CryptoDisclaimerText { get; } = new()
    {
        TextColor = "cryptoDisclaimerTextViewColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 1,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
    };

    /// <summary>
    /// Identical in every value it sets to TransactionsAreFinalText, which follows.
    /// </summary>
    public static LabelScheme CryptoExplanatoryParagraphText { get; } = new()
    {
        TextColor = "cryptoDisclaimerTextViewColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 0,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
    };

    /// <summary>
    /// A separate instance with the same values as CryptoExplanatoryParagraphText, so editing one
    /// leaves the other unchanged.
    /// </summary>
    public static LabelScheme TransactionsAreFinalText { get; } = new()
    {
        TextColor = "cryptoDisclaimerTextViewColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 0,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
    };

    /// <summary>
    /// Keeps the Start alignment and the line limit of 0 of the crypto paragraphs, but sits at 13
    /// under its own colour key.
    /// </summary>
    public static LabelScheme CashEquityDisclaimerText { get; } = new()
    {
        TextColor = "cashEquityDisclaimerTextViewColor", Font = "Dormetix-Regular", FontSize = 13, MaxNumberOfLines = 0,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
    };

    /// <summary>
    /// Regular at 16 under a fixed knockout key. The cell scheme below picks its colour by state
    /// instead.
    /// </summary>
    public static LabelScheme KnockoutSelectKnockoutLevel { get; } = new()
    {
        TextColor = "knockoutSelectKnockoutLevelLabelColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Keys are listed 1 before 0. A Dictionary lookup is by key, so the listed order has no
    /// effect.
    /// </summary>
    public static LabelScheme KnockoutCellKnockoutLevel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 16, StatefulTextColor = new Dictionary<int, string>
        {
            { 1, "knockoutLevelCellSelectedLabelColor" },
            { 0, "knockoutLevelCellNotSelectedLabelColor" }
        }
    };

    /// <summary>
    /// Medium at 15 under the ledger title key. LedgerReportCellRegular below drops to Regular at
    /// 13.
    /// </summary>
    public static LabelScheme LedgerReportCellMedium { get; } = new()
    {
        TextColor = "ledgerReportCellTitleColor", Font = "Dormetix-Medium", FontSize = 15
    };

    /// <summary>
    /// Regular at 13 under the ledger text key.
    /// </summary>
    public static LabelScheme LedgerReportCellRegular { get; } = new()
    {
        TextColor = "ledgerReportCellTextColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Medium at 22 under the high-emphasis key, with no MaxNumberOfLines or MinFontSize set.
    /// </summary>
    public static LabelScheme MainPagesTitle { get; } = new()
        { Font = "Dormetix-Medium", TextColor = "highEmphasisTextColor", FontSize = 22 };

    /// <summary>
    /// Bold at 13 with no fixed TextColor, so any colour comes from the map, which has keys 0, 1
    /// and 2 only.
    /// </summary>
    public static LabelScheme MarketPointsLabel { get; } = new()
    {
        Font = "Dormetix-Bold", FontSize = 13, StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "neutralTextColor" }, { 1, "buyPrimaryTextColor" }, { 2, "sellPrimaryTextColor" }
        }
    };

    /// <summary>
    /// Same three states and colours as MarketPointsLabel, listed in a different order, which does
    /// not change lookups.
    /// </summary>
    public static LabelScheme MarketPercentLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 13, StatefulTextColor = new Dictionary<int, string>
        {
            { 1, "buyPrimaryTextColor" }, { 2, "sellPrimaryTextColor" }, { 0, "neutralTextColor" }
        }
    };

    /// <summary>
    /// Medium-emphasis key at 14. The value scheme below uses the high-emphasis key at the same
    /// size.
    /// </summary>
    public static LabelScheme MarketLowHighLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, TextColor = "mediumEmphasisTextColor"
    };

    /// <summary>
    /// Read by the Copy call on the next property, so moving or renaming this one also affects
    /// MarketLowHighValueLabelSuperscript.
    /// </summary>
    public static LabelScheme MarketLowHighValueLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// Must stay below MarketLowHighValueLabel; see the ordering rule on the class.
    /// </summary>
    public static LabelScheme MarketLowHighValueLabelSuperscript { get; } = MarketLowHighValueLabel.Copy(isSuperscript: true);

    /// <summary>
    /// Low-emphasis key at 13 in Regular.
    /// </summary>
    public static LabelScheme MarketChartPickerLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 13, TextColor = "lowEmphasisTextColor"
    };

    /// <summary>
    /// Keys 0 to 3 are the only states with a colour here; there is no fixed TextColor to fall back
    /// on.
    /// </summary>
    public static LabelScheme MarketCellPrices { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 15, MinFontSize = 2, MaxNumberOfLines = 1,
        StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "highEmphasisTextColor" }, { 1, "buyPrimaryTextColor" }, { 2, "sellPrimaryTextColor" },
            { 3, "lowEmphasisTextColor" }
        }
    };

    /// <summary>
    /// Must stay below MarketCellPrices, or the copy reads the property before it is set.
    /// </summary>
    public static LabelScheme MarketCellPricesSuperscript { get; } = MarketCellPrices.Copy(isSuperscript: true);

    /// <summary>
    /// Sets only the face and size. With neither TextColor nor a per-state map, this scheme
    /// supplies no colour.
    /// </summary>
    public static LabelScheme MarketCellPoints { get; } = new()
    {
        Font = "Dormetix-Medium", FontSize = 13
    };

    /// <summary>
    /// Like MarketCellPoints, this scheme sets no colour. The two differ only in face, Regular here
    /// against Medium there.
    /// </summary>
    public static LabelScheme MarketCellPercent { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Centre-aligned, with the medium-emphasis key at 13.
    /// </summary>
    public static LabelScheme MarketCellSpread { get; } = new()
    {
        TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
    };

    /// <summary>
    /// States 0 and 1 share one colour, and states 2 and 3 share another. Only the split between
    /// 0–1 and 2–3 changes the output.
    /// </summary>
    public static LabelScheme MarketCellQuantity { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 15, HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.End, StatefulTextColor =
        new Dictionary<int, string>
        {
            { 0, "quickTradeQuantityTextForNonTradeableMarketsColor" },
            { 1, "quickTradeQuantityTextForNonTradeableMarketsColor" }, { 2, "quickTradeQuantityTextColor" },
            { 3, "quickTradeQuantityTextColor" }
        }
    };

    /// <summary>
    /// Built as ImageLabelScheme behind a LabelScheme-typed property; the image is 11 wide and 12
    /// high.
    /// </summary>
    public static LabelScheme MarketCellArrow { get; } = new ImageLabelScheme
        { Font = "Dormetix-Medium", FontSize = 13, ImageWidth = 11, ImageHeight = 12 };

    /// <summary>
    /// Regular at 12 under the medium-emphasis key.
    /// </summary>
    public static LabelScheme MarketCellMarketStatus { get; } = new()
    {
        TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 12
    };

    /// <summary>
    /// Uses the swipe primary key in Medium at 13. PositionCellSwipeClose maps both of its states
    /// to this same key.
    /// </summary>
    public static LabelScheme MarketCellSwipeSellBuy { get; } = new()
    {
        TextColor = "swipePrimaryLabelColor", Font = "Dormetix-Medium", FontSize = 13
    };

    /// <summary>
    /// Same values as PositionCellSwipeEditAndMore: the swipe secondary key, Regular, 13.
    /// </summary>
    public static LabelScheme MarketCellSwipeAddToAndMore { get; } = new()
    {
        TextColor = "swipeSecondaryLabelColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Regular at 16 under the high-emphasis key.
    /// </summary>
    public static LabelScheme MarketCellEditName { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 16, TextColor = "highEmphasisTextColor"
    };

    /// <summary>
    /// Bold at 18 under primaryTextColor, a key no other scheme in this file uses.
    /// </summary>
    public static LabelScheme ArticleHeader { get; } = new()
        { Font = "Dormetix-Bold", FontSize = 18, TextColor = "primaryTextColor" };

    /// <summary>
    /// Single-line Regular at 14 under its date key.
    /// </summary>
    public static LabelScheme ArticlePublishDate { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, MaxNumberOfLines = 1, TextColor = "newsUnreadDateTextColor"
    };

    /// <summary>
    /// Same face and size as ArticlePublishDate, but with no line cap and under secondaryTextColor,
    /// which only this scheme uses.
    /// </summary>
    public static LabelScheme ArticleStory { get; } = new()
        { Font = "Dormetix-Regular", FontSize = 14, TextColor = "secondaryTextColor" };

    /// <summary>
    /// The size may range from 14 down to 10.
    /// </summary>
    public static LabelScheme MarketTagLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 14, MinFontSize = 10, StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "marketTagLabelColor" }, { 1, "marketTagPressedLabelColor" }
        }
    };

    /// <summary>
    /// Regular at 16 under its own key.
    /// </summary>
    public static LabelScheme PopularMarketsLabel { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 16, TextColor = "popularMarketsLabelColor"
    };

    /// <summary>
    /// Values match TradeOrderConfirmationDialogTitle and TradeOrderV2ConfirmationDialogTitle,
    /// though the three are separate instances.
    /// </summary>
    public static LabelScheme NewTradeOrderConfirmationDialogTitle { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 20 };

    /// <summary>
    /// Values match TradeOrderV2ConfirmationDialogText and TradeOrderConfirmationDialogOptionValue.
    /// </summary>
    public static LabelScheme NewTradeOrderConfirmationDialogText { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// The Light face at 24. The only other scheme in this file that uses Light is
    /// TradeTicketV2ClosedMarket.Info.
    /// </summary>
    public static LabelScheme NotificationOptTitle { get; } = new()
    {
        TextColor = "notificationOptTextColor", Font = "Dormetix-Light", FontSize = 24
    };

    /// <summary>
    /// Shares the notification key with the title, in Regular, with the size stepping down from 24
    /// to 16.
    /// </summary>
    public static LabelScheme NotificationOptFirstSubtitle { get; } = new()
    {
        TextColor = "notificationOptTextColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Same key and face as the first subtitle, at 14.
    /// </summary>
    public static LabelScheme NotificationOptSecondSubtitle { get; } = new()
    {
        TextColor = "notificationOptTextColor", Font = "Dormetix-Regular", FontSize = 14
    };

    /// <summary>
    /// Low-emphasis key at 13 in Regular.
    /// </summary>
    public static LabelScheme OrderCellCorporateAction { get; } = new()
        { TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

    /// <summary>
    /// Medium at 13 under the order status key.
    /// </summary>
    public static LabelScheme OrderCellStatus { get; } = new()
        { TextColor = "orderCellStatusLabelColor", Font = "Dormetix-Medium", FontSize = 13 };

    /// <summary>
    /// Same face and size as RemainingQuantityValue. The two differ only in key, medium emphasis
    /// here against high emphasis there.
    /// </summary>
    public static LabelScheme RemainingQuantityText { get; } = new()
    {
        TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13,
    };

    /// <summary>
    /// The value half of the pair, under the high-emphasis key.
    /// </summary>
    public static LabelScheme RemainingQuantityValue { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13,
    };

    /// <summary>
    /// No fixed TextColor; only states 0 and 1 have a colour.
    /// </summary>
    public static LabelScheme PositionCellStopLossTakeProfitValue { get; } = new()
    {
        StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "takeProfitAndStopLossInactiveColor" }, { 1, "takeProfitAndStopLossActiveColor" }
        },
        Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Must stay below PositionCellStopLossTakeProfitValue for the same initialization-order
    /// reason.
    /// </summary>
    public static LabelScheme PositionCellStopLossTakeProfitValueSuperscript { get; } = PositionCellStopLossTakeProfitValue.Copy(isSuperscript: true);


    /// <summary>
    /// Has both a fixed TextColor and a per-state map; state 0 maps to the same key as TextColor.
    /// </summary>
    public static LabelScheme PositionCellProfitValue { get; } = new()
    {
        Font = "Dormetix-Medium", FontSize = 13, TextColor = "profitLossLabelColor", StatefulTextColor =
        new Dictionary<int, string>
        {
            { 1, "buyPrimaryTextColor" }, { 2, "sellPrimaryTextColor" }, { 0, "profitLossLabelColor" }
        }
    };

    /// <summary>
    /// Regular at 13 under its own profit label key, with no per-state map, unlike
    /// PositionCellProfitValue above.
    /// </summary>
    public static LabelScheme PositionCellProfitLabel { get; } = new()
    {
        TextColor = "positionCellProfitLabelColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Sets only the face and size, with no colour key and no per-state map.
    /// </summary>
    public static LabelScheme PositionCellBuySellLabel { get; } = new()
        { Font = "Dormetix-Medium", FontSize = 13 };

    /// <summary>
    /// Regular at 13 under the position-cell label key.
    /// </summary>
    public static LabelScheme PositionCellAtLabel { get; } = new()
        { TextColor = "positionCellLabelsColor", Font = "Dormetix-Regular", FontSize = 13 };

    /// <summary>
    /// Source for the Copy call in PositionCellAmountAndPriceSuperscript directly below.
    /// </summary>
    public static LabelScheme PositionCellAmountAndPrice { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Must stay below PositionCellAmountAndPrice, which it copies.
    /// </summary>
    public static LabelScheme PositionCellAmountAndPriceSuperscript { get; } = PositionCellAmountAndPrice.Copy(isSuperscript: true);

    /// <summary>
    /// Same two-key map as PositionCellStopLossTakeProfitValue, at 12 instead of 13. Each
    /// initializer creates its own Dictionary, so the two schemes never hold the same map object.
    /// </summary>
    public static LabelScheme PositionCellStopLossTakeProfitCircleLabel { get; } = new()
    {
        StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "takeProfitAndStopLossInactiveColor" }, { 1, "takeProfitAndStopLossActiveColor" }
        },
        Font = "Dormetix-Regular", FontSize = 12
    };

    /// <summary>
    /// Both states map to swipePrimaryLabelColor, so the state value does not change the colour.
    /// </summary>
    public static LabelScheme PositionCellSwipeClose { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 13, StatefulTextColor = new Dictionary<int, string>
        {
            { 0, "swipePrimaryLabelColor" }, { 1, "swipePrimaryLabelColor" }
        }
    };

    /// <summary>
    /// Swipe secondary key in Regular at 13.
    /// </summary>
    public static LabelScheme PositionCellSwipeEditAndMore { get; } = new()
    {
        TextColor = "swipeSecondaryLabelColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// Regular at 15 under the trades-count key.
    /// </summary>
    public static LabelScheme PositionCellTradesCount { get; } = new()
    {
        Font = "Dormetix-Regular", FontSize = 15, TextColor = "positionTradesCountLabelColor"
    };

    /// <summary>
    /// High-emphasis key, Regular, 15. This is the source of PositionDetailsLabelSuperscript.
    /// </summary>
    public static LabelScheme PositionDetailsLabel { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 15 };

    /// <summary>
    /// Must stay below PositionDetailsLabel, which it copies.
    /// </summary>
    public static LabelScheme PositionDetailsLabelSuperscript { get; } = PositionDetailsLabel.Copy(isSuperscript: true);

    /// <summary>
    /// The size may range from 18 down to 12, over at most two lines.
    /// </summary>
    public static LabelScheme PositionDetailsValueLabel { get; } = new()
    {
        TextColor = "inputValueTextColor", Font = "Dormetix-Medium", MinFontSize = 12, FontSize = 18,
        MaxNumberOfLines = 2, HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
    };

    /// <summary>
    /// Regular at 16 under the accordion subtitle key.
    /// </summary>
    public static LabelScheme AddTakeProfitStopLossLabel { get; } = new()
    {
        TextColor = "accordionSubtitleColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Shares inputValueTextColor with PositionDetailsValueLabel, but uses Regular at 18 and sets
    /// no floor, line cap or alignment.
    /// </summary>
    public static LabelScheme ProfitAndLossValueLabel { get; } = new()
    {
        TextColor = "inputValueTextColor", Font = "Dormetix-Regular", FontSize = 18,
    };

    /// <summary>
    /// High-emphasis key, Regular, 16.
    /// </summary>
    public static LabelScheme PriceAlertSign { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };

    /// <summary>
    /// Same values as PriceAlertMarketOverviewPriceValue. Each has its own superscript built by
    /// Copy from itself, so the two chains stay separate.
    /// </summary>
    public static LabelScheme PriceAlertPriceValue { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16,
    };

    /// <summary>
    /// Must stay below PriceAlertPriceValue, which it copies.
    /// </summary>
    public static LabelScheme PriceAlertPriceValueSuperscript { get; } = PriceAlertPriceValue.Copy(isSuperscript: true);

    /// <summary>
    /// A separate source for the overview superscript below, equal in value to
    /// PriceAlertPriceValue.
    /// </summary>
    public static LabelScheme PriceAlertMarketOverviewPriceValue { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16,
    };

    /// <summary>
    /// Must stay below PriceAlertMarketOverviewPriceValue, which it copies.
    /// </summary>
    public static LabelScheme PriceAlertMarketOverviewPriceValueSuperscript { get; } = PriceAlertMarketOverviewPriceValue.Copy(isSuperscript: true);


    /// <summary>
    /// Regular at 12 with a line limit of 0, under the promo secondary key.
    /// </summary>
    public static LabelScheme PromoScreenItem { get; } = new()
    {
        TextColor = "promoScreenSecondaryColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 0
    };

    /// <summary>
    /// Bold at 30 with no floor. CFOPrimaryValue is the only other scheme at this size.
    /// </summary>
    public static LabelScheme PromoScreenHeaderTitle { get; } = new()
    {
        TextColor = "promoScreenHeaderTextColor", Font = "Dormetix-Bold", FontSize = 30
    };

    /// <summary>
    /// Same header key as the title, in Regular at 16.
    /// </summary>
    public static LabelScheme PromoScreenHeaderSubtitle { get; } = new()
    {
        TextColor = "promoScreenHeaderTextColor", Font = "Dormetix-Regular", FontSize = 16
    };

    /// <summary>
    /// Medium at 14 under the promo secondary key, which PromoScreenItem also uses.
    /// </summary>
    public static LabelScheme PromoScreenHeaderBoldText { get; } = new()
    {
        TextColor = "promoScreenSecondaryColor", Font = "Dormetix-Medium", FontSize = 14
    };

    /// <summary>
    /// Size 10, Start aligned, with a line limit of 0.
    /// </summary>
    public static LabelScheme PromoScreenDisclaimerText { get; } = new()
    {
        TextColor = "promoScreenDisclaimerTextColor", Font = "Dormetix-Regular", FontSize = 10, MaxNumberOfLines = 0,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
    };

    /// <summary>
    /// Regular at 14 under the banner key.
    /// </summary>
    public static LabelScheme QuickTradingEnabledBannerLabel { get; } = new()
    {
        TextColor = "quickTradeBannerTextColor", Font = "Dormetix-Regular", FontSize = 14
    };

    /// <summary>
    /// Regular at 20 under the normal timer key. RfqAcceptanceTimerCritical below is its
    /// other-colour pair.
    /// </summary>
    public static LabelScheme RfqAcceptanceTimer { get; } = new()
    {
        TextColor = "rfqAcceptanceTimerNormalColor", Font = "Dormetix-Regular", FontSize = 20
    };

    /// <summary>
    /// Differs from RfqAcceptanceTimer only in its colour key.
    /// </summary>
    public static LabelScheme RfqAcceptanceTimerCritical { get; } = new()
    {
        TextColor = "rfqAcceptanceTimerCriticalColor", Font = "Dormetix-Regular", FontSize = 20
    };

    /// <summary>
    /// Single-line Regular at 16.
    /// </summary>
    public static LabelScheme SelectableItemName { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Medium at 16 without a line cap.
    /// </summary>
    public static LabelScheme SelectableSectionTitle { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 16
    };

    /// <summary>
    /// Same set values as SelectableItemName.
    /// </summary>
    public static LabelScheme ShareDealingNotificationsTitle { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Regular at 13 under the simulation-bar title key.
    /// </summary>
    public static LabelScheme SimulationBarLabel { get; } = new()
    {
        TextColor = "simulationBarTitleColor", Font = "Dormetix-Regular", FontSize = 13
    };

    /// <summary>
    /// One size above the bar label, at 14, and capped at one line.
    /// </summary>
    public static LabelScheme SimulationBarValue { get; } = new()
    {
        TextColor = "simulationBarValueColor", Font = "Dormetix-Regular", FontSize = 14, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Single-line Regular at 14. SelectedTabItem differs only by using Medium.
    /// </summary>
    public static LabelScheme TabItem { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14, MaxNumberOfLines = 1
    };

    /// <summary>
    /// The Medium counterpart of TabItem.
    /// </summary>
    public static LabelScheme SelectedTabItem { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 14, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Allows two lines and a size range from 17 down to 9, with a FontGranularity of 1.
    /// </summary>
    public static LabelScheme TopAppBarPrimary { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 17, MaxNumberOfLines = 2,
        MinFontSize = 9, FontGranularity = 1,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
    };

    /// <summary>
    /// Regular at 13 with no alignment, unlike the centred TopAppBarPrimary.
    /// </summary>
    public static LabelScheme TopAppBarSecondary { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13,
    };

    /// <summary>
    /// Same as TopAppBarPrimary except that the starting size is 14 instead of 17.
    /// </summary>
    public static LabelScheme TopAppBarPrimaryNfaUser { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 14, MaxNumberOfLines = 2,
        MinFontSize = 9, FontGranularity = 1,
        HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
    };

    /// <summary>
    /// Size 10 instead of TopAppBarSecondary's 13; its other set values are the same.
    /// </summary>
    public static LabelScheme TopAppBarSecondaryNfaUser { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 10,
    };

    /// <summary>
    /// Bar variant at 13. The table variant TradeCostsTableOptionName uses 14.
    /// </summary>
    public static LabelScheme TradeCostsBarOptionName { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

    /// <summary>
    /// Single-line high-emphasis value at 14.
    /// </summary>
    public static LabelScheme TradeCostsBarOptionValue { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14, MaxNumberOfLines = 1
    };

    /// <summary>
    /// Medium-emphasis name at 14 in Regular.
    /// </summary>
    public static LabelScheme TradeCostsTableOptionName { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// Same key, face and size as TradeCostsBarOptionValue, without its one-line cap.
    /// </summary>
    public static LabelScheme TradeCostsTableOptionValue { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// Bold twin of TradeCostsTableOptionName.
    /// </summary>
    public static LabelScheme TradeCostsTableOptionNameBold { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Bold", FontSize = 14 };

    /// <summary>
    /// Bold twin of TradeCostsTableOptionValue.
    /// </summary>
    public static LabelScheme TradeCostsTableOptionValueBold { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Bold", FontSize = 14 };

    /// <summary>
    /// Regular at 20 under the high-emphasis key.
    /// </summary>
    public static LabelScheme TradeOrderConfirmationDialogTitle { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 20 };

    /// <summary>
    /// The option name is high emphasis and the value below is medium emphasis, the reverse of the
    /// trade-costs name and value pairs.
    /// </summary>
    public static LabelScheme TradeOrderConfirmationDialogOptionName { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// Medium-emphasis key at 14, read by the Copy call that follows.
    /// </summary>
    public static LabelScheme TradeOrderConfirmationDialogOptionValue { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// Must stay below TradeOrderConfirmationDialogOptionValue, which it copies.
    /// </summary>
    public static LabelScheme TradeOrderConfirmationDialogOptionValueSuperscript { get; } = TradeOrderConfirmationDialogOptionValue.Copy(isSuperscript: true);

    /// <summary>
    /// Sets no line limit, where Dialog.CheckboxLabel sets 2. Their other set values match.
    /// </summary>
    public static LabelScheme TradeOrderConfirmationDialogCheckboxLabel { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

    /// <summary>
    /// Same set values as TradeOrderConfirmationDialogTitle.
    /// </summary>
    public static LabelScheme TradeOrderV2ConfirmationDialogTitle { get; } = new()
        { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 20 };

    /// <summary>
    /// Same set values as NewTradeOrderConfirmationDialogText.
    /// </summary>
    public static LabelScheme TradeOrderV2ConfirmationDialogText { get; } = new()
        { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

    /// <summary>
    /// Regular at 15 under the high-emphasis key.
    /// </summary>
    public static LabelScheme TwoFALabel { get; } = new()
    {
        TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 15,
    };

    /// <summary>
    /// Regular at 14 under the input value key.
    /// </summary>
    public static LabelScheme UnableToTradeLabelMiniTrade { get; } = new()
    {
        TextColor = "inputValueTextColor", Font = "Dormetix-Regular", FontSize = 14,
    };

    /// <summary>
    /// Built as ImageLabelScheme; the image is 35 wide and 16 high, so it is wider than the other
    /// image schemes.
    /// </summary>
    public static LabelScheme ZeroHashTag { get; } = new ImageLabelScheme
        { Font = "Dormetix-Medium", FontSize = 13, ImageWidth = 35, ImageHeight = 16 };


    /// <summary>
    /// No member here reads another member, so these schemes can be reordered without any effect on
    /// initialization.
    /// </summary>
    public static class AccountList
    {
        /// <summary>
        /// Medium at 17 under the high-emphasis key, the same set values as
        /// Login.CountriesListTitle.
        /// </summary>
        public static LabelScheme Title { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 17 };

        /// <summary>
        /// Has no fixed Font; the font comes only from the per-state map, Medium for state 1 and
        /// Regular for state 0.
        /// </summary>
        public static LabelScheme TitleItem { get; } = new()
        {
            TextColor = "highEmphasisTextColor", FontSize = 17, MaxNumberOfLines = 1,
            StatefulFont = new Dictionary<int, string>
            {
                { 1, "Dormetix-Medium" }, { 0, "Dormetix-Regular" }
            }
        };

        /// <summary>
        /// Single-line Regular at 12 under the account-number key.
        /// </summary>
        public static LabelScheme SubtitleItem { get; } = new()
        {
            TextColor = "accountListItemAccountNumberColor", FontSize = 12, Font = "Dormetix-Regular",
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Sets only the face and size, with no colour key.
        /// </summary>
        public static LabelScheme ContractTypeItem { get; } = new()
            { FontSize = 12, Font = "Dormetix-Medium" };

        /// <summary>
        /// Medium at 17, matching Title except for its section title key.
        /// </summary>
        public static LabelScheme SectionTitleItem { get; } = new()
            { TextColor = "accountListSectionTitleColor", FontSize = 17, Font = "Dormetix-Medium" };

        /// <summary>
        /// Single-line Regular at 12 under the action-required key.
        /// </summary>
        public static LabelScheme ActionRequired { get; } = new()
        {
            FontSize = 12, Font = "Dormetix-Regular", TextColor = "accountListItemActionRequiredColor",
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line Medium at 12. It differs from ContractTypeItem by having a colour key and a
        /// line cap.
        /// </summary>
        public static LabelScheme AccountTypeItem { get; } = new()
        {
            FontSize = 12, Font = "Dormetix-Medium", MaxNumberOfLines = 1,
            TextColor = "accountListAccountTypeTitleColor"
        };
    }

    /// <summary>
    /// Two independent schemes, so their order has no initialization effect.
    /// </summary>
    public static class ActionSheet
    {
        /// <summary>
        /// Bold at 19, the only scheme in this file at size 19.
        /// </summary>
        public static LabelScheme Title { get; } = new()
            { Font = "Dormetix-Bold", TextColor = "highEmphasisTextColor", FontSize = 19 };

        /// <summary>
        /// Regular at 13 under the same key as the title.
        /// </summary>
        public static LabelScheme Message { get; } = new()
            { Font = "Dormetix-Regular", TextColor = "highEmphasisTextColor", FontSize = 13 };
    }

    /// <summary>
    /// Declared as a non-static class, unlike most groups here, but its members are static and are
    /// read through the class name.
    /// </summary>
    public class ClosePosition
    {
        /// <summary>
        /// Sets only sizes, 16 with a floor of 14, and no font or colour.
        /// </summary>
        public static LabelScheme TradeInfoFormatted { get; } = new()
        {
            MinFontSize = 14, FontSize = 16
        };

        /// <summary>
        /// Regular at 16 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme TradeInfoNormal { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16
        };

        /// <summary>
        /// Medium at 16 under the high-emphasis key. The superscript below is built from it.
        /// </summary>
        public static LabelScheme TradeInfoMarketPrice { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 16
        };

        /// <summary>
        /// ClosePosition has its own static initializer, so only the order inside this class
        /// matters. TradeInfoMarketPrice must stay above this line.
        /// </summary>
        public static LabelScheme TradeInfoPriceSuperscript { get; } = TradeInfoMarketPrice.Copy(isSuperscript: true);
    }

    /// <summary>
    /// Holds a single scheme.
    /// </summary>
    public static class Dialog
    {
        /// <summary>
        /// The two-line cap is the only set value that differs from
        /// TradeOrderConfirmationDialogCheckboxLabel.
        /// </summary>
        public static LabelScheme CheckboxLabel { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13, MaxNumberOfLines = 2
        };
    }

    /// <summary>
    /// Both members carry CustomStyleName and share the high-emphasis key, size 16 and a line limit
    /// of 0.
    /// </summary>
    public static class EmptyState
    {
        /// <summary>
        /// The style name is set by attribute to EmptyViewHeader instead of being taken from the
        /// property.
        /// </summary>
        [CustomStyleName("EmptyViewHeader")]
        public static LabelScheme Header { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 16,
            MaxNumberOfLines = 0
        };

        /// <summary>
        /// Matches Header apart from the Regular face and the name given in its attribute.
        /// </summary>
        [CustomStyleName("EmptyViewMessage")]
        public static LabelScheme Message { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16,
            MaxNumberOfLines = 0
        };
    }

    /// <summary>
    /// No member reads another member. Hint is the only scheme in this file with a per-state size
    /// map.
    /// </summary>
    public static class Feedback
    {
        /// <summary>
        /// Single-line Regular at 20.
        /// </summary>
        public static LabelScheme Headline { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 20,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Regular at 14 with a line limit of 0.
        /// </summary>
        public static LabelScheme Subheadline { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14, MaxNumberOfLines = 0
        };

        /// <summary>
        /// Same set values as Subheadline, as a separate instance.
        /// </summary>
        public static LabelScheme Content { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14,
            MaxNumberOfLines = 0
        };

        /// <summary>
        /// Fixed FontSize is 10, and the per-state sizes are 14 for state 0 and 10 for state 1.
        /// State 1 therefore matches the fixed size.
        /// </summary>
        public static LabelScheme Hint { get; } = new()
        {
            TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 10,
            MaxNumberOfLines = 1, StatefulFontSize = new Dictionary<int, int> { { 0, 14 }, { 1, 10 } }
        };

        /// <summary>
        /// Its name already begins with Feedback, and it carries DoNotPrefixStyleWithClassName.
        /// </summary>
        [DoNotPrefixStyleWithClassName]
        public static LabelScheme FeedbackNumberOfCharacters { get; } = new()
        {
            TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 12,
            MaxNumberOfLines = 1
        };
    }

    /// <summary>
    /// Three schemes, all under the high-emphasis key.
    /// </summary>
    public static class FullScreenDialog
    {
        /// <summary>
        /// Bold at 17 on one line.
        /// </summary>
        public static LabelScheme Title { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Bold", FontSize = 17,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Bold at 16 with a line limit of 0.
        /// </summary>
        public static LabelScheme Subheading { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Bold", FontSize = 16, MaxNumberOfLines = 0
        };

        /// <summary>
        /// Regular at 13 with a line limit of 0.
        /// </summary>
        public static LabelScheme Content { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13, MaxNumberOfLines = 0
        };
    }

    /// <summary>
    /// Holds a single scheme whose colour map has keys 0 and 1.
    /// </summary>
    public static class InactivityTimeout
    {
        /// <summary>
        /// The style name is set by attribute to SelectableOption; state 1 uses high-emphasis and
        /// state 0 medium-emphasis colour.
        /// </summary>
        [CustomStyleName("SelectableOption")]
        public static LabelScheme Option { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, StatefulTextColor = new Dictionary<int, string>
            { { 1, "highEmphasisTextColor" }, { 0, "mediumEmphasisTextColor" } }
        };
    }

    /// <summary>
    /// Title, summary and date step down through sizes 16, 14 and 12, each capped at one line.
    /// </summary>
    public static class InboxCampaign
    {
        /// <summary>
        /// Single-line Regular at 16 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Title { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line, medium-emphasis key at 14.
        /// </summary>
        public static LabelScheme Summary { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line, medium-emphasis key at 12.
        /// </summary>
        public static LabelScheme ReceivedDate { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 1
        };
    }

    /// <summary>
    /// No member reads another member, so the order of these schemes has no initialization effect.
    /// </summary>
    public static class Login
    {
        /// <summary>
        /// Regular at 14 under the login high-emphasis key.
        /// </summary>
        public static LabelScheme RememberUsername { get; } = new()
            { TextColor = "loginAndTipsHighEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14 };

        /// <summary>
        /// Same key and face as RememberUsername, at 16.
        /// </summary>
        public static LabelScheme SignUp { get; } = new()
            { TextColor = "loginAndTipsHighEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };

        /// <summary>
        /// Centred Regular at 12 with MaxNumberOfLines set to 5.
        /// </summary>
        public static LabelScheme Disclaimer { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "initialLoginDisclaimerTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
            MaxNumberOfLines = 5
        };

        /// <summary>
        /// Bold at 36, the largest FontSize in this file, centred on one line.
        /// </summary>
        public static LabelScheme Title { get; } = new()
        {
            Font = "Dormetix-Bold", FontSize = 36, TextColor = "initialLoginTitleTextColor", MaxNumberOfLines = 1,
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
        };

        /// <summary>
        /// Bold at 28 under the same key as Title, but Start aligned.
        /// </summary>
        public static LabelScheme Header { get; } = new()
        {
            Font = "Dormetix-Bold", FontSize = 28, TextColor = "initialLoginTitleTextColor", MaxNumberOfLines = 1,
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start,
        };

        /// <summary>
        /// Centred Regular at 14 with MaxNumberOfLines set to 5, like Disclaimer.
        /// </summary>
        public static LabelScheme Subtitle { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 14, TextColor = "initialLoginSubtitleTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
            MaxNumberOfLines = 5
        };

        /// <summary>
        /// Same face, size, alignment and line cap as PhoneNumber; only the colour key differs.
        /// </summary>
        public static LabelScheme CountryCode { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, TextColor = "loginCountryCodeTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line centred Regular at 16 under the phone number key.
        /// </summary>
        public static LabelScheme PhoneNumber { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, TextColor = "loginPhoneNumberTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// CountryCode without the Center alignment.
        /// </summary>
        public static LabelScheme CountryInfo { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 16, TextColor = "loginCountryCodeTextColor", MaxNumberOfLines = 1 };

        /// <summary>
        /// Medium at 17 under the high-emphasis key.
        /// </summary>
        public static LabelScheme CountriesListTitle { get; } = new()
            { Font = "Dormetix-Medium", FontSize = 17, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Single-line Regular at 14 under the phone error key.
        /// </summary>
        public static LabelScheme PhoneErrorMessage { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 14, TextColor = "loginPhoneNumberErrorTextColor",
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line centred Regular at 16 under the login title key.
        /// </summary>
        public static LabelScheme ForgotText { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, TextColor = "initialLoginTitleTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center, MaxNumberOfLines = 1
        };

        /// <summary>
        /// Same layout as ForgotText, in Medium under the link key.
        /// </summary>
        public static LabelScheme ForgotLink { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 16, TextColor = "forgotLinkTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center, MaxNumberOfLines = 1
        };
    }

    /// <summary>
    /// Holds a single scheme.
    /// </summary>
    public static class ManageWatchlistCell
    {
        /// <summary>
        /// Regular at 14 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Name { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 14, TextColor = "highEmphasisTextColor" };
    }

    /// <summary>
    /// Several members here are built by Copy from PriceValue, PriceLabel, TradeTicketPriceValue or
    /// MiniTradeTicketPriceValue. This class initializes on its own, so each source must be
    /// declared earlier within it.
    /// </summary>
    public class MarketDirectionSegmentedControl
    {
        /// <summary>
        /// Has no fixed Font or TextColor; both come only from the per-state maps keyed 0 to 2.
        /// Each map needs all three keys so that every state finds a value.
        /// </summary>
        public static LabelScheme PriceValue { get; } = new()
        {
            FontSize = 24, MinFontSize = 2, MaxNumberOfLines = 1, StatefulTextColor =
                new Dictionary<int, string>
                {
                    { 0, "tradeTicketDirectionTextActiveColor" }, { 1, "tradeTicketDirectionTextInactiveColor" },
                    { 2, "tradeTicketDirectionTextDisabledColor" }
                },
            StatefulFont = new Dictionary<int, string>
            {
                { 0, "Dormetix-Medium" }, { 1, "Dormetix-Regular" }, { 2, "Dormetix-Regular" },
            }
        };

        /// <summary>
        /// PriceValue must stay above this line and above every later Copy of it in this class.
        /// </summary>
        public static LabelScheme PriceValueSuperscript { get; } = PriceValue.Copy(isSuperscript: true);

        /// <summary>
        /// Uses the same state keys, colours and fonts as PriceValue, at size 14 and without
        /// MinFontSize.
        /// </summary>
        public static LabelScheme PriceLabel { get; } = new()
        {
            FontSize = 14, StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "tradeTicketDirectionTextActiveColor" }, { 1, "tradeTicketDirectionTextInactiveColor" },
                { 2, "tradeTicketDirectionTextDisabledColor" }
            },
            StatefulFont = new Dictionary<int, string>
            {
                { 0, "Dormetix-Medium" }, { 1, "Dormetix-Regular" }, { 2, "Dormetix-Regular" },
            }
        };

        /// <summary>
        /// The map passed here has keys 0 and 1 only. PriceLabel also has key 2, so a state-2
        /// lookup against this map finds no entry.
        /// </summary>
        public static LabelScheme PriceLabelProductPage { get; } = PriceLabel.Copy(statefulTextColor:new Dictionary<int, string>
        {
            { 0, "productPageLabelsActiveTextColor" }, { 1, "productPageLabelsInactiveTextColor" },
        });

        /// <summary>
        /// The same two-key map as PriceLabelProductPage, with no entry for state 2.
        /// </summary>
        public static LabelScheme PriceValueProductPage { get; } = PriceValue.Copy(statefulTextColor:new Dictionary<int, string>
        {
            { 0, "productPageLabelsActiveTextColor" }, { 1, "productPageLabelsInactiveTextColor" },
        });

        /// <summary>
        /// Both states map to the same disabled colour, so the state value makes no visible
        /// difference to the colour.
        /// </summary>
        public static LabelScheme PriceLabelProductPageInactive { get; } = PriceLabel.Copy(statefulTextColor:new Dictionary<int, string>
        {
            { 0, "productPageLabelsDisabledTextColor" }, { 1, "productPageLabelsDisabledTextColor" },
        });

        /// <summary>
        /// Both states map to the disabled colour, and there is no key 2, as with the other
        /// ProductPage copies.
        /// </summary>
        public static LabelScheme PriceValueProductPageInactive { get; } = PriceValue.Copy(statefulTextColor:new Dictionary<int, string>
        {
            { 0, "productPageLabelsDisabledTextColor" }, { 1, "productPageLabelsDisabledTextColor" },
        });

        /// <summary>
        /// Centred Regular at 14 under buyLabelsInactiveTextColor, the key also used by
        /// MiniTradeTicketSpread and MiniTradeTicketMarketStatus.
        /// </summary>
        public static LabelScheme Spread { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 14, TextColor = "buyLabelsInactiveTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
        };

        /// <summary>
        /// Same layout as Spread, under the market status key.
        /// </summary>
        public static LabelScheme MarketStatus { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 14, TextColor = "marketStatusTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
        };

        /// <summary>
        /// PriceValue already has FontSize 24, so this copy asks for the same size as its source.
        /// </summary>
        public static LabelScheme TradeTicketPriceValue { get; } = PriceValue.Copy(fontSize: 24);

        /// <summary>
        /// Must stay below TradeTicketPriceValue, which is itself a copy and must stay below
        /// PriceValue.
        /// </summary>
        public static LabelScheme TradeTicketPriceValueSuperscript { get; } = TradeTicketPriceValue.Copy(isSuperscript: true);

        /// <summary>
        /// Matches PriceLabel field for field; keep the two in step if one changes.
        /// </summary>
        public static LabelScheme TradeTicketPriceLabel { get; } = new()
        {
            FontSize = 14, StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "tradeTicketDirectionTextActiveColor" }, { 1, "tradeTicketDirectionTextInactiveColor" },
                { 2, "tradeTicketDirectionTextDisabledColor" }
            },
            StatefulFont = new Dictionary<int, string>
            {
                { 0, "Dormetix-Medium" }, { 1, "Dormetix-Regular" }, { 2, "Dormetix-Regular" },
            }
        };

        /// <summary>
        /// Same layout as Spread, under the trade ticket spread key.
        /// </summary>
        public static LabelScheme TradeTicketSpread { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 14, TextColor = "tradeTicketSpreadColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center
        };

        /// <summary>
        /// Shrinks PriceValue from 24 to 20. The other PriceValue fields, including its MinFontSize
        /// of 2, are passed unchanged to Copy.
        /// </summary>
        public static LabelScheme MiniTradeTicketPriceValue { get; } = PriceValue.Copy(fontSize: 20);

        /// <summary>
        /// Must stay below MiniTradeTicketPriceValue.
        /// </summary>
        public static LabelScheme MiniTradeTicketPriceValueSuperscript { get; } = MiniTradeTicketPriceValue.Copy(isSuperscript: true);

        /// <summary>
        /// Has a fixed Font and per-state colours only, unlike the other price labels, which set
        /// their font per state.
        /// </summary>
        public static LabelScheme MiniTradeTicketPriceLabel { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 13, StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "tradeTicketDirectionTextActiveColor" }, { 1, "tradeTicketDirectionTextInactiveColor" },
                { 2, "tradeTicketDirectionTextDisabledColor" }
            }
        };

        /// <summary>
        /// Regular at 12 with no alignment, identical in set values to MiniTradeTicketMarketStatus.
        /// </summary>
        public static LabelScheme MiniTradeTicketSpread { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "buyLabelsInactiveTextColor"
        };

        /// <summary>
        /// Same values as MiniTradeTicketSpread, as a separate instance.
        /// </summary>
        public static LabelScheme MiniTradeTicketMarketStatus { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "buyLabelsInactiveTextColor"
        };
    }

    /// <summary>
    /// Direction, connectors and quantity are all Medium at 20; only their colours differ.
    /// </summary>
    public class MiniTradeOrderConfirmation
    {
        /// <summary>
        /// Per-state map with keys 0 and 1 and no fixed TextColor.
        /// </summary>
        public static LabelScheme Direction { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 20, StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "buyPrimaryTextColor" },
                { 1, "sellPrimaryTextColor" },
            }
        };

        /// <summary>
        /// Medium at 20 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme Connectors { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 20, TextColor = "mediumEmphasisTextColor"
        };

        /// <summary>
        /// Medium at 20 under the high-emphasis key. It is the source of PriceSuperscript.
        /// </summary>
        public static LabelScheme QuantityPrice { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 20, TextColor = "highEmphasisTextColor"
        };

        /// <summary>
        /// Must stay below QuantityPrice within MiniTradeOrderConfirmation.
        /// </summary>
        public static LabelScheme PriceSuperscript { get; } = QuantityPrice.Copy(isSuperscript: true);
    }

    /// <summary>
    /// The details line of a closed trade in the mini confirmation's group: its side (coloured by side), quantity and
    /// price, and the "@" between them.
    /// </summary>
    public class MiniConfirmationDetailsModalGroup
    {
        /// <summary>
        /// Keys 0 and 1 only, with no fixed TextColor. It follows
        /// MiniTradeOrderConfirmation.Direction's map, at 16.
        /// </summary>
        public static LabelScheme OrderType { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 16, StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "buyPrimaryTextColor" },
                { 1, "sellPrimaryTextColor" },
            }
        };

        /// <summary>
        /// Regular at 16, unlike the Medium face of its neighbours.
        /// </summary>
        public static LabelScheme At { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, TextColor = "mediumEmphasisTextColor"
        };

        /// <summary>
        /// Medium at 16 under the high-emphasis key. It is the source of Superscript.
        /// </summary>
        public static LabelScheme QuantityAndPrice { get; } = new()
        {
            Font = "Dormetix-Medium", FontSize = 16, TextColor = "highEmphasisTextColor"
        };

        /// <summary>
        /// Must stay below QuantityAndPrice within MiniConfirmationDetailsModalGroup.
        /// </summary>
        public static LabelScheme Superscript { get; } = QuantityAndPrice.Copy(isSuperscript: true);
    }

    /// <summary>
    /// Four independent schemes.
    /// </summary>
    public static class More
    {
        /// <summary>
        /// Regular at 16 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Username { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };

        /// <summary>
        /// Regular at 13 under the same key as Username.
        /// </summary>
        public static LabelScheme SectionTitle { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

        /// <summary>
        /// The only scheme in this file that takes its text colour from iconColor.
        /// </summary>
        public static LabelScheme MenuItem { get; } = new()
            { TextColor = "iconColor", Font = "Dormetix-Regular", FontSize = 14 };

        /// <summary>
        /// Regular at 16 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme AccountInfoLabel { get; } = new()
            { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };
    }

    /// <summary>
    /// The one Copy call in this class reads AmountAndPriceLabel, declared earlier within it.
    /// </summary>
    public static class QuickTradingCells
    {
        /// <summary>
        /// Sets only the line limit; no font, size or colour is set in this scheme.
        /// </summary>
        public static LabelScheme FormattedLabel { get; } = new()
            { MaxNumberOfLines = 1 };

        /// <summary>
        /// Medium at 13 under the high-emphasis key.
        /// </summary>
        public static LabelScheme BuySellLabel { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 13 };

        /// <summary>
        /// Same face and size as BuySellLabel, under the market name key.
        /// </summary>
        public static LabelScheme MarketNameLabel { get; } = new()
            { TextColor = "quickTradeMarketNameColor", Font = "Dormetix-Medium", FontSize = 13 };

        /// <summary>
        /// Low-emphasis Regular at 13.
        /// </summary>
        public static LabelScheme AtLabel { get; } = new()
            { TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

        /// <summary>
        /// High-emphasis Regular at 13.
        /// </summary>
        public static LabelScheme AmountAndPriceLabel { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 13 };

        /// <summary>
        /// Must stay below AmountAndPriceLabel within QuickTradingCells.
        /// </summary>
        public static LabelScheme AmountAndPriceLabelSuperscript { get; } = AmountAndPriceLabel.Copy(isSuperscript: true);

        /// <summary>
        /// Single-line Medium at 15.
        /// </summary>
        public static LabelScheme SuccessTitleLabel { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 15, MaxNumberOfLines = 1 };

        /// <summary>
        /// Single-line, sharing the market name key with MarketNameLabel.
        /// </summary>
        public static LabelScheme SuccessBodyLabel { get; } = new()
            { TextColor = "quickTradeMarketNameColor", Font = "Dormetix-Medium", FontSize = 13, MaxNumberOfLines = 1 };

        /// <summary>
        /// Medium at 14 under the error key.
        /// </summary>
        public static LabelScheme FailureTitleLabel { get; } = new()
            { TextColor = "quickTradeErrorTextColor", Font = "Dormetix-Medium", FontSize = 14 };

        /// <summary>
        /// Same key and size as FailureTitleLabel, in Regular.
        /// </summary>
        public static LabelScheme FailureBodyLabel { get; } = new()
            { TextColor = "quickTradeErrorTextColor", Font = "Dormetix-Regular", FontSize = 14 };

        /// <summary>
        /// Sets only the line limit, 3, with no font, size or colour.
        /// </summary>
        public static LabelScheme FailureFormattedLabel { get; } = new()
            { MaxNumberOfLines = 3 };

        /// <summary>
        /// Single-line Regular at 13 under quoteColor, carrying DoNotPrefixStyleWithClassName.
        /// </summary>
        [DoNotPrefixStyleWithClassName]
        public static LabelScheme QuickTradingTimerRequestedLabel { get; } = new()
        {
            TextColor = "quoteColor", Font = "Dormetix-Regular", FontSize = 13, MaxNumberOfLines = 1
        };

        /// <summary>
        /// Single-line Regular at 12 under its own info key.
        /// </summary>
        public static LabelScheme AdditionalInfoLabel { get; } = new()
            { TextColor = "ZeroHashMarketInfoLabelColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 1 };
    }

    /// <summary>
    /// Three schemes under the medium-emphasis key.
    /// </summary>
    public static class Search
    {
        /// <summary>
        /// Regular at 16.
        /// </summary>
        public static LabelScheme RecentSearchesLabel { get; } = new()
            { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16 };

        /// <summary>
        /// Medium at 16 with a line limit of 0.
        /// </summary>
        public static LabelScheme NoResultsTitle { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 16, MaxNumberOfLines = 0
        };

        /// <summary>
        /// The Regular twin of NoResultsTitle.
        /// </summary>
        public static LabelScheme NoResultsMessage { get; } = new()
        {
            TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 0
        };
    }

    /// <summary>
    /// Option and BoldOption differ only by face.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Medium at 16 under the high-emphasis key.
        /// </summary>
        public static LabelScheme SectionTitle { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 16 };

        /// <summary>
        /// Regular at 15 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Option { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 15 };

        /// <summary>
        /// Bold at 15 under the high-emphasis key.
        /// </summary>
        public static LabelScheme BoldOption { get; } = new()
            { TextColor = "highEmphasisTextColor", Font = "Dormetix-Bold", FontSize = 15 };

        /// <summary>
        /// Regular at 12 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme Description { get; } = new()
            { TextColor = "mediumEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 12 };
    }

    /// <summary>
    /// Two schemes, both with a line limit of 0.
    /// </summary>
    public static class SetUp
    {
        /// <summary>
        /// Regular at 24 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Headline { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 24,
            MaxNumberOfLines = 0
        };

        /// <summary>
        /// Regular at 18 under the high-emphasis key.
        /// </summary>
        public static LabelScheme Subheadline { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 18, MaxNumberOfLines = 0
        };
    }

    /// <summary>
    /// Both schemes use the spotlight key with a floor of 2.
    /// </summary>
    public static class Spotlight
    {
        /// <summary>
        /// Single-line, with size ranging from 24 down to 2.
        /// </summary>
        public static LabelScheme Title { get; } = new()
        {
            TextColor = "spotlightTextColor", Font = "Dormetix-Regular", FontSize = 24, MinFontSize = 2,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Up to five lines, with size ranging from 18 down to 2.
        /// </summary>
        public static LabelScheme Description { get; } = new()
        {
            TextColor = "spotlightTextColor", Font = "Dormetix-Regular", FontSize = 18, MinFontSize = 2,
            MaxNumberOfLines = 5
        };
    }

    /// <summary>
    /// Both schemes use the same disabled-foreground key with Start alignment.
    /// </summary>
    public static class ObsaToOneBanner
    {
        /// <summary>
        /// Single-line Medium at 16.
        /// </summary>
        public static LabelScheme Title { get; } = new()
        {
            TextColor = "buySellPrimaryDisabledForegroundColor", Font = "Dormetix-Medium", FontSize = 16,
            MaxNumberOfLines = 1,
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
        };

        /// <summary>
        /// Two-line Regular at 14.
        /// </summary>
        public static LabelScheme Message { get; } = new()
        {
            TextColor = "buySellPrimaryDisabledForegroundColor", Font = "Dormetix-Regular", FontSize = 14,
            MaxNumberOfLines = 2,
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Start
        };
    }

    /// <summary>
    /// Holds a single scheme.
    /// </summary>
    public static class Support
    {
        /// <summary>
        /// Regular at 14 with a line limit of 0.
        /// </summary>
        public static LabelScheme Description { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 14,
            MaxNumberOfLines = 0
        };
    }

    /// <summary>
    /// Its Copy call reads QuantityMarketPrice, declared earlier within this class.
    /// </summary>
    public class TradeOrderConfirmationMessage
    {
        /// <summary>
        /// Sets only the face and size, with no colour, unlike the per-state Direction in
        /// MiniTradeOrderConfirmation.
        /// </summary>
        public static LabelScheme Direction { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 18 };

        /// <summary>
        /// Regular at 18 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme Connectors { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 18, TextColor = "mediumEmphasisTextColor" };

        /// <summary>
        /// Regular at 18 under the high-emphasis key.
        /// </summary>
        public static LabelScheme QuantityMarketPrice { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 18, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Must stay below QuantityMarketPrice within TradeOrderConfirmationMessage.
        /// </summary>
        public static LabelScheme PriceSuperscript { get; } = QuantityMarketPrice.Copy(isSuperscript: true);

        /// <summary>
        /// Same set values as QuantityMarketPrice. It is declared after the copy, which does not
        /// read it.
        /// </summary>
        public static LabelScheme MarketName { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 18, TextColor = "highEmphasisTextColor" };
    }

    /// <summary>
    /// Marked with DoNotUseAsStylePrefix, which is why its members carry the full TradeOrderSummary
    /// name themselves.
    /// </summary>
    [DoNotUseAsStylePrefix]
    public static class TradeOrderSummary
    {
        /// <summary>
        /// Centred, at most two lines, low-emphasis key at 12.
        /// </summary>
        public static LabelScheme TradeOrderSummarySegmentTitle { get; } = new()
        {
            TextColor = "lowEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 12, MaxNumberOfLines = 2,
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.Center,
        };

        /// <summary>
        /// Medium at 14 under the high-emphasis key.
        /// </summary>
        public static LabelScheme TradeOrderSummarySegmentValue { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 14
        };

        /// <summary>
        /// Must stay below TradeOrderSummarySegmentValue within TradeOrderSummary.
        /// </summary>
        public static LabelScheme TradeOrderSummarySegmentValueSuperscript { get; } = TradeOrderSummarySegmentValue.Copy(isSuperscript: true);

        /// <summary>
        /// Medium at 14 with at most two lines.
        /// </summary>
        public static LabelScheme TradeStatusValue { get; } = new()
        {
            TextColor = "ctaSecondaryBorderColor", Font = "Dormetix-Medium", FontSize = 14,
            MaxNumberOfLines = 2
        };

        /// <summary>
        /// These properties use private nested subclasses of LabelScheme instead of object
        /// initializers. Code outside LabelSchemes can reach these instances only through the
        /// LabelScheme type.
        /// </summary>
        public static LabelScheme TradeOrderSummaryOrderType { get; } = new TradeOrderSummaryOrderTypeLabelScheme();

        /// <summary>
        /// Built by the private subclass's constructor with the high-emphasis key, Medium and size
        /// 18.
        /// </summary>
        public static LabelScheme TradeOrderSummaryQuantityAndPrice { get; } =
            new TradeOrderSummaryQuantityAndPriceLabelScheme();

        /// <summary>
        /// The object initializer runs after the constructor, so IsSuperscript = true is applied on
        /// top of the constructor's colour, font and size of 18.
        /// </summary>
        public static LabelScheme TradeOrderSummaryQuantityAndPriceSuperscript { get; } =
            new TradeOrderSummaryQuantityAndPriceLabelScheme { IsSuperscript = true };

        /// <summary>
        /// Its constructor sets the position-cell label key, Medium and size 18.
        /// </summary>
        public static LabelScheme TradeOrderSummaryAt { get; } = new TradeOrderSummaryAtLabelScheme();

        /// <summary>
        /// The Top variants differ from their bases only in FontSize, which is 14 instead of 18.
        /// </summary>
        public static LabelScheme TradeOrderSummaryOrderTypeTop { get; } = new TradeOrderSummaryOrderTypeLabelSchemeTop();

        /// <summary>
        /// The Top subclass's constructor leaves the size at 14.
        /// </summary>
        public static LabelScheme TradeOrderSummaryQuantityAndPriceTop { get; } =
            new TradeOrderSummaryQuantityAndPriceLabelSchemeTop();

        /// <summary>
        /// The constructor chain first sets 18, then the Top constructor sets 14, and only then
        /// does IsSuperscript become true.
        /// </summary>
        public static LabelScheme TradeOrderSummaryQuantityAndPriceTopSuperscript { get; } =
            new TradeOrderSummaryQuantityAndPriceLabelSchemeTop { IsSuperscript = true };

        /// <summary>
        /// Size 14 comes from the Top subclass; the colour and face come from its base.
        /// </summary>
        public static LabelScheme TradeOrderSummaryAtTop { get; } = new TradeOrderSummaryAtLabelSchemeTop();

        /// <summary>
        /// Same set values as Transaction.Option.
        /// </summary>
        public static LabelScheme PortfolioSimpleText { get; } = new()
        {
            TextColor = "accordionActiveTitleColor", Font = "Dormetix-Regular", FontSize = 16
        };

        /// <summary>
        /// Same set values as TradeOrderSummarySegmentValue.
        /// </summary>
        public static LabelScheme TradeOrderSummaryTopLabel { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", FontSize = 14
        };
    }

    /// <summary>
    /// Sets its values in the constructor so the Top subclass can inherit them and change only the
    /// size.
    /// </summary>
    private class TradeOrderSummaryOrderTypeLabelScheme : LabelScheme
    {
        /// <summary>
        /// Each call to this constructor builds a new Dictionary, so the base instance and the Top
        /// instance never hold the same map object.
        /// </summary>
        public TradeOrderSummaryOrderTypeLabelScheme()
        {
            // These assignments run after LabelScheme's own constructor has finished, so they
            // replace anything it sets for these properties.
            TextColor = "highEmphasisTextColor";
            Font = "Dormetix-Medium";
            FontSize = 18;
            // Keeps TextColor as well as the per-state map, so both are set on the same scheme.
            StatefulTextColor = new Dictionary<int, string>
            {
                { 0, "buyPrimaryTextColor" }, { 1, "sellPrimaryTextColor" }
            };
        }
    }

    /// <summary>
    /// The base constructor runs before this body, so FontSize ends at 14 and the other base values
    /// stay.
    /// </summary>
    private class TradeOrderSummaryOrderTypeLabelSchemeTop : TradeOrderSummaryOrderTypeLabelScheme
    {
        public TradeOrderSummaryOrderTypeLabelSchemeTop()
        {
            // Overrides the base constructor's 18; the colours and font come from the base.
            FontSize = 14;
        }
    }

    /// <summary>
    /// This base class has no per-state colours; its Top subclass only changes the size.
    /// </summary>
    private class TradeOrderSummaryQuantityAndPriceLabelScheme : LabelScheme
    {
        /// <summary>
        /// Assigns three properties after LabelScheme's own constructor has run, and sets no
        /// per-state map.
        /// </summary>
        public TradeOrderSummaryQuantityAndPriceLabelScheme()
        {
            TextColor = "highEmphasisTextColor";
            Font = "Dormetix-Medium";
            FontSize = 18;
        }
    }

    /// <summary>
    /// Inherits the constructor values of TradeOrderSummaryQuantityAndPriceLabelScheme and
    /// reassigns only FontSize.
    /// </summary>
    private class TradeOrderSummaryQuantityAndPriceLabelSchemeTop : TradeOrderSummaryQuantityAndPriceLabelScheme
    {
        public TradeOrderSummaryQuantityAndPriceLabelSchemeTop()
        {
            // The base sets 18 before this body runs; the final size is 14.
            FontSize = 14;
        }
    }

    /// <summary>
    /// Uses positionCellLabelsColor, the same colour key as PositionCellAtLabel, but in Medium at
    /// 18 instead of Regular at 13.
    /// </summary>
    private class TradeOrderSummaryAtLabelScheme : LabelScheme
    {
        public TradeOrderSummaryAtLabelScheme()
        {
            TextColor = "positionCellLabelsColor";
            Font = "Dormetix-Medium";
            FontSize = 18;
        }
    }

    /// <summary>
    /// Top variant of the At scheme, in which only FontSize changes.
    /// </summary>
    private class TradeOrderSummaryAtLabelSchemeTop : TradeOrderSummaryAtLabelScheme
    {
        public TradeOrderSummaryAtLabelSchemeTop()
        {
            // The base sets 18 before this body runs; the final size is 14.
            FontSize = 14;
        }
    }

    /// <summary>
    /// Holds a single scheme.
    /// </summary>
    public static class TradeTicket
    {
        /// <summary>
        /// Regular at 12 under the medium-emphasis key.
        /// </summary>
        public static LabelScheme EstimatedValue { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "mediumEmphasisTextColor"
        };
    }

    /// <summary>
    /// Title and description share the high-emphasis key.
    /// </summary>
    public static class TradeTicketMarketStatus
    {
        /// <summary>
        /// Medium at 16.
        /// </summary>
        public static LabelScheme Title { get; } = new()
            { Font = "Dormetix-Medium", FontSize = 16, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Regular at 14.
        /// </summary>
        public static LabelScheme Description { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 14, TextColor = "highEmphasisTextColor" };
    }

    /// <summary>
    /// All three schemes use the high-emphasis key.
    /// </summary>
    public static class TradeTicketV2ClosedMarket
    {
        /// <summary>
        /// Medium at 16.
        /// </summary>
        public static LabelScheme Message { get; } = new()
            { Font = "Dormetix-Medium", FontSize = 16, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Light at 14.
        /// </summary>
        public static LabelScheme Info { get; } = new()
            { Font = "Dormetix-Light", FontSize = 14, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Medium at 14, the heavier counterpart of Info.
        /// </summary>
        public static LabelScheme InfoEmphasis { get; } = new()
            { Font = "Dormetix-Medium", FontSize = 14, TextColor = "highEmphasisTextColor" };
    }

    /// <summary>
    /// The Copy call below reads AssociatedQuantityValue, so that property must stay above
    /// AssociatedQuantityValueSuperscript within this class.
    /// </summary>
    public static class Transaction
    {
        public static LabelScheme Option { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 16, TextColor = "accordionActiveTitleColor" };

        public static LabelScheme AssociatedQuantityLabel { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 14, TextColor = "mediumEmphasisTextColor" };

        public static LabelScheme AssociatedQuantityValue { get; } = new()
            { Font = "Dormetix-Regular", FontSize = 14, TextColor = "highEmphasisTextColor" };

        /// <summary>
        /// Built by Copy from AssociatedQuantityValue directly above. Declared above it instead,
        /// the source would still be null when this class initializes, and the call would throw.
        /// </summary>
        public static LabelScheme AssociatedQuantityValueSuperscript { get; } = AssociatedQuantityValue.Copy(isSuperscript: true);

        /// <summary>
        /// End-aligned Regular at 16, carrying DoNotPrefixStyleWithClassName.
        /// </summary>
        [DoNotPrefixStyleWithClassName]
        public static LabelScheme ExpirationOptionDMA { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 16, TextColor = "highEmphasisTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.End,
        };

        /// <summary>
        /// End-aligned Regular at 12 under neutralTextColor.
        /// </summary>
        public static LabelScheme ExpiryFooterNote { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "neutralTextColor",
            HorizontalTextAlignment = Core.Enums.UILibrary.HorizontalTextAlignment.End
        };

        /// <summary>
        /// Regular at 12 under errorColor, with alignment left unset.
        /// </summary>
        public static LabelScheme ExpiryDateError { get; } = new()
        {
            Font = "Dormetix-Regular", FontSize = 12, TextColor = "errorColor",
        };
    }

    /// <summary>
    /// Both schemes are single-line under the high-emphasis key at 16.
    /// </summary>
    public static class UnreadInboxCampaigns
    {
        /// <summary>
        /// Medium, with a floor of 2.
        /// </summary>
        public static LabelScheme Headline { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Medium", MinFontSize = 2, FontSize = 16,
            MaxNumberOfLines = 1
        };

        /// <summary>
        /// Regular, with no floor.
        /// </summary>
        public static LabelScheme NoMessages { get; } = new()
        {
            TextColor = "highEmphasisTextColor", Font = "Dormetix-Regular", FontSize = 16, MaxNumberOfLines = 1
        };
    }

    /// <summary>
    /// Two schemes that differ only in colour key.
    /// </summary>
    public static class Version
    {
        /// <summary>
        /// Regular at 14 under the login-screen version key.
        /// </summary>
        public static LabelScheme Login { get; } = new()
            { TextColor = "loginScreenVersionTextColor", Font = "Dormetix-Regular", FontSize = 14 };

        /// <summary>
        /// Regular at 14 under the version key.
        /// </summary>
        public static LabelScheme Menu { get; } = new()
            { TextColor = "versionTextColor", Font = "Dormetix-Regular", FontSize = 14 };
    }

    /// <summary>
    /// Both schemes use the spotlight key in Medium with a line limit of 0.
    /// </summary>
    public static class WelcomeSlide
    {
        /// <summary>
        /// Medium at 24 with no SmallScreenFontSize, unlike Bullets.
        /// </summary>
        public static LabelScheme Header { get; } = new()
        {
            TextColor = "spotlightTextColor", Font = "Dormetix-Medium", FontSize = 24, MaxNumberOfLines = 0
        };

        /// <summary>
        /// Sets SmallScreenFontSize of 14 alongside the normal size of 18.
        /// </summary>
        public static LabelScheme Bullets { get; } = new()
        {
            TextColor = "spotlightTextColor", Font = "Dormetix-Medium", FontSize = 18, MaxNumberOfLines = 0,
            SmallScreenFontSize = 14
        };
    }
}
