/*
 * Holds a snapshot of an order's state, with status codes kept as raw integers and a few boolean
 * checks derived from them. Core fields come through the constructor, while instrument, direction,
 * close price, tick and currency are init-only and can be set only in an object initializer at
 * creation. The status checks, apart from IsAccepted, are virtual so subclasses can redefine them.
 */
namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Enums;
    using Interfaces;

    internal class OrderDetails : IOrderDetails
    {
        /// <summary>
        /// Note the parameter order: statusReason comes before status, the reverse of the property
        /// order.
        /// </summary>
        public OrderDetails(int orderId, int statusReason, int status, OrderType orderType,
            decimal price, decimal quantity, decimal triggerPrice, decimal commisionCharge, decimal guaranteedPremium,
            IOrderDetails oco, bool associated, string statusTranslated, string statusReasonTranslated,
            ILimitResponse limitResponse, IStopResponse stopResponse)
        {
            OrderId = orderId;
            Status = status;
            StatusReason = statusReason;
            OrderType = orderType;
            Price = price;
            Quantity = quantity;
            TriggerPrice = triggerPrice;
            CommisionCharge = commisionCharge;
            GuaranteedPremium = guaranteedPremium;
            OCO = oco;
            Associated = associated;
            StatusTranslated = statusTranslated;
            StatusReasonTranslated = statusReasonTranslated;
            LimitResponse = limitResponse;
            StopResponse = stopResponse;
        }

        public int OrderId { get; }
        public int StatusReason { get; }
        public int Status { get; }
        public OrderType OrderType { get; }
        public decimal Price { get; }
        public decimal Quantity { get; }
        public decimal TriggerPrice { get; }
        public decimal CommisionCharge { get; }
        public decimal GuaranteedPremium { get; }
        public IOrderDetails OCO { get; }
        public bool Associated { get; }
        public string StatusTranslated { get; }
        public string StatusReasonTranslated { get; }
        public ILimitResponse LimitResponse { get; }
        public IStopResponse StopResponse { get; }
        public string Instrument { get; init; }
        public Domain.Enums.Direction Direction { get; init; }
        public decimal ClosePrice { get; init; }
        public decimal Tick { get; init; }
        public int? CurrencyId { get; init; }
        public string CurrencyIsoCode { get; init; }

        public virtual bool IsOpen => Status == 2;
        /// <summary>
        /// Tests Status alone, with no rejection check, and cannot be overridden.
        /// </summary>
        public bool IsAccepted => Status == 4;
        /// <summary>
        /// Needs Status 0 and StatusReason 1 together, and OrderConstants.IsRejected must return
        /// false for this order; a rejected order with those codes is not reported as closed.
        /// </summary>
        public virtual bool IsSuccessfullyClosed => Status == 0 && StatusReason == 1 && !OrderConstants.IsRejected(this);
        public virtual bool IsSuccessfullyCancelled => Status == 1 && !OrderConstants.IsRejected(this);
    }
}
