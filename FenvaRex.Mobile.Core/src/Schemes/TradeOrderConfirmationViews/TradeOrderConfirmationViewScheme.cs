/*
 * Holds the vertical margins for a trade order confirmation view and provides six presets. These
 * are Default, FullyClosed and PartiallyClosed, each in a regular and a MiniTradeTicket variant. A
 * margin that a preset does not set keeps its int.MinValue default, and only the closed variants
 * set PnlBottomMargin. The mini variants use smaller values throughout, and the fully closed and
 * partially closed presets carry identical numbers.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

namespace FenvaRex.Mobile.Core.Schemes.TradeOrderConfirmationViews
{
    public class TradeOrderConfirmationViewScheme
    {
        /// <summary>
        /// Backs the default of 5 for MarginTitleSubtitleMargin, which no preset overrides.
        /// </summary>
        private const int DefaultMarginTitleSubtitleMargin = 5;
        
        /// <summary>
        /// Every margin except MarginTitleSubtitleMargin defaults to int.MinValue. All six presets
        /// set this margin and the next three.
        /// </summary>
        public int TopMargin { get; set; } = int.MinValue;

        public int MarketToTradeIdMargin { get; set; } = int.MinValue;

        public int InfoToMarketNameMargin { get; set; } = int.MinValue;

        public int InfoBottomMargin { get; set; } = int.MinValue;

        /// <summary>
        /// Default and DefaultMiniTradeTicket leave this at int.MinValue. The closed presets set it
        /// to 45, or to 20 in the mini variants.
        /// </summary>
        public int PnlBottomMargin { get; set; } = int.MinValue;

        public int MarginTitleSubtitleMargin { get; set; } = DefaultMarginTitleSubtitleMargin;
    }

    /// <summary>
    /// The presets are static readonly fields, so the field cannot be reassigned. Their properties
    /// can still be changed through it, and any change is seen by every user of that preset.
    /// </summary>
    public static class TradeOrderConfirmationViewSchemes
    {
        public static readonly TradeOrderConfirmationViewScheme Default = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 12,
            MarketToTradeIdMargin = 40,
            InfoToMarketNameMargin = 16,
            InfoBottomMargin = 45
        };
        
        public static readonly TradeOrderConfirmationViewScheme DefaultMiniTradeTicket = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 10,
            MarketToTradeIdMargin = 20,
            InfoToMarketNameMargin = 10,
            InfoBottomMargin = 20
        };

        /// <summary>
        /// Differs from Default only in InfoBottomMargin, which is 40 instead of 45, and in setting
        /// PnlBottomMargin to 45.
        /// </summary>
        public static readonly TradeOrderConfirmationViewScheme FullyClosed = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 12,
            MarketToTradeIdMargin = 40,
            InfoToMarketNameMargin = 16,
            InfoBottomMargin = 40,
            PnlBottomMargin = 45
        };
        
        public static readonly TradeOrderConfirmationViewScheme FullyClosedMiniTradeTicket  = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 10,
            MarketToTradeIdMargin = 20,
            InfoToMarketNameMargin = 10,
            InfoBottomMargin = 20,
            PnlBottomMargin = 20
        };

        public static readonly TradeOrderConfirmationViewScheme PartiallyClosed  = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 12,
            MarketToTradeIdMargin = 40,
            InfoToMarketNameMargin = 16,
            InfoBottomMargin = 40,
            PnlBottomMargin = 45
        };
        
        public static readonly TradeOrderConfirmationViewScheme PartiallyClosedMiniTradeTicket  = new TradeOrderConfirmationViewScheme
        {
            TopMargin = 10,
            MarketToTradeIdMargin = 20,
            InfoToMarketNameMargin = 10,
            InfoBottomMargin = 20,
            PnlBottomMargin = 20
        };
    }
}
