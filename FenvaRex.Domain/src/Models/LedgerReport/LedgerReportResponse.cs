/*
 * A list of ledger result entries plus the overall result count.
 */
namespace FenvaRex.Domain.Models.LedgerReport;

public class LedgerReportResponse
{
    public List<LedgerReportResultsPage> LedgerReportResults { get; set; }
    public int TotalNumberOfResults { get; set; }
}
