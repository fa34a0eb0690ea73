/*
 * Renders aggregated position details as one styled line, using every style and spacing default
 * from the base. The input is already an ITransactionDetails, so the base's GetTransactionDetails
 * passes it through unchanged, and a null value gives null text.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.Trade;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.Services.Localization.Dynamic;
using MvvmCross.Converters;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Formatted text for aggregated position details. It uses the base styles and defaults
	/// unchanged.
	/// </summary>
	public class PositionDetailsAggregateToFormattedTextConverter :
                                               TransactionDetailsToFormattedTextConverterBase<ITransactionDetails>
    {
        /// <summary>
        /// Takes no arguments. Services arrive afterwards through the base's Inject methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionDetailsAggregateToFormattedTextConverter(
        )
        {
        }
    }
}
