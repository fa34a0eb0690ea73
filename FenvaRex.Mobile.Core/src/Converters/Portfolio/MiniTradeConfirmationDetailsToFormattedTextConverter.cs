/*
 * Renders transaction result details as the base's order summary text. It swaps the default
 * trade-order-summary label styles for the confirm-order ones, the price superscript style
 * included.
 */
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// It keeps the base's GetTransactionDetails, so a bound value that is not also an
	/// ITransactionDetails converts to null.
	/// </summary>
	public class MiniTradeConfirmationDetailsToFormattedTextConverter : TransactionDetailsToFormattedTextConverterBase<ITransactionResultDetailsInfoPOBase>
    {
        /// <summary>
        /// Style of the "@" run between the quantity and the price.
        /// </summary>
        protected override LabelStyle AtLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmOrderTextAtLabelStyle;
            }
        }

        /// <summary>
        /// Also styles a trailing stop/limit label, because the base uses OrderTypeLabelStyle for
        /// both runs.
        /// </summary>
        protected override LabelStyle OrderTypeLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmOrderTextOrderTypeLabelStyle;
            }
        }

        /// <summary>
        /// Applies to the quantity run, to the price's main runs and to the space before the price.
        /// </summary>
        protected override LabelStyle QuantityAndPriceLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmOrderTextLabelStyle;
            }
        }

        /// <summary>
        /// Overridden here, unlike in the top summary converter, so the price's superscript runs
        /// also take the confirm-order look.
        /// </summary>
        protected override LabelStyle? PriceSuperscriptLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmOrderTextOrderPriceSuperscriptLabelStyle;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MiniTradeConfirmationDetailsToFormattedTextConverter()
        {
        }
    }
}
