/*
 * Immutable parameter object that carries a finished transaction result and its context to a trade
 * confirmation screen. Every value is set once in the constructor and exposed through getter-only
 * properties.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.ViewModels.Trade
{
    public class TransactionConfirmationPrepareParams<T> : ITradeConfirmationPrepareParams<T> where T : ITransactionResultBase
    {
        #region  Constructor

        /// <summary>
        /// Only the flag, market, result and original direction are required. The order response,
        /// original quantity and netted price default to null when left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TransactionConfirmationPrepareParams(
            bool fromAdvancedTicked,
            IMarket market,
            T transactionResult,
            Direction originalDirection,
            ITradeOrder tradeOrderResponse = null,
            decimal? originalQuantity = null,
            IFormattedDecimal nettedOpenPrice = null)
        {
            TransactionResult = transactionResult;
            Market = market;
            FromAdvancedTicked = fromAdvancedTicked;
            TradeOrderResponse = tradeOrderResponse;
            OriginalQuantity = originalQuantity;
            OriginalDirection = originalDirection;
            // The constructor's nettedOpenPrice argument is exposed as NettedEntryPrice.
            NettedEntryPrice = nettedOpenPrice;
        }

        #endregion

        #region ITradeConfirmationPrepareParams Properties

        public T TransactionResult { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public bool FromAdvancedTicked { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public ITradeOrder TradeOrderResponse { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public decimal? OriginalQuantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public Direction OriginalDirection { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public IFormattedDecimal NettedEntryPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion
    }
}
