using System;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// The order a V2 confirmation screen confirms: what the screen was opened with (<see cref="TransactionData"/>).
    /// </summary>
    public class CommonTransactionModel
    {
        public CommonTransactionModel(ITradeOrderV2ConfirmationViewModelParams transactionData) => TransactionData = new CommonTransactionData(transactionData);

        public CommonTransactionData TransactionData { get; }
    }

    /// <summary>
    /// The confirmed order's parameters, its summary and the placement its submit runs.
    /// </summary>
    public class CommonTransactionData
    {
        public CommonTransactionData(ITradeOrderV2ConfirmationViewModelParams parameters) => Parameters = parameters;

        public ITradeOrderV2ConfirmationViewModelParams Parameters { get; }

        /// <summary>
        /// The summary shown on the screen (a crypto order's is an ICryptoOrderSummaryV2PO).
        /// </summary>
        public object CryptoOrderSummaryV2PO => Parameters.OrderSummaryPO;

        public Func<Task<IPlaceOrderV2Response>> OnSubmitAction => Parameters.OnSubmitAction;
    }
}
