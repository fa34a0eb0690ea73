/*
 * Contract for a summary of a group of positions, where price, margin and profit-and-loss each
 * have their own update method beside a matching getter.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Values;
using FenvaRex.Mobile.Core.PresentationObjects.Positions.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    /// <summary>
    /// Transaction summary backed by an aggregate of positions.
    /// </summary>
    public interface IPositionDetailsSummaryPO : ITransactionSummaryPOBase
    {
        IPositionsAggregatePO PositionsAggregatePO { get; }

        IFormattedDecimal CurrentPrice { get; }

        /// <summary>
        /// Nullable, so margin and profit-and-loss may be absent, though UpdateMargin and UpdatePnL
        /// take non-nullable Money.
        /// </summary>
        Money? Margin { get; }

        Money? ProfitAndLoss { get; }

        void UpdateMarketPrice(MarketPrice marketPrice);

        void UpdateMargin(Money margin);

        void UpdatePnL(Money pnl);
    }
}
