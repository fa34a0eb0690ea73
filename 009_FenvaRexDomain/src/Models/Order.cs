using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Base;
using System;

namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    using FenvaRex.Domain.Extensions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// An order whose base class publishes distance changes together with market status.
    /// </summary>
    class Order : OrderBase<DistanceChangeWithMarketStatus>, IOrder
    {
        /// <summary>
        /// Write-only: callers can assign the underlying direction but can never read it from this
        /// type.
        /// </summary>
        public Direction UnderlyingDirection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }
        public Direction Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        public IFormattedDecimal Quantity { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public OrderStatus? OrderStatus { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal TriggerPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal OriginalQuantity { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Write-only and nullable, so an order may have no transaction id, and it cannot be read
        /// back from here.
        /// </summary>
        public Nullable<Guid> TransactionId { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Every argument defaults to null, so callers pass only the values they want to change.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateOrder(IFormattedDecimal triggerPrice = null, IFormattedDecimal quantity = null, IFormattedDecimal originalQuantity = null, OrderStatus? orderStatus = null)
        {

        }

        /// <summary>
        /// Overrides the base handler that receives each PriceChange for this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange priceChange)
        {
            
        }
    }
}
