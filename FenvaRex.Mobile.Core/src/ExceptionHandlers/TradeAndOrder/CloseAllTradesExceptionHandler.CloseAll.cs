namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    using System;
    using System.Threading.Tasks;
    using Actions.Portfolio.CloseAll;
    using Base;
    using Refit;
    using Utilities;

    public partial class CloseAllTradesExceptionHandler
    {
        /// <summary>
        /// A refused cancel or close is this handler's only while a close-all runs it; a single cancel's stays its command's.
        /// </summary>
        public override Task<bool> CanHandle(Exception exception) =>
            Task.FromResult(exception is ApiException && ExceptionGuard.IsRunningWithin<CloseAllTradesActionBase>());

        /// <summary>
        /// The trade the close-all could not cancel or close is logged, and the close-all goes on with the others.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<ApiException> exceptionHandlingAction)
        {
            AnotarLogger.Warn(exceptionHandlingAction.Exception, "A trade of the close-all was refused");
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
