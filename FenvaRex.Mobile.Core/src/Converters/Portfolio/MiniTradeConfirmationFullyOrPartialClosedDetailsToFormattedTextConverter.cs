/*
 * Converts fully or partially closed trade info to formatted text. It declares no members, so all
 * its behavior comes from TransactionDetailsToFormattedTextConverterBase.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Resources.Localization;
using MvvmCross.Converters;
using FenvaRex.Mobile.Core.Localization.Interfaces;

namespace FenvaRex.Mobile.Core.Converters.Portfolio
{
	public class MiniTradeConfirmationFullyOrPartialClosedDetailsToFormattedTextConverter :
		TransactionDetailsToFormattedTextConverterBase<FullyOrPartialClosedTradeInfoPO>
	{
		
	}
}
