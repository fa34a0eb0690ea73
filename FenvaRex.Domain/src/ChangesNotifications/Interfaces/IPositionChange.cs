using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models;

namespace FenvaRex.Domain.ChangesNotifications.Interfaces
{
    /// <summary>
    ///     Position change "package"
    /// </summary>
    public interface IPositionChange : IPriceChangeBase, IOriginAware
    {
        /// <summary>
        /// Position figures ride on the inherited price fields, so one notice updates profit and
        /// loss, margin and prices together.
        /// </summary>
        Money ProfitAndLoss { get; set; }
        Money Margin { get; set; }
        Money QuoteProfitAndLoss { get; set; }
        MarketStatusSummary MarketStatusSummary { get; set; } // clients can only subscribe to ID of a market not to an actual market 
    }
}
