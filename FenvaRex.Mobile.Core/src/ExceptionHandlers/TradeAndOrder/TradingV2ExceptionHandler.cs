/*
 * Handles an exception of any type from the v2 trade, stop-limit order, trade-against-quote and
 * order-confirmation actions. It passes the exception to the shared non-actionable-error extension
 * and returns that result.
 */
using FenvaRex.Mobile.Core.Actions.TradeV2.Interfaces;
using FenvaRex.Mobile.Core.ExceptionHandlers.Attributes;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers.v2;
using MvvmCross.Plugin.Messenger;
using NLog;
using System;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    [ExceptionHandlerFor(
        typeof(IPlaceTradeV2Action),
        typeof(IPlaceStopLimitOrderV2Action),
        typeof(ITradeAgainstQuoteV2Action),
        typeof(ITradeOrderV2ConfirmationSubmitAction))]
    public class TradingV2ExceptionHandler : ExceptionHandler<Exception>
    {
        /// <summary>
        /// Static NLog logger named after this class.
        /// </summary>
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        protected override bool OnHandle(Exception exception) => exception.HandleNonActionableError();
    }
}
