using System.Collections.Generic;
using System.Linq;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Constants;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    /// <summary>
    /// A cash-equity order's costs as its summary shows them: each amount without its currency (none where the amount is
    /// not there) and its currency apart, and the rows (titled by their texts) of the amounts there are.
    /// </summary>
    public static class CashEquityOrderSummaryV2Texts
    {
        extension(ICashEquityOrderSummaryV2 summary)
        {
            public string FxConvertionExcluded => Text(summary.FxConversion);

            public string FxConvertionExcludedCurrency => summary.FxConversion.Currency?.ISO;

            public string SubTotal => Text(summary.ValueOfShares);

            public string SubTotalCurrency => summary.ValueOfShares.Currency?.ISO;

            public string CommissionText => Text(summary.Commission);

            public string Taxes => Text(summary.Tax);

            public string Total => Text(summary.TotalValue);

            public string TotalCurrency => summary.TotalValue.Currency?.ISO;

            public IEnumerable<(string Title, string Value)> SummaryItems =>
                new[]
                    {
                        ("ValueOfShares", summary.ValueOfShares), ("Commission", summary.Commission), ("Tax", summary.Tax),
                        ("FxConversion", summary.FxConversion), (LocalizationKeys.OrderConfirmationTotalValueLabel, summary.TotalValue)
                    }
                    .Where(item => !item.Item2.IsEmpty)
                    .Select(item => (LocalizationProviderLocator.LocalizationProvider?[item.Item1] ?? item.Item1, item.Item2.FormattedWithCurrency));
        }

        private static string Text(Money amount) => amount.IsEmpty ? null : amount.FormattedWithoutCurrency;
    }
}
