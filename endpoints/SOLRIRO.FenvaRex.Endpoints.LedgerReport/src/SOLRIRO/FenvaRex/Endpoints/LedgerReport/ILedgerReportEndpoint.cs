using System.Threading;
using System.Threading.Tasks;
using Refit;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response;

namespace SOLRIRO.FenvaRex.Endpoints.LedgerReport
{
    /// <summary>
    /// Reads the account ledger (cash movements) one page at a time.
    /// </summary>
    public interface ILedgerReportEndpoint
    {
        /// <summary>
        /// The request's members are sent as query string values.
        /// </summary>
        [Get("/tradingapi/ledgerreport")]
        Task<LedgerReportResponseDTO> Get([Query] LedgerReportRequestDTO request, CancellationToken ct = default(CancellationToken));
    }
}
