/*
 * Fixed ledger report settings: a page size of 400 and a 30-day history period.
 */
namespace FenvaRex.Mobile.Core.Constants;

public static class LedgerReportConstants
{
    public const int PageSize = 400;
    public const int LedgerReportHistoryPeriodDays = 30;
}
