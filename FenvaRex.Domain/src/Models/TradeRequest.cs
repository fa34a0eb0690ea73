/*
 * Immutable request to place a trade, built either from separate values or by copying another
 * ITradeRequest. The first constructor fixes RequestType to PlaceOrder. The copy constructor takes
 * the source's RequestType instead, so a copy can carry a different request type. Every property
 * is get-only and fixed at construction.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    internal class TradeRequest : ITradeRequest, ITransactionRequest, IStopLimitHolder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequest(IMarket market, Direction direction, decimal quantity, PositionMethod positionMethod, ILimitRequest limitRequest, IStopRequest stopRequest, IStopRequest knockoutRequest, bool autoRollover, QuoteChange quote, string source, string orderReference)
        {
            // PriceTolerance is not a parameter here, so requests built by this constructor keep
            // it null.
            RequestType = RequestType.PlaceOrder;
            Market = market;
            Direction = direction;
            Quantity = quantity;
            PositionMethod = positionMethod;
            LimitRequest = limitRequest;
            StopRequest = stopRequest;
            // KnockoutRequest has the same IStopRequest type as StopRequest. The two are kept in
            // separate properties, and nothing here checks that only one is set.
            KnockoutRequest = knockoutRequest;
            AutoRollover = autoRollover;
            Quote = quote;
            Source = source;
            OrderReference = orderReference;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TradeRequest(ITradeRequest tradeRequest)
        {
            // A null tradeRequest throws NullReferenceException at this first property read.
            RequestType = tradeRequest.RequestType;
            Market = tradeRequest.Market;
            Direction = tradeRequest.Direction;
            Quantity = tradeRequest.Quantity;
            // Unlike the first constructor, this one carries PriceTolerance over, so a copy keeps
            // a tolerance set on its source.
            PriceTolerance = tradeRequest.PriceTolerance;
            PositionMethod = tradeRequest.PositionMethod;
            LimitRequest = tradeRequest.LimitRequest;
            StopRequest = tradeRequest.StopRequest;
            KnockoutRequest = tradeRequest.KnockoutRequest;
            AutoRollover = tradeRequest.AutoRollover;
            Quote = tradeRequest.Quote;
            Source = tradeRequest.Source;
            OrderReference = tradeRequest.OrderReference;
        }

        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public decimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public int? PriceTolerance { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string Source { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public string OrderReference { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool Simulation { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public RequestType RequestType { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public PositionMethod PositionMethod { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IStopRequest KnockoutRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public ILimitRequest LimitRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IStopRequest StopRequest { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool AutoRollover { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public QuoteChange Quote { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
