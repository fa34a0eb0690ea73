/*
 * Loads ledger report presentation objects for the period between a start date and an end date,
 * asynchronously and with optional cancellation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;

namespace FenvaRex.Mobile.Core.Services.LedgerReport;

public interface ILedgerReportService
{
    Task<IList<LedgerReportPO>> GetForPeriod(
        DateTime startDate,
        DateTime endDate,
        CancellationToken token = default);
}
