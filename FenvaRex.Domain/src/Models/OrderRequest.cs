/*
 * Describes an order to place: market, direction, size, trigger price, lifetime and optional stop
 * and limit legs. The public constructor checks its inputs before storing anything, while the
 * protected constructor copies every property from another IOrderRequest, including RequestType
 * and KnockoutRequest, so a derived class can wrap an existing request. All properties are
 * get-only, so a request cannot change after construction.
 */
namespace FenvaRex.Domain.Models
{
    using System;
    using FenvaRex.Domain.Enums;
    using FenvaRex.Domain.Extensions;
    using Interfaces;

    public class OrderRequest : IOrderRequest
    {
        public OrderRequest(
            IMarket market, Direction direction, decimal quantity, decimal triggerPrice,
            OrderApplicability applicability, DateTime? expiryDateTimeUtc, PositionMethod positionMethod,
            ILimitRequest limitRequest, IStopRequest stopRequest,
            string source, string orderReference)
        {
            {
                Requires.That(market != null, nameof(market), "must not be null");
                // The ValidForGtd extension on applicability decides whether expiryDateTimeUtc
                // fits that applicability; the message names the applicability that was given.
                Requires.That(applicability.ValidForGtd(expiryDateTimeUtc), nameof(expiryDateTimeUtc), $"must have a valid value for {applicability}");
                // PositionMethod is tested as flags: a stop request needs the UseStop bit set. For
                // example, a positionMethod of UseLimit alone with a non-null stopRequest fails
                // here, while a null stopRequest always passes.
                Requires.That(stopRequest == null || positionMethod.HasFlag(PositionMethod.UseStop), nameof(stopRequest), $"requires {PositionMethod.UseStop}");
                // Same rule for the limit leg: a non-null limitRequest requires the UseLimit bit.
                Requires.That(limitRequest == null || positionMethod.HasFlag(PositionMethod.UseLimit), nameof(limitRequest), $"requires {PositionMethod.UseLimit}");
            }

            // This constructor always sets RequestType to PlaceOrder and never sets KnockoutRequest,
            // which stays null.
            RequestType = RequestType.PlaceOrder;
            Market = market;
            Direction = direction;
            Quantity = quantity;
            Applicability = applicability;
            ExpiryDateTimeUtc = expiryDateTimeUtc;
            PositionMethod = positionMethod;
            Source = source;
            OrderReference = orderReference;
            LimitRequest = limitRequest;
            StopRequest = stopRequest;
            TriggerPrice = triggerPrice;
        }

        /// <summary>
        /// Runs none of the public constructor's checks, so the copy keeps whatever the source
        /// request held.
        /// </summary>
        protected OrderRequest(IOrderRequest orderRequest)
        {
            RequestType = orderRequest.RequestType;
            Market = orderRequest.Market;
            Direction = orderRequest.Direction;
            Quantity = orderRequest.Quantity;
            Applicability = orderRequest.Applicability;
            ExpiryDateTimeUtc = orderRequest.ExpiryDateTimeUtc;
            PositionMethod = orderRequest.PositionMethod;
            Source = orderRequest.Source;
            OrderReference = orderRequest.OrderReference;
            KnockoutRequest = orderRequest.KnockoutRequest;
            LimitRequest = orderRequest.LimitRequest;
            StopRequest = orderRequest.StopRequest;
            TriggerPrice = orderRequest.TriggerPrice;
        }

        public IMarket Market { get; }
        public Direction Direction { get; }
        public decimal Quantity { get; }
        public decimal TriggerPrice { get; }
        public OrderApplicability Applicability { get; }
        public DateTime? ExpiryDateTimeUtc { get; }
        public PositionMethod PositionMethod { get; }
        public string Source { get; }
        public string OrderReference { get; }
        public RequestType RequestType { get; }
        public IStopRequest KnockoutRequest { get; }
        public ILimitRequest LimitRequest { get; }
        public IStopRequest StopRequest { get; }
    }
}
