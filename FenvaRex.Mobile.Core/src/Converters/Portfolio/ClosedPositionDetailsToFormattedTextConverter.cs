using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	/// <summary>
	/// Formatted details text for a closed position. It uses the base styles unchanged, and
	/// non-breaking spaces stay off.
	/// </summary>
	public class ClosedPositionDetailsToFormattedTextConverter : TransactionDetailsToFormattedTextConverterBase<IClosedPositionPO>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClosedPositionDetailsToFormattedTextConverter(
        )
        {
        }

        /// <summary>
        /// A closed position's row reads its order type, the quantity it was opened with and its price.
        /// </summary>
        protected override ITransactionDetails GetTransactionDetails(IClosedPositionPO value) =>
            value == null ? null : new TransactionDetails(value.OrderTypeLabel, value.Direction, value.OriginalQuantity, value.Price, null);
    }
}
