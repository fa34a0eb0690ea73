/*
 * Declares a factory for the parameters of the V2 order-confirmation view models: one kind for a
 * placed order and one for an RFQ order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Factories.Transactions.Interfaces
{
    public interface ITradeOrderConfirmationV2ParamsFactory
    {
        /// <summary>
        /// The submit step arrives as a Func&lt;Task&lt;IPlaceOrderV2Response&gt;&gt;, a deferred
        /// asynchronous call handed over with the confirmation params rather than a response
        /// already in hand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        ITradeOrderV2ConfirmationViewModelParams Create(
            IPlaceOrderV2ActionParamsBase parameter, 
            Func<Task<IPlaceOrderV2Response>> onSubmitAction);
        
        /// <summary>
        /// The RFQ variant takes no submit callback; it is built from market, direction, quantity,
        /// transaction type and an already built order-summary presentation object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IRfqOrderV2ConfirmationViewModelParams CreateRfq(
            IMarket market,
            Direction direction,
            decimal quantity,
            TransactionTypeV2 transactionType,
            ICashEquityOrderSummaryV2PO orderSummaryPO);
    }
}
