/*
 * Read-only data for the trade order confirmation message. It holds the transaction type and side,
 * with the price, quantity and market name already formatted. It adds the stop loss, take profit,
 * trailing distance and knockout level values, and two flags for FX and knockout markets.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.NavigationParams.Interfaces
{
    public interface ITradeOrderConfirmationMessagePrepareParams
    {
        TransactionGeneralType TransactionGeneralType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Numbers come as IFormattedDecimal rather than raw decimals, and the market name as
        /// FormattedText.
        /// </summary>
        IFormattedDecimal Price { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        Direction Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IFormattedDecimal Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        FormattedText MarketName { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// StopLossValue, TakeProfitValue, TrailingDistance and SelectedKnockoutLevel share one
        /// type, so a message can treat them alike.
        /// </summary>
        IFormattedDecimal StopLossValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IFormattedDecimal TakeProfitValue { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        IFormattedDecimal TrailingDistance { [MethodImpl(MethodImplOptions.NoInlining)] get; }
       
        IFormattedDecimal SelectedKnockoutLevel { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        bool IsFxMarket { [MethodImpl(MethodImplOptions.NoInlining)] get; }      

        bool IsKnockout { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
