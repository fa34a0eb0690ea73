/*
 * Bundles a transaction request with its take-profit and stop-loss options for showing a trade
 * order confirmation message. The three values are taken once in the constructor and returned
 * unchanged by read-only properties. None is checked, so a null option passed in comes back as
 * null.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.ActionsParameters
{
    public class ShowTradeOrderConfirmationMessageActionParams : Interfaces.IShowTradeOrderConfirmationMessageActionParams
    {
        private readonly ITransactionRequest _transactionRequest;
        private readonly ITakeProfitSelectableTransactionOption _takeProfitOption;
        private readonly IStopLossSelectableTransactionOption _stopLossOption;

        /// <summary>
        /// The take-profit option precedes the stop-loss option; they are separate interface types,
        /// so the compiler catches a plain swap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShowTradeOrderConfirmationMessageActionParams(ITransactionRequest transactionRequest,
            ITakeProfitSelectableTransactionOption takeProfitOption,
            IStopLossSelectableTransactionOption stopLossOption)
        {
            _transactionRequest = transactionRequest;
            _takeProfitOption = takeProfitOption;
            _stopLossOption = stopLossOption;
        }

        public ITransactionRequest TransactionRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _transactionRequest;
        }

        public ITakeProfitSelectableTransactionOption TakeProfitOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _takeProfitOption;
        }

        public IStopLossSelectableTransactionOption StopLossOption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _stopLossOption;
        }
    }
}
