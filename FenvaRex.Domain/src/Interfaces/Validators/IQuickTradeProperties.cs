/*
 * Gives quick-trade validation only the market to check.
 */
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Interfaces.Validators
{
    public interface IQuickTradeProperties
    {
        IMarket Market { get; }
    }
}
