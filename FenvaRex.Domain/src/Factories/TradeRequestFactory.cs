/*
 * Builds a trade request from a market, direction, quantity, position method, limit, stop and
 * knockout requests and rollover flag, plus an optional quote, source and order reference.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.ChangesNotifications;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using NLog;

namespace FenvaRex.Domain.Factories
{
    public class TradeRequestFactory : ITradeRequestFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequestFactory()
        {

        }
    

        public ITradeRequest Create(IMarket market, Direction direction, decimal quantity, PositionMethod positionMethod, ILimitRequest limitRequest, IStopRequest stopRequest, IStopRequest knockoutRequest, bool autoRollover, QuoteChange quote = null, string source = null, string orderReference = null)
        {
            // Each argument is passed in the order it was given. The quote, source and order
            // reference stay null when the caller leaves them out.
            return new TradeRequest(market, direction, quantity, positionMethod, limitRequest, stopRequest, knockoutRequest, autoRollover, quote, source, orderReference);
        }
    }
}
