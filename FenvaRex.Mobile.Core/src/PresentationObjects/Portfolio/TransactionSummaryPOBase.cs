/*
 * Base for transaction-summary presentation objects. Subclasses supply market, order, quantity and
 * date details through abstract members, while this class stores the order origin, the created-at
 * flag and a compact-mode flag that notifies on change. Price prefers a close entry price passed
 * to the constructor and otherwise asks the subclass through TryGetPrice. The shorter constructor
 * chains to the longer one with no entry price, so its instances always take the TryGetPrice path.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.Enums.Portfolio;
using FenvaRex.Mobile.Core.Services.Application.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public abstract class TransactionSummaryPOBase : POBase, ITransactionSummaryPOBase
    {
        [PublicAPI]
        public abstract IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract string MarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract FormattedText FormattedTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract Direction OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract string DisplayOrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public OrderInfoOrigin OrderInfoOrigin { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public bool ShowCreatedAtInfo { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract IMarketProperties MarketProperties { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract IPositionPOBase BasePositionPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Evaluated on each read. With an entry price set, TryGetPrice is never called. With none,
        /// a true result returns the subclass's price and a false result returns null, whatever the
        /// out value was.
        /// </summary>
        [PublicAPI]
        public IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get => _fullyOrPartialCloseEntryPrice ?? (TryGetPrice(out var price) ? price : null); }

        [PublicAPI]
        public string MarginTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public bool IsMarginVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public bool IsPnLVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public bool IsCurrentSeparatorVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public bool IsMarginSeparatorVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Readonly and assigned only in the constructor, so the choice between this price and
        /// TryGetPrice is made once per instance.
        /// </summary>
        private readonly IFormattedDecimal _fullyOrPartialCloseEntryPrice;

        [PublicAPI]
        public abstract string TradeCreatedLocalDate { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract bool IsKnockout { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public abstract bool IsCurrentPriceVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private bool _isInCompactMode;

        [PublicAPI]
        public bool IsInCompactMode
        {
            get => _isInCompactMode;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Skips the notification when the mode is unchanged, so assigning the same value
                // again does not make views refresh.
                if (_isInCompactMode == value) return;
                _isInCompactMode = value;
                RaisePropertyChanged(() => IsInCompactMode);
            }
        }

        /// <summary>
        /// showCreatedAtInfo is forwarded by name because the positional slot after orderInfoOrigin
        /// is taken by the entry price.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionSummaryPOBase(OrderInfoOrigin orderInfoOrigin, bool showCreatedAtInfo = false)
        : this(orderInfoOrigin, null, showCreatedAtInfo: showCreatedAtInfo)
        { }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TransactionSummaryPOBase
        (
            OrderInfoOrigin orderInfoOrigin,
            IFormattedDecimal fullyOrPartialCloseEntryPrice,
            bool showCreatedAtInfo = false
        )
        {
            OrderInfoOrigin = orderInfoOrigin;
            _fullyOrPartialCloseEntryPrice = fullyOrPartialCloseEntryPrice;
            ShowCreatedAtInfo = showCreatedAtInfo;
        }

        /// <summary>
        /// Implementations return true with the price when one is available. Price calls this on
        /// every read while no entry price was given, so its cost is paid each time the price is
        /// shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected abstract bool TryGetPrice(out IFormattedDecimal price);
    }
}
