/*
 * Declares the trade-request factory for opening, editing and simulating trades. Its trade type,
 * action source and invocation origin are write-only context properties, so callers can set them
 * but nothing on this interface reads them back. The void Create*TradeRequest methods return
 * nothing and leave their result in TradeRequest, while the other methods return a new request, an
 * update request or a trade simulation directly.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade;
using FenvaRex.Mobile.Core.Property.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface ITradeTransactionFactory
    {
        /// <summary>
        /// Write-only, like ActionSource and InvocationOrigin below: they can be set from outside,
        /// but this interface offers no getter.
        /// </summary>
        TradeType TradeType { set; }

        ActionSource ActionSource { set; }

        InvocationOrigin InvocationOrigin { set; }

        /// <summary>
        /// The request the last Create*TradeRequest call built.
        /// </summary>
        ITradeRequest TradeRequest { get; }

        /// <summary>
        /// Returns nothing; the request it builds has to be read from TradeRequest after this call
        /// returns.
        /// </summary>
        void CreateOpenTradeRequest(PrepareTradeTicketParams parameters);

        /// <summary>
        /// The edit overloads take confirmation prepare params typed by what is being edited: an
        /// IPosition here, an IOrder in the next overload.
        /// </summary>
        void CreateEditTradeRequest(TransactionConfirmationPrepareParams<IPosition> parameters);

        void CreateEditTradeRequest(TransactionConfirmationPrepareParams<IOrder> parameters);

        /// <summary>
        /// Only the transaction properties and the auto-rollover flag are required; the five
        /// options default to null when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeRequest CreateTradeRequest(ITransactionProperties tradeRequestProperties, 
            bool autoRolloverEnabled,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null,
            IQuoteProperties quoteProperties = null,
            ITransactionSourceProperties transactionSourceProperties = null,
            IKnockoutTransactionOption knockoutTransactionOption = null);
        
        /// <summary>
        /// Builds an update request for the existing order identified by orderId from transaction
        /// properties; take-profit and stop-loss default to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUpdateTradeRequest CreateUpdateTradeOrderRequest(ITransactionProperties tradeRequestProperties, 
            bool autoRolloverEnabled,
            int orderId,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption = null,
            IStopLossSelectableTransactionOption stopLossTransactionOption = null);
        
        /// <summary>
        /// Takes each field separately instead of an ITransactionProperties; hedge and
        /// auto-rollover default to false and quote change and knockout option to null, while
        /// take-profit and stop-loss have no default here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUpdateTradeRequest CreateUpdateTradeOrderRequest(int orderId,
            ITakeProfitSelectableTransactionOption takeProfitTransactionOption,
            IStopLossSelectableTransactionOption stopLossTransactionOption,
            IMarket market,
            Domain.Enums.Direction direction,
            decimal quantity,
            bool isHedgeSelected = false,
            bool isAutoRolloverSelected = false,
            QuoteChange quoteChange = null, 
            IKnockoutTransactionOption knockoutTransactionOption = null);

        /// <summary>
        /// The simulation of the trade the parameters ask for, on the server's reply.
        /// </summary>
        FenvaRex.Domain.Models.TradeSimulationTransaction CreateTradeSimulationTransaction(ISimulateTradeOrderResponse response, ITradeSimulationParams parameters);
    }
}
