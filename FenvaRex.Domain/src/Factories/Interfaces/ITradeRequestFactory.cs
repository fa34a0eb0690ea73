/*
 * Builds trade requests for a market, with limit, stop and knockout requests.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface ITradeRequestFactory
    {
        /// <summary>
        /// knockoutRequest has the same IStopRequest type as stopRequest. quote, source and
        /// orderReference default to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeRequest Create(IMarket market, Direction direction, decimal quantity,
            PositionMethod positionMethod, ILimitRequest limitRequest, IStopRequest stopRequest, IStopRequest knockoutRequest, bool autoRollover, QuoteChange quote = null, string source = null, string orderReference = null);
    }
}
