/*
 * Builds a read-only summary of one position for the details page from a positions aggregate. The
 * constructor takes the order origin and the position from the aggregate's PositionPO, and
 * everything else from its PositionsAggregate: market name, direction, quantity and knockout flag.
 * All values are fixed at construction and exposed through get-only overrides of the base class's
 * abstract members.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Formatters;
using FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces;
using JetBrains.Annotations;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio
{
    /// <summary>
    /// Use <see cref="PositionDetailsV2SummaryPO"/> for new screen design.
    /// </summary>
    public partial class PositionDetailsSummaryPO : TransactionSummaryPOBase, IPositionDetailsSummaryPO
    {
        /// <summary>
        /// The first trade's creation time, as TradeCreatedLocalDate shows it.
        /// </summary>
        private string _tradeCreatedLocalDate;

        [PublicAPI]
        [NotNull]
        public IPositionsAggregatePO PositionsAggregatePO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override string MarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override FormattedText FormattedTitle { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override Direction OrderDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override bool IsCurrentPriceVisible { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override bool IsKnockout { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        [PublicAPI]
        public override string DisplayOrderId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override IMarketProperties MarketProperties { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override IPositionPOBase BasePositionPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [PublicAPI]
        public override string TradeCreatedLocalDate { [MethodImpl(MethodImplOptions.NoInlining)] get => _tradeCreatedLocalDate; }

        /// <summary>
        /// Whether this summary sits on an embedded page. It is set once, in the constructor.
        /// </summary>
        private readonly bool _embeddedPageInd;
        
        private bool Use12HourFormat { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Reads positionsAggregatePO.PositionPO before the body runs, so a null aggregate or
        /// position fails in the base constructor call, not in the body.
        /// </summary>
        public PositionDetailsSummaryPO
        (
            [NotNull] IPositionsAggregatePO positionsAggregatePO,
            bool embeddedPageInd
        )
        : base(positionsAggregatePO.PositionPO.OrderInfoOrigin)
        {
            // Only the order id and the creation time come from this position; the other values
            // are read from the aggregate.
            var position = positionsAggregatePO.PositionPO.Position;
            PositionsAggregatePO = positionsAggregatePO;
            PositionsAggregate = positionsAggregatePO.PositionsAggregate;
            // The aggregate is stored twice, once under its own type and once as the base position
            // object.
            BasePositionPO = positionsAggregatePO;
            _embeddedPageInd = embeddedPageInd;
            // A missing market leaves MarketName null rather than failing.
            MarketName = PositionsAggregate.Market?.Name;
            // The title falls back to an empty string, so it is built even when MarketName is
            // null.
            FormattedTitle = new FormattedText(MarketName ?? string.Empty, Enums.UILibrary.Styles.LabelStyle.Default);
            OrderDirection = PositionsAggregate.OrderDirection;
            DisplayOrderId = position.OrderId.ToString();
            Quantity = PositionsAggregate.Quantity;
            // Without a market the summary is treated as not a knockout.
            IsKnockout = PositionsAggregate.Market?.IsKnockout ?? false;
            // Unlike IsKnockout, this does not depend on the market and is true for every summary
            // built here.
            IsCurrentPriceVisible = true;
            // "g" gives the current culture's short date and time; the fixed pattern gives day,
            // month and four-digit year, then 24-hour hours and minutes, with "/" replaced by the
            // current culture's date separator.
            _tradeCreatedLocalDate = position.CreatedAt.ToLocalTime().ToString(Use12HourFormat ? "g" : "dd/MM/yyyy HH:mm");
        }
    }
}
