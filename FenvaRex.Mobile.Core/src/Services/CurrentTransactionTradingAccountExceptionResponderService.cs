/*
 * Keeps one transaction-failure responder in a single slot. AddResponder and Respond overwrite it,
 * GetLastResponder returns it, and RemoveLastResponder clears it, so GetLastResponder gives null
 * before any add and after a removal.
 */
using FenvaRex.Mobile.Core.Property.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services
{
    [SingleInstanceIoCRegistration]
    public class CurrentTransactionTradingAccountExceptionResponderService : ICurrentTransactionTradingAccountExceptionResponderService
    {
        private ITransactionFailureProperties _transactionFailureProperties;

        public void AddResponder(ITransactionFailureProperties transactionFailureProperties)
        {
            _transactionFailureProperties = transactionFailureProperties;
        }

        public ITransactionFailureProperties GetLastResponder() => _transactionFailureProperties;

        /// <summary>
        /// Completes synchronously; storing the argument is its only effect.
        /// </summary>
        public System.Threading.Tasks.Task Respond(ITransactionFailureProperties transactionFailureProperties)
        {
            AddResponder(transactionFailureProperties);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void RemoveLastResponder()
        {
            _transactionFailureProperties = null;
        }
    }
}
