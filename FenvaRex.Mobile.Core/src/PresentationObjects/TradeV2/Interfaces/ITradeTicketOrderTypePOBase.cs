/*
 * One order type on a trade ticket, seen as a collection item, a bindable object and a text source
 * holder. It carries an order's transaction id, transaction type, quantity and validation
 * failures, and it can check, place and explain an order on a market. PlaceOrder returns an
 * execution result of the same type that HandleErrorResponse takes, so a placement result can be
 * passed straight on to be turned into a trade error object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FluentValidation.Results;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces
{
    public interface ITradeTicketOrderTypePOBase : ICollectionItem, IBindableBase, ITextSourceHolder
    {
        /// <summary>
        /// Read-only to callers, so the id comes from the implementation.
        /// </summary>
        Guid OrderTransactionId { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Callers can set this, unlike the transaction id and type.
        /// </summary>
        bool EditEnabled { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        TransactionTypeV2 TransactionType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Settable, so callers may replace the whole list of FluentValidation failures, not only
        /// its contents.
        /// </summary>
        IList<ValidationFailure> ValidationErrors { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Pairs this order type's transaction type with the direction passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        TransactionTypeWithDirectionV2 GetTransactionTypeWithDirection(Direction direction);

        /// <summary>
        /// Asynchronous; the direction is passed on each call rather than kept on the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IPlaceOrderV2ExecutionResult> PlaceOrder(IMarket market, Direction direction);

        /// <summary>
        /// Synchronous check against a market; unlike PlaceOrder it takes no direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CanPlaceOrder(IMarket market);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeErrorPO HandleErrorResponse(IPlaceOrderV2ExecutionResult result);

        /// <summary>
        /// Nullable, so null is a valid value to read or to set.
        /// </summary>
        decimal? Quantity { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ResetDataAfterCancellingFromChart();

        /// <summary>
        /// Decides from a market status summary whether the trade cost is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool ShouldShowTradeCost(MarketStatusSummary marketStatusSummary);

        /// <summary>
        /// The market's status, shown where the order type does not trade in it.
        /// </summary>
        FenvaRex.Mobile.Core.PresentationObjects.Market.Interfaces.IMarketStatusPO TradeTicketMarketStatusPO { get; set; }
    }
}
