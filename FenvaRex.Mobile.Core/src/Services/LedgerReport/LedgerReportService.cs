/*
 * Fetches ledger report entries for a date range from the repository, maps them to presentation
 * objects and returns them newest first.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.PresentationObjects.LedgerReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MapsterMapper;

namespace FenvaRex.Mobile.Core.Services.LedgerReport
{ 
    public class LedgerReportService : ILedgerReportService
    {
        private readonly ILedgerReportRepository _ledgerReportRepository;
        private readonly IMapper _mapper;

        public LedgerReportService(
            ILedgerReportRepository ledgerReportRepository,
            IMapper mapper)
        {
            _ledgerReportRepository = ledgerReportRepository;
            _mapper = mapper;
        }

        /// <summary>
        /// Makes one repository call with the arguments 1 and LedgerReportConstants.PageSize, so
        /// only what that call returns is mapped. The descending sort on TransactionDate is stable,
        /// so entries with equal dates keep their mapped order. ToList returns a fresh list.
        /// </summary>
        public async Task<IList<LedgerReportPO>> GetForPeriod(DateTime startDate, DateTime endDate, CancellationToken token = default)
        {
            var ledgerReport = await _ledgerReportRepository.Get(startDate, endDate, 1, LedgerReportConstants.PageSize, token).ConfigureAwait(false);

            return _mapper
                .Map<IList<LedgerReportPO>>(ledgerReport)
                .OrderByDescending(po => po.TransactionDate)
                .ToList();
        }
    }
}
