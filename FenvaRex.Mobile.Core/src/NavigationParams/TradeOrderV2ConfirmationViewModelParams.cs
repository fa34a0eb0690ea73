/*
 * Holds three immutable parameter objects for a V2 order confirmation. The base object carries the
 * order and its summary. A subclass adds the price shown and an async callback that places the
 * order. A separate result object pairs the outcome kind with the placement's response.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.TradeV2;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.NavigationParams
{
    /// <summary>
    /// What a V2 confirmation screen is opened with: the order (market, side, size, type) and its summary.
    /// </summary>
    public class RfqOrderV2ConfirmationViewModelParams : IRfqOrderV2ConfirmationViewModelParams
    {
        /// <summary>
        /// QuantityType is a number of shares when the caller names no other.
        /// </summary>
        public RfqOrderV2ConfirmationViewModelParams(IMarket market, Direction direction, IFormattedDecimal quantity, TransactionTypeV2 transactionType,
            IOrderSummaryV2PO orderSummaryPO, MarketOrderQuantityType quantityType = MarketOrderQuantityType.NumberOfShares)
        {
            Market = market;
            Direction = direction;
            Quantity = quantity;
            TransactionType = transactionType;
            OrderSummaryPO = orderSummaryPO;
            QuantityType = quantityType;
        }

        /// <summary>
        /// Kept as the reference passed in, not copied.
        /// </summary>
        public IOrderSummaryV2PO OrderSummaryPO { get; }

        public TransactionTypeV2 TransactionType { get; }

        public Direction Direction { get; }

        public IFormattedDecimal Quantity { get; }

        public IMarket Market { get; }

        /// <summary>
        /// Init-only and not a constructor argument, so it stays null unless an object initializer
        /// sets it.
        /// </summary>
        public int? NotionalValueCurrencyId { get; init; }

        public MarketOrderQuantityType QuantityType { get; }
    }

    /// <summary>
    /// A confirmation of an order that its submit places at the price shown.
    /// </summary>
    public class TradeOrderV2ConfirmationViewModelParams : RfqOrderV2ConfirmationViewModelParams, ITradeOrderV2ConfirmationViewModelParams
    {
        /// <summary>
        /// No quantity type is passed on, so these confirmations always take the base default of
        /// number of shares.
        /// </summary>
        public TradeOrderV2ConfirmationViewModelParams(IMarket market, Direction direction, IFormattedDecimal quantity, TransactionTypeV2 transactionType,
            IOrderSummaryV2PO orderSummaryPO, IFormattedDecimal price, Func<Task<IPlaceOrderV2Response>> onSubmitAction)
            : base(market, direction, quantity, transactionType, orderSummaryPO)
        {
            Price = price;
            // The callback is only stored here; the placement happens when something invokes it.
            OnSubmitAction = onSubmitAction;
        }

        public IFormattedDecimal Price { get; }

        /// <summary>
        /// Returns a task, so the caller awaits the placement's response.
        /// </summary>
        public Func<Task<IPlaceOrderV2Response>> OnSubmitAction { get; }
    }

    /// <summary>
    /// What the confirmation screen closes with: whether the order was placed, and the placement's answer.
    /// </summary>
    public class TradeOrderV2ConfirmationResultParams : ITradeOrderV2ConfirmationResultParams
    {
        public TradeOrderV2ConfirmationResultParams(OrderV2ExecutionResult orderV2ExecutionResult, IPlaceOrderV2Response placeOrderV2Response)
        {
            OrderV2ExecutionResult = orderV2ExecutionResult;
            PlaceOrderV2Response = placeOrderV2Response;
        }

        /// <summary>
        /// Paired with the raw response so the caller can read both from the one result.
        /// </summary>
        public OrderV2ExecutionResult OrderV2ExecutionResult { get; }

        public IPlaceOrderV2Response PlaceOrderV2Response { get; }
    }
}
