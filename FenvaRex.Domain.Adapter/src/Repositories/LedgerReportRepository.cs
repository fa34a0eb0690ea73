/*
 * Fetches one page of ledger report entries for the current user's selected client and trading
 * account, sorted by transaction date in descending order. Dates become Unix-epoch seconds for the
 * endpoint request, and the reply's entries are mapped into domain pages. An empty list comes back
 * when no user is available or the endpoint returns null.
 */
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Domain.Models.LedgerReport;
using FenvaRex.Domain.Models.Interfaces;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Request;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response;
using MapsterMapper;

namespace FenvaRex.Domain.Adapter.Repositories;

public class LedgerReportRepository : ILedgerReportRepository
{
    private const string DefaultSortOrder = "Descending";
    
    private readonly IUserRepository _userRepository;
    private readonly ILedgerReportEndpoint _ledgerReportEndpoint;
    private readonly IMapper _mapper;
    
    public LedgerReportRepository(
        IUserRepository userRepository,
        ILedgerReportEndpoint ledgerReportEndpoint,
        IMapper mapper)
    {
        _userRepository = userRepository;
        _ledgerReportEndpoint = ledgerReportEndpoint;
        _mapper = mapper;
    }

    /// <summary>
    /// Returns an empty, non-null list instead of throwing when there is no user or no response, so
    /// callers cannot tell "no data" from "no user" by the result alone.
    /// </summary>
    public async Task<IList<LedgerReportResultsPage>> Get (DateTime startDate, DateTime endDate, int pageNumber = 1,
        int pageSize = 100, CancellationToken token = default)
    {
        var results = new List<LedgerReportResultsPage>();
        
        if (!_userRepository.TryGetUser(out IUser user))
        {
            return results;
        }
        
        // The cast truncates toward zero, so fractional seconds are dropped: 1970-01-02 00:00:00.9
        // becomes 86400.
        var startDateSeconds = (long)(startDate - DateTime.UnixEpoch).TotalSeconds;
        var endDateSeconds = (long)(endDate - DateTime.UnixEpoch).TotalSeconds;
        
        var request = new LedgerReportRequestDTO()
        {
            ClientAccountId = user.CurrentClientAccountId,
            TradingAccountId = user.CurrentTradingAccount.TradingAccountId,
            SortField = "TransactionDate",
            PageSize = pageSize,
            Start = pageNumber,
            SortOrder = DefaultSortOrder,
            StartDateSeconds = startDateSeconds,
            EndDateSeconds = endDateSeconds,
        };

        var response = await _ledgerReportEndpoint.Get(request, token);

        if (response == null)
        {
            return results;
        }

        // Relies on the LedgerReportResultsPage mapping registered in LedgerReportMap to convert
        // each DTO entry.
        results = _mapper.Map<List<LedgerReportResultsPage>>(response.LedgerReportResults);

        return results;
    }
}
