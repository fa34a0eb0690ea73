/*
 * Copies a position's id, market, direction, quantity and open price for the chart, and also keeps
 * the position itself. The close flags, lurking state, user markets and net flag start unset and
 * are filled in later through the Set methods.
 */
using System.Collections.Generic;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.Chart.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Chart
{
    /// <summary>
    /// A position drawn on the chart; it keeps the position it shows, which a close from the chart
    /// closes.
    /// </summary>
    public class ChartPosition : IChartPosition
    {
        public ChartPosition(IPosition position, Money? profitAndLoss)
        {
            Position = position;
            // The id is the opening order's id held in a record, so WithPositions matches a chart
            // position to a domain position by value.
            Id = new PositionId(position.OrderId);
            MarketId = position.Market.Id;
            Direction = position.Direction;
            Quantity = position.Quantity.Value;
            OpenPrice = position.OpenPrice.Value;
            // This is null when the position was built without a P&L provider.
            ProfitAndLoss = profitAndLoss;
        }

        public IPosition Position { get; }
        public PositionId Id { get; }
        public int MarketId { get; }
        public Direction Direction { get; }
        public decimal Quantity { get; }
        public decimal OpenPrice { get; }
        public Money? ProfitAndLoss { get; }
        /// <summary>
        /// This is the only property with a public setter; the rest of the mutable state changes
        /// only through the Set methods below.
        /// </summary>
        public bool CloseEnabled { get; set; }
        public ChartOrderFlags CloseLowerOrderFlags { get; private set; }
        public ChartOrderFlags CloseUpperOrderFlags { get; private set; }
        public bool IsApplicationLurking { get; private set; }
        public IList<IMarket> CurrentUserMarkets { get; private set; }
        public bool IsNetPosition { get; private set; }

        public void SetCloseLowerOrderFlags(ChartOrderFlags flags) => CloseLowerOrderFlags = flags;
        public void SetCloseUpperOrderFlags(ChartOrderFlags flags) => CloseUpperOrderFlags = flags;
        public void SetIsApplicationLurking(bool isApplicationLurking) => IsApplicationLurking = isApplicationLurking;
        public void SetCurrentUserMarkets(IList<IMarket> currentUserMarkets) => CurrentUserMarkets = currentUserMarkets;
        public void SetIsNetPosition(bool isNetPosition) => IsNetPosition = isNetPosition;
    }
}
