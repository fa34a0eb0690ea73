/*
 * Common parameters for a V2 order confirmation screen. They give an order summary, the
 * transaction type, the side, a formatted quantity and the market. They also give an optional
 * notional value currency and the way the quantity is expressed.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using System.Runtime.CompilerServices;


namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface ITradeOrderV2ConfirmationViewModelParamsBase
    {
        IOrderSummaryV2PO OrderSummaryPO { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IMarket Market { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Nullable: a caller with no notional value currency to pass leaves it null.
        /// </summary>
        int? NotionalValueCurrencyId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Says how Quantity is to be read, since the same decimal can stand for different quantity
        /// types.
        /// </summary>
        MarketOrderQuantityType QuantityType { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
