/*
 * Models a tradable market that also serves as a subscription to streamed price changes. A
 * PriceChange first updates the market's MarketPrice, and then InvokeValueChanged notifies
 * subscribers. While ListenForChanges is active, a handler hooked to ValueChanged passes the whole
 * current MarketPrice to the stored callback and raises MarketPriceChanged. Margin and premium
 * settings can be read by anyone but set only within the assembly.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Extensions;
using FenvaRex.Domain.Models.Subscriptions.Base;
using FenvaRex.Domain.Values;
using System;

namespace FenvaRex.Domain.Models
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using FenvaRex.Domain.EventArguments;
    using FenvaRex.Domain.Interfaces;
    using FenvaRex.Domain.Models.Interfaces;
    using FenvaRex.Domain.Enums;

    [DebuggerDisplay("{Name} - {Id}")]
    public partial class Market : Subscription<IMarket, PriceChange>, IMarket, IDataListener<MarketPrice>
    {
        event EventHandler<MarketPriceEventArgs> _marketPriceChanged;
        /// <summary>
        /// Subscribers receive the whole MarketPrice rather than the change. The event fires only
        /// while ListenForChanges is active, because it is raised solely from the ValueChanged
        /// handler.
        /// </summary>
        public event EventHandler<MarketPriceEventArgs> MarketPriceChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                _marketPriceChanged += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                _marketPriceChanged -= value;
            }
        }

        public decimal? MarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public decimal? MinMarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public decimal? MaxMarginFactor { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public FenvaRex.Domain.Enums.DistanceUnits MarginFactorUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public decimal? GuaranteedOrderPremium { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public FenvaRex.Domain.Enums.OrderPremiumUnits GuaranteedOrderPremiumUnits { get; [MethodImpl(MethodImplOptions.NoInlining)]
            internal set; }
        public decimal? LimitOrderRange { get; internal set; }

        [Obsolete("Consider usage of MarketPrice.AdjustPriceValue property.")]
        public decimal AdjustPriceValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A price object must already be set; with none, this assignment throws a
                // NullReferenceException.
                _marketPrice.AdjustPriceValue = value;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ListenForChanges(Action<MarketPrice> onDataChanged)
        {
            // Only one callback is held, so a later call replaces the earlier one.
            _onDataChanged = onDataChanged;
            ValueChanged += FakeOnPriceChanged;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopListening()
        {
            ValueChanged -= FakeOnPriceChanged;
            _onDataChanged = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FakeOnPriceChanged(object sender, PriceChange change)
        {
            // The change argument is ignored. Both the callback and the event get the current
            // price object, which InvokeValueChange has already updated when the change came
            // through it.
            _onDataChanged?.Invoke(_marketPrice);
            _marketPriceChanged?.Invoke(this, new MarketPriceEventArgs(_marketPrice));
        }

        private Action<MarketPrice> _onDataChanged;

        int IMarket.Id => Id;

        public MarketPrice MarketPrice => _marketPrice;

        /// <summary>
        /// Stays false until a price object is assigned, for example through SetMarketPrice.
        /// </summary>
        public bool HasPrice => _marketPrice != null;

        /// <summary>
        /// The price object the factory made from the market's own prices; unlike UpdateMarketPrice,
        /// it does not count as a price update.
        /// </summary>
        internal void SetMarketPrice(MarketPrice marketPrice) => _marketPrice = marketPrice;

        /// <summary>
        /// A streamed change moves the market's price before its listeners hear of it.
        /// </summary>
        void IValueChangedRiser<PriceChange>.InvokeValueChange(PriceChange change)
        {
            // The update must come first because handlers read _marketPrice, and raising the
            // change before it would hand them the old price. If there is no price yet, the change
            // is still raised.
            _marketPrice?.Update(change);
            InvokeValueChanged(change);
        }

        protected override IMarket Entity => this;

        public bool IsSubscriptionEquivalent(IMarket entity)
        {
            // Equivalence is by Id alone, and a null entity never matches.
            return entity != null && entity.Id == Id;
        }
    }
}
