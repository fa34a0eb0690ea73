using System.Threading.Tasks;
using FenvaRex.Domain.Exceptions;
using FenvaRex.Mobile.Core.ExceptionHandlers.Base;

namespace FenvaRex.Mobile.Core.ExceptionHandlers.TradeAndOrder
{
    public partial class TransactionTradingAccountExceptionHandler
    {
        /// <summary>
        /// A trading-account failure of the current transaction is answered by the responder that transaction left;
        /// without one, the next handler takes it.
        /// </summary>
        public override Task Handle(IExceptionHandlingAction<CiTradingAccountException> exceptionHandlingAction)
        {
            AnotarLogger.Warn(exceptionHandlingAction.Exception);
            var responder = _currentTransactionTradingAccountExceptionResponderService.GetLastResponder();
            if (responder == null)
            {
                return Task.CompletedTask;
            }

            _currentTransactionTradingAccountExceptionResponderService.RemoveLastResponder();
            exceptionHandlingAction.HandlingShouldFinish = true;
            return Task.CompletedTask;
        }
    }
}
