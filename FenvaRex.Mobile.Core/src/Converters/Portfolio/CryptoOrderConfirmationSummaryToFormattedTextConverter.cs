/*
 * Renders a crypto order confirmation as styled text. The base builds the runs for order type,
 * quantity, "@" and price, and this class gives each run a crypto confirm style and joins them
 * with non-breaking spaces. The price superscript style keeps the base default.
 * GetTransactionDetails is not overridden, so Convert returns null unless the bound summary also
 * implements ITransactionDetails. The currency repository is set through Inject after the
 * parameterless constructor runs.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.Localization;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
    /// <summary>
    /// Formatted confirmation text for a crypto order. It uses its own crypto confirm styles and
    /// turns non-breaking spaces on.
    /// </summary>
    public class CryptoOrderConfirmationSummaryToFormattedTextConverter : TransactionDetailsToFormattedTextConverterBase<ICryptoOrderConfirmationSummaryPO>,
                                                                         IInjector<ICurrencyRepository>
    {
        private ICurrencyRepository _currencyRepository;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Inject(ICurrencyRepository service)
        {
            _currencyRepository = service;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CryptoOrderConfirmationSummaryToFormattedTextConverter(
        )
        {
        }

        /// <summary>
        /// Style for the "@" run between the quantity and the price.
        /// </summary>
        protected override LabelStyle AtLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmCryptoOrderTextAtLabelStyle;
            }
        }

        /// <summary>
        /// Used for the order-type run and for the trailing stop/limit type run, when there is one.
        /// </summary>
        protected override LabelStyle OrderTypeLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmCryptoOrderTextOrderTypeLabelStyle;
            }
        }

        /// <summary>
        /// Used for the quantity run, the space after "@" and the price's main digits.
        /// </summary>
        protected override LabelStyle QuantityAndPriceLabelStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return LabelStyle.ConfirmCryptoOrderTextLabelStyle;
            }
        }

        /// <summary>
        /// Non-breaking spaces are switched on, unlike the base default.
        /// </summary>
        protected override Boolean ShouldUseNonBreakingSpaces
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The spaces around the quantity, after "@" and before the stop/limit label become
                // U+00A0, so the line does not break between a value and its neighbours.
                return true;
            }
        }
    }

}
