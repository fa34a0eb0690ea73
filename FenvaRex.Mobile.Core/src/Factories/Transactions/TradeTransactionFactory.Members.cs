/*
 * Builds trade requests from a ticket, a position, an order or raw values. Every public builder
 * overwrites TradeRequest, so it holds only the latest request, and a caller must read it after
 * the build it wants. A take profit or stop loss becomes a limit or stop request only when its
 * option is selected. A knockout option becomes a stop request whenever it is given. The hedge
 * flag chooses the position method. Update requests wrap a newly built trade request together with
 * an order id.
 */
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;

namespace FenvaRex.Mobile.Core.Factories.Transactions
{
    /// <summary>
    /// The members of ITradeTransactionFactory: the request it builds from the ticket's values
    /// (market, direction, quantity, hedge, rollover, stop and limit), kept as TradeRequest.
    /// </summary>
    public partial class TradeTransactionFactory
    {
        /// <summary>
        /// Like ActionSource and InvocationOrigin below, callers can set this but only the class
        /// itself can read it.
        /// </summary>
        public TradeType TradeType { private get; set; }

        public ActionSource ActionSource { private get; set; }

        public InvocationOrigin InvocationOrigin { private get; set; }

        /// <summary>
        /// Null until a builder runs; the private setter means only this class's builders change
        /// it.
        /// </summary>
        public ITradeRequest TradeRequest { get; private set; }

        /// <summary>
        /// With a ticket, the ticket supplies the transaction, quote and source properties, and
        /// auto rollover is off. Without one, only the market, direction, quantity and an optional
        /// knockout are used: no hedge, no take profit or stop loss, and rollover off.
        /// </summary>
        public void CreateOpenTradeRequest(PrepareTradeTicketParams parameters) =>
            TradeRequest = parameters.Ticket != null
                ? CreateTradeRequest(parameters.Ticket, false, parameters.Ticket.TakeProfitOption, parameters.Ticket.StopLossOption,
                    parameters.Ticket, parameters.Ticket, parameters.KnockoutTransactionOption)
                : _tradeRequestFactory.Create(parameters.Market, parameters.Direction, parameters.Quantity,
                    PositionMethod.LongOrShortOnly, null, null, CreateKnockoutRequest(parameters.KnockoutTransactionOption), false);

        /// <summary>
        /// Editing a position keeps its own position method and auto rollover. OriginalQuantity
        /// wins when set: original 5 over a position quantity of 3 gives 5.
        /// </summary>
        public void CreateEditTradeRequest(TransactionConfirmationPrepareParams<IPosition> parameters) =>
            TradeRequest = _tradeRequestFactory.Create(parameters.Market, parameters.TransactionResult.Direction,
                parameters.OriginalQuantity ?? parameters.TransactionResult.Quantity.Value, parameters.TransactionResult.PositionMethod,
                null, null, null, parameters.TransactionResult.AutoRollover, source: parameters.TransactionResult.Reference,
                orderReference: parameters.TransactionResult.OrderReference);

        /// <summary>
        /// An order is always rebuilt without hedge, rollover, stop, limit or knockout. Only its
        /// direction, quantity and references carry over.
        /// </summary>
        public void CreateEditTradeRequest(TransactionConfirmationPrepareParams<IOrder> parameters) =>
            TradeRequest = _tradeRequestFactory.Create(parameters.Market, parameters.TransactionResult.Direction,
                parameters.OriginalQuantity ?? parameters.TransactionResult.Quantity.Value, PositionMethod.LongOrShortOnly,
                null, null, null, false, source: parameters.TransactionResult.Reference,
                orderReference: parameters.TransactionResult.OrderReference);

        /// <summary>
        /// A missing quantity becomes 0 through GetValueOrDefault. Without source properties, both
        /// source and order reference are null. The request is stored in TradeRequest as well as
        /// returned.
        /// </summary>
        public ITradeRequest CreateTradeRequest(ITransactionProperties tradeRequestProperties,
            bool autoRolloverEnabled,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null,
            IQuoteProperties quoteProperties = null,
            ITransactionSourceProperties transactionSourceProperties = null,
            IKnockoutTransactionOption knockoutTransactionOption = null) =>
            TradeRequest = _tradeRequestFactory.Create(tradeRequestProperties.Market, tradeRequestProperties.Direction,
                tradeRequestProperties.Quantity.GetValueOrDefault(), GetPositionMethod(tradeRequestProperties.IsHedgeSelected),
                CreateLimitRequest(takeProfitTransactionOption), CreateStopRequest(stopLossTransactionOption),
                CreateKnockoutRequest(knockoutTransactionOption), autoRolloverEnabled,
                source: transactionSourceProperties?.Source, orderReference: transactionSourceProperties?.OrderReference);

        /// <summary>
        /// Goes through CreateTradeRequest, so TradeRequest changes too. No knockout or source is
        /// passed.
        /// </summary>
        public IUpdateTradeRequest CreateUpdateTradeOrderRequest(ITransactionProperties tradeRequestProperties,
            bool autoRolloverEnabled,
            int orderId,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null) =>
            _updateTradeRequestFactory.Create(
                CreateTradeRequest(tradeRequestProperties, autoRolloverEnabled, takeProfitTransactionOption, stopLossTransactionOption), orderId);

        /// <summary>
        /// Takes the values themselves instead of property objects, and can also pass a quote
        /// change.
        /// </summary>
        public IUpdateTradeRequest CreateUpdateTradeOrderRequest(int orderId,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption,
            IStopLossSelectableTransactionOption stopLossTransactionOption,
            IMarket market,
            Direction direction,
            decimal quantity,
            bool isHedgeSelected = false,
            bool isAutoRolloverSelected = false,
            QuoteChange quoteChange = null,
            IKnockoutTransactionOption knockoutTransactionOption = null)
        {
            // Stored before wrapping, so TradeRequest is the request inside the returned update.
            TradeRequest = _tradeRequestFactory.Create(market, direction, quantity, GetPositionMethod(isHedgeSelected),
                CreateLimitRequest(takeProfitTransactionOption), CreateStopRequest(stopLossTransactionOption),
                CreateKnockoutRequest(knockoutTransactionOption), isAutoRolloverSelected, quoteChange);
            // The update request pairs that request with the order id.
            return _updateTradeRequestFactory.Create(TradeRequest, orderId);
        }

        /// <summary>
        /// A selected hedge gives LongAndShort; otherwise LongOrShortOnly.
        /// </summary>
        private static PositionMethod GetPositionMethod(bool isHedgeSelected) =>
            isHedgeSelected ? PositionMethod.LongAndShort : PositionMethod.LongOrShortOnly;

        /// <summary>
        /// A null or unselected take-profit option gives no limit request.
        /// </summary>
        private ILimitRequest CreateLimitRequest(ITakeProfitSelectableTransactionOption option) =>
            option?.IsSelected == true ? _stopLimitTransactionFactory.CreateLimitRequest(option) : null;

        /// <summary>
        /// A null or unselected stop-loss option gives no stop request.
        /// </summary>
        private IStopRequest CreateStopRequest(IStopLossSelectableTransactionOption option) =>
            option?.IsSelected == true ? _stopLimitTransactionFactory.CreateStopRequest(option) : null;

        /// <summary>
        /// Unlike take profit and stop loss, a knockout has no selection check: any non-null option
        /// becomes a stop request.
        /// </summary>
        private IStopRequest CreateKnockoutRequest(IKnockoutTransactionOption option) =>
            option == null ? null : _stopLimitTransactionFactory.CreateStopRequest(option);
    }
}
