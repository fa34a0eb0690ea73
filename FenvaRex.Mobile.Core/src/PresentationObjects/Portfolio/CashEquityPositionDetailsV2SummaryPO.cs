/*
 * Supplies the cash-equity wording for a position details summary. It overrides the base summary's
 * total value title and order label, and it exposes the book cost's formatted text.
 */
using FenvaRex.Domain.Converters.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
	public partial class CashEquityPositionDetailsV2SummaryPO : PositionDetailsV2SummaryPO, ICashEquityPositionDetailsV2SummaryPO
	{
		private readonly IDecimalToCurrencyStringConverter _decimalToCurrencyStringConverter;
		private readonly IFormattedDecimal _bookCost;

		public override string TotalValueTitle =>
			$"{Resources.current_value} (*{Resources.cfd_estimate})";

		public override string DisplayOrderId =>
			$"{Resources.trade_no}:{Id}";
		public string BookCostFormatted => $"{_bookCost.FormattedValue}";
	}
}
