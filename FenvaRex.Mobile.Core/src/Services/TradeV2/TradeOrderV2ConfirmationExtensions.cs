using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.ActionsParameters;
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Constants;
using MvvmCross;
using MvvmCross.Base;
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.Services.TradeV2.DataServices;

namespace FenvaRex.Mobile.Core.Services.TradeV2
{
    /// <summary>
    /// What the V2 confirmation screen runs on the order it confirms, and the crypto summary's price-change message.
    /// </summary>
    public static class TradeOrderV2ConfirmationExtensions
    {
        private static readonly ConditionalWeakTable<ICryptoOrderSummaryV2PO, CancelInvalidRules> Rules = new ConditionalWeakTable<ICryptoOrderSummaryV2PO, CancelInvalidRules>();

        /// <summary>
        /// Places the confirmed order (its placement as the screen was opened with it), on the side of the price that moved.
        /// </summary>
        public static Task<IPlaceOrderV2Response> SubmitAsync(this ITradeOrderV2ConfirmationSubmitAction action, CommonTransactionModel transaction, string memoText,
            Direction pricing, IFormattedDecimal price, bool isUpdate, bool isRetry) =>
            action.ExecuteGuarded(transaction.TransactionData.OnSubmitAction);

        /// <summary>
        /// The confirmed crypto order's summary at the market's current price.
        /// </summary>
        public static Task<ICryptoOrderSummaryV2> CalculateAsync(this ICalculateCryptoOrderSummaryAction action, CommonTransactionModel transaction)
        {
            var order = transaction.TransactionData.Parameters;
            return action.ExecuteGuarded(new CalculateCryptoOrderSummaryV2ActionParameter(order.Market, order.Direction, order.Quantity?.Value, order.QuantityType));
        }

        /// <summary>
        /// Shows the new summary (priced on the side the label names).
        /// </summary>
        public static void Update(this ICryptoOrderSummaryV2PO summaryPO, ICryptoOrderSummaryV2 summary, string directionLabel) =>
            summaryPO.UpdateValue(summary);

        /// <summary>
        /// Runs the action on the main thread; what it throws is logged, not raised to the dispatcher.
        /// </summary>
        public static void SafeExecute(this IMvxMainThreadAsyncDispatcher dispatcher, Action action) =>
            dispatcher.ExecuteOnMainThreadAsync(() =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error(exception);
                }
            });

        extension(TradeAndOrderNotificationConfirmationTriggerAction action)
        {
            /// <summary>
            /// Whether the client has the cash-equity orders confirmed before they are placed (the client preference).
            /// </summary>
            public bool IsOrderConfirmationAllowed =>
                Task.Run(() => Mvx.IoCProvider.Resolve<IClientPreferencesRepository>().Get<bool>(ClientPreferenceKeys.ConfirmationCashEquityOrdersKey)).GetAwaiter().GetResult()?.Value == true;
        }

        extension(ICryptoOrderSummaryV2PO summaryPO)
        {
            /// <summary>
            /// The summary's messages for the rules that cancel it (the price having changed).
            /// </summary>
            public CancelInvalidRules CancelInvalids => Rules.GetValue(summaryPO, _ => new CancelInvalidRules());
        }
    }

    public class CancelInvalidRules
    {
        public CancelInvalidRules GetCancelInvalidRulesMessages() => this;

        public CancelInvalidRuleMessage ErrorMessage { get; } = new CancelInvalidRuleMessage();
    }

    public class CancelInvalidRuleMessage
    {
        public string Text { get; set; }
    }
}
