using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    public partial class TransactionTradingAccountExceptionHandler
    {
        /// <summary>
        /// A trading-account failure of a transaction that a screen answers for ends the handling there.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<CiTradingAccountException> exceptionHandlingAction)
        {
            AnotarLogger.Warn(exceptionHandlingAction.Exception, "A transaction on the current trading account failed.");
            exceptionHandlingAction.HandlingShouldFinish = _currentTransactionTradingAccountExceptionResponderService.GetLastResponder() != null;
            return Task.CompletedTask;
        }
    }
}
