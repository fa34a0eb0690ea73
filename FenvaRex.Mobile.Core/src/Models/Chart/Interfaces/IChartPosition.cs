using FenvaRex.Domain.Enums;
using System.Collections.Generic;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Models.Chart.Interfaces
{
    /// <summary>
    /// A position as the chart draws it, with its P&amp;L and whether it may be closed from the chart.
    /// </summary>
    public interface IChartPosition
    {
        PositionId Id { get; }
        int MarketId { get; }
        Direction Direction { get; }
        decimal Quantity { get; }
        decimal OpenPrice { get; }
        Money? ProfitAndLoss { get; }
        bool CloseEnabled { get; set; }

        /// <summary>
        /// The close-order flags below and above the position, as last set (none until set).
        /// </summary>
        ChartOrderFlags CloseLowerOrderFlags { get; }
        ChartOrderFlags CloseUpperOrderFlags { get; }

        void SetCloseLowerOrderFlags(ChartOrderFlags flags);
        void SetCloseUpperOrderFlags(ChartOrderFlags flags);
        void SetIsApplicationLurking(bool isApplicationLurking);
        void SetCurrentUserMarkets(IList<IMarket> currentUserMarkets);
        void SetIsNetPosition(bool isNetPosition);
    }
}
