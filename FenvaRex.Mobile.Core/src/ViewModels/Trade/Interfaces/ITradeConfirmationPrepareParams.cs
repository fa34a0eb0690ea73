/*
 * Carries what a trade confirmation is prepared from: the market, a covariant transaction result,
 * the order response and the original trade values.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces
{
  public interface ITradeConfirmationPrepareParams<out T>: IMarketHolder where T: ITransactionResultBase
  {
    T TransactionResult { get; }
    bool FromAdvancedTicked { get; }
    ITradeOrder TradeOrderResponse { get; }
    /// <summary>
    /// A null value means there is no original quantity, which is different from zero.
    /// </summary>
    decimal? OriginalQuantity { get; }
    Direction OriginalDirection { get; }
    IFormattedDecimal NettedEntryPrice { get; }
  }
}
