/*
 * Builds a request to close positions on one market from the direction, an array of the position
 * ids to close, the quantity, the bid and offer prices, the trading account id, the quote change
 * and an audit id.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IClosePositionRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IClosePositionRequest Create(IMarket market,
                                     Direction direction,
                                     int[] positionsIds,
                                     decimal quantity,
                                     decimal bidPrice,
                                     decimal offerPrice,
                                     int tradingAccountId,
                                     QuoteChange quote,
                                     int auditId);
    }
}
