

/*
 * A quote with its id and its integer status and status-reason codes.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IQuote
    {
        int QuoteId { get; }
        int Status { get; }
        int StatusReason { get; }
    }
}
