using FenvaRex.Domain.Models;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// The texts of a closed position row (the rest of ClosedPositionPO, which no file of the tree holds).
    /// </summary>
    public partial class ClosedPositionPO
    {
        /// <summary>
        /// The realised profit or loss with its currency symbol; a knockout's is the same amount.
        /// </summary>
        private FormattedText CreateProfitAndLossFormattedText(decimal? knockoutLevel) =>
            new ProfitAndLossFormattedText(RealisedProfitAndLoss.FormattedWithCurrencySymbol);

        private static FormattedText CreateSubFeeFormatter(Money? fee) =>
            new FormattedText(fee?.FormattedWithCurrencySymbol ?? string.Empty, LabelStyle.Default);

        /// <summary>
        /// The commissions and spread cost rows show when their amounts are not zero.
        /// </summary>
        private void SetShowCommissionsOrShowSpreadCostSubFeesValueInJobId(Money commissions, Money spreadCost)
        {
            ShowCommissions = !commissions.IsZeroOrNotNullable();
            ShowSpreadCost = !spreadCost.IsZeroOrNotNullable();
        }
    }
}
