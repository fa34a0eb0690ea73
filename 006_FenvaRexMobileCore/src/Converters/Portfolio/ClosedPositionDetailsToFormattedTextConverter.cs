using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories;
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
    }
}
