/*
 * Renders an order summary as styled text. The base lays out the order type, quantity, "@", price
 * and optional stop/limit runs, and this class gives each run a trade-summary style and joins them
 * with non-breaking spaces. Subclasses inherit these overrides. GetTransactionDetails is not
 * overridden, so a summary that does not also implement ITransactionDetails converts to null.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Summary text for an order. It sets the trade-summary styles and turns on non-breaking
	/// spaces, which its subclasses inherit.
	/// </summary>
	public class TradeOrderSummaryToFormattedTextConverter : TransactionDetailsToFormattedTextConverterBase<ITransactionSummaryPOBase>
   {
       [MethodImpl(MethodImplOptions.NoInlining)]
       public TradeOrderSummaryToFormattedTextConverter(
       )
       {
       }

       /// <summary>
       /// Style for the lone "@" run.
       /// </summary>
       protected override LabelStyle AtLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryAtLabelStyle;
           }
       }

       /// <summary>
       /// Applies to the leading order-type run and to the stop/limit label appended at the end.
       /// </summary>
       protected override LabelStyle OrderTypeLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryOrderTypeLabelStyle;
           }
       }

       /// <summary>
       /// Applies to the quantity, the space after "@" and the price's main digits.
       /// </summary>
       protected override LabelStyle QuantityAndPriceLabelStyle
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               return LabelStyle.TradeOrderSummaryLabelStyle;
           }
       }

       /// <summary>
       /// This setting is inherited by the top summary converter.
       /// </summary>
       protected override Boolean ShouldUseNonBreakingSpaces
       {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
           {
               // All spaces that separate runs become U+00A0 instead of ordinary spaces.
               return true;
           }
       }
   }
}
