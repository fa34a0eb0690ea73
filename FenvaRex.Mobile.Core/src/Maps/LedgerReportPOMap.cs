/*
 * Registers a Mapster mapping from a ledger result page to its presentation object. MapWith builds
 * the whole object, so only the five listed properties are set. Register must run before any Adapt
 * call.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using Mapster;
using FenvaRex.Domain.Models.LedgerReport;
namespace FenvaRex.Mobile.Core.Maps;

public class LedgerReportPOMap : IMap
{
    public void Register()
    {
        TypeAdapterConfig<LedgerReportResultsPage, LedgerReportPO>.NewConfig().MapWith(src => new LedgerReportPO
        {
            Amount = src.Amount,
            Currency = src.Currency,
            LedgerReportType = src.Type,
            Narrative = CreateNarrative(src),
            TransactionDate = src.TransactionDate
        });
    }

    /// <summary>
    /// With OrderId "123" and Narrative "Fee", the result is the OrderId label, then ": 123 - Fee".
    /// A null or empty id returns the narrative alone.
    /// </summary>
    private static string CreateNarrative(LedgerReportResultsPage ledgerReportResultsPage)
    {
        if (!string.IsNullOrEmpty(ledgerReportResultsPage.OrderId))
        {
            return $"{AppResources.OrderId}: {ledgerReportResultsPage.OrderId} - {ledgerReportResultsPage.Narrative}";
        }

        return ledgerReportResultsPage.Narrative;
    }
}
