using FenvaRex.Domain.Models.LedgerReport;

namespace FenvaRex.Domain.Repositories.Interfaces;

/// <summary>
/// Pages through ledger entries for a date range.
/// </summary>
public interface ILedgerReportRepository
{
    /// <summary>
    ///     Gets report in UTC timezone, where param startDate and endDate should be aligned to this timezone also
    /// </summary>
    Task<IList<LedgerReportResultsPage>> Get(DateTime startDate, DateTime endDate, int pageNumber = 1,
        int pageSize = 100, CancellationToken token = default);
}
