/*
 * Summarises one trade order for display. It holds the position, transaction, market and
 * trade-order response alongside the netted entry price, and supplies TransactionSummaryPOBase's
 * abstract members. Nearly all members are get-only auto-properties, which the language lets only
 * a constructor assign, so they stay fixed once the object is built. The created-date text is the
 * exception, because it is backed by a writable field.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Constants.Trade;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Keys;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Constants.Transaction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Base;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Positions;
using FenvaRex.Mobile.Core.Constants.Warnings;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    public partial class TradeOrderSummaryPO : TransactionSummaryPOBase, ITradeOrderSummaryPO
    {
        private readonly Direction? _fullyClosedDirection;

        [PublicAPI]
        [NotNull]
        public IPositionPO PositionPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        [NotNull]
        public ITransactionPO TransactionPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        [NotNull]
        public IMarketPO MarketPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        [NotNull]
        public ITradeOrder TradeOrderResponse { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        [NotNull]
        public IFormattedDecimal NettedEntryPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// These overrides satisfy the base class's abstract members with values captured at
        /// construction, so none of them raises a change notification.
        /// </summary>
        [PublicAPI]
        public override string MarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        [NotNull]
        public override FormattedText FormattedTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override IMarketProperties MarketProperties { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override IPositionPOBase BasePositionPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override Direction OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override string DisplayOrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override bool IsCurrentPriceVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override bool IsKnockout { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        /// <summary>
        /// Quantity is stored separately from the private original-quantity field, so the shown
        /// quantity and the original one can hold different values.
        /// </summary>
        [PublicAPI]
        public override IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Reads a non-readonly field, so unlike the other overrides this text can be changed by
        /// code in this class after construction. No notification is raised here.
        /// </summary>
        [PublicAPI]
        public override string TradeCreatedLocalDate { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradeCreatedLocalDate; }

        private readonly IFormattedDecimal _originalQuantity;
        private readonly bool _embeddedPageInd;

        private string _tradeCreatedLocalDate;

        /// <summary>
        /// Private and get-only, so this time-format choice is fixed at construction and visible
        /// only inside this class.
        /// </summary>
        private bool Use12HourFormat { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
