/*
 * Request data that pairs a signal id with a market id.
 */
namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IFavouriteSignalRequest
    {
        int SignalId { get; }
        int MarketId { get; }
    }
}
