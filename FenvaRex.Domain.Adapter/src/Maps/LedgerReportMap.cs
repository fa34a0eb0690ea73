/*
 * Turns ledger report response DTOs into domain ledger report models through two Mapster configs
 * that Register adds to the global TypeAdapterConfig. Mapping a response goes through the injected
 * mapper for its page list, so the page config must already be registered. Each page's
 * seconds-and-nanos timestamp becomes a DateTime measured from the Unix epoch.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.LedgerReport;
using Mapster;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.LedgerReport.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps;

public class LedgerReportMap : IMap
{
    private readonly IMapper _mapper;

    public LedgerReportMap(IMapper mapper)
    {
        _mapper = mapper;
    }
    
    /// <summary>
    /// Must run before any mapping, because CreateLedgerReportResponse relies on the page config to
    /// convert each list item.
    /// </summary>
    public void Register()
    {
        TypeAdapterConfig<LedgerReportResultsPageDTO, LedgerReportResultsPage>
            .NewConfig()
            .MapWith(src => CreateLedgerReportResultsPage(src));

        TypeAdapterConfig<LedgerReportResponseDTO, LedgerReportResponse>
            .NewConfig()
            .MapWith(src => CreateLedgerReportResponse(src));
    }

    private LedgerReportResultsPage CreateLedgerReportResultsPage(LedgerReportResultsPageDTO dto)
    {
        return new LedgerReportResultsPage
        {
            Amount = dto.Amount,
            Currency = dto.Currency,
            Narrative = dto.Narrative,
            OrderId = dto.OrderId,
            Type = dto.Type,
            TransactionDate = GetDateTimeFromTransactionDateDTO(dto.TransactionDate)
        };
    }

    private LedgerReportResponse CreateLedgerReportResponse(LedgerReportResponseDTO dto)
    {
        return new LedgerReportResponse
        {
            LedgerReportResults = _mapper.Map<List<LedgerReportResultsPage>>(dto.LedgerReportResults),
            TotalNumberOfResults = dto.TotalNumberOfResults
        };
    }
    
    private DateTime GetDateTimeFromTransactionDateDTO(TransactionDateDTO transactionDateDTO)
    {
        var seconds = transactionDateDTO.Seconds;
        // Nanos divided by 100 gives 100-nanosecond ticks, dropping any remainder; 250 nanos
        // becomes 2 ticks.
        var nanoSeconds = transactionDateDTO.Nanos / 100;
        
        long dateTime;
        // A value of more than 10 digits is taken as milliseconds: 1700000000000 (13 digits) times
        // 10000 gives ticks, while 1700000000 (10 digits) is seconds and is multiplied by
        // 10,000,000 ticks per second.
        if (IsTimestampInMilliseconds(seconds))
        {
            dateTime = seconds * 10000 + nanoSeconds;
        }
	    else
	    {
            dateTime = seconds * 10000000 + nanoSeconds;
	    }

        var date = DateTime.UnixEpoch.AddTicks(dateTime);
	    return date;
    }

    private bool IsTimestampInMilliseconds(long timestamp) => 
        timestamp.ToString().Length > 10;
}
