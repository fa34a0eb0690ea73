/*
 * An immutable request that pairs a signal Id with a market Id; the constructor stores both as
 * given, without checks.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    internal class FavouriteSignalRequest : IFavouriteSignalRequest
    {
        private readonly int _signalId;
        private readonly int _marketId;

        public FavouriteSignalRequest(int signalId, int marketId)
        {
            _signalId = signalId;
            _marketId = marketId;
        }

        public int SignalId => _signalId;
        public int MarketId => _marketId;
    }
}
