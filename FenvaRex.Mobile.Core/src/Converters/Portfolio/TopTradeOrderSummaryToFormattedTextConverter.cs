/*
 * Draws the trade order summary text with the "top" label styles. These apply to the order type,
 * to the quantity and price, and to the "@" sign; the rest of the layout is inherited.
 */
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// The price superscript style and the non-breaking-space switch are not overridden here, so
	/// they come from the parent converter chain.
	/// </summary>
	public class TopTradeOrderSummaryToFormattedTextConverter : TradeOrderSummaryToFormattedTextConverter
    {
        protected override LabelStyle OrderTypeLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.TradeOrderSummaryTopOrderTypeLabelStyle;
            }
        }

        /// <summary>
        /// Covers the quantity run, the price's main runs and the space before the price.
        /// </summary>
        protected override LabelStyle QuantityAndPriceLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.TradeOrderSummaryTopLabelStyle;
            }
        }

        protected override LabelStyle AtLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.TradeOrderSummaryTopAtLabelStyle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TopTradeOrderSummaryToFormattedTextConverter(
        )
        {
        }
    }
}
