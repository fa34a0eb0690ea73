/*
 * Declares an ApiException handler registered with 0 and with the cancel-order and close-position
 * action types. This part of the partial class holds only constructors, and the static one sets
 * the logger. CS4014, the warning for an unawaited async call, is turned off for the file.
 */
#pragma warning disable CS4014

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    using Actions.Orders.Interfaces;
    using Actions.Positions.Interfaces;
    using Base;
    using Enums;
    using Exceptions;
    using NLog;
    using Refit;
    using ResponseHandlers;
    using System.Runtime.CompilerServices;
    using Attributes;

    [ExceptionHandlerFor(0, typeof(ICancelOrderAction), typeof(IClosePositionAction))]
    public partial class CloseAllTradesExceptionHandler : ExceptionHandler<ApiException>
    {
        /// <summary>
        /// The field is static, so one logger serves every instance.
        /// </summary>
        private static Logger AnotarLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CloseAllTradesExceptionHandler()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CloseAllTradesExceptionHandler()
            => AnotarLogger = WellknownLogger.ClientTrade.System.Logger;
    }
}
