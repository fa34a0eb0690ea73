using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.ChangesNotifications.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Values;

namespace FenvaRex.Domain.Models
{
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Models.Subscriptions.Base;
    using FenvaRex.Domain.Extensions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Sealed and internal, so it cannot be subclassed and is visible only inside this assembly;
    /// changes are published as IPositionChange.
    /// </summary>
    internal sealed class Position : OrderBase<IPositionChange>, IPosition
    {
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
        public IFormattedDecimal UnderlyingPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        public IFormattedDecimal OpenPrice { get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set; }
        /// <summary>
        /// Write-only, like IsPartiallyCloseable and MarketName below, so these flags are set from
        /// outside but not read through this class.
        /// </summary>
        public bool IsCloseable { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        public bool IsPartiallyCloseable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }
        public string MarketName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Defaults to raising the change event; pass false to skip raising it for this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProfitAndLoss(bool raiseChangeEvent = true)
        {

        }
        /// <summary>
        /// Overload that takes its input from a TradeMarginChange instead of the current prices.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateProfitAndLoss(TradeMarginChange tradeMarginChange)
        {
            
        }
        /// <summary>
        /// Separate bid and offer adjustments are taken, so each side of the quote can be adjusted
        /// differently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAdjustmentsFromQuote(decimal bidAdjustment, decimal offerAdjustment)
        {

        }

        /// <summary>
        /// Takes quantity, open price and underlying price together as one update.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePosition(IFormattedDecimal quantity, IFormattedDecimal openPrice, IFormattedDecimal underlyingPrice)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange priceChange)
        {
            
        }
    }
}
