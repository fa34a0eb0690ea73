/*
 * Keeps responders to trading account failures. GetLastResponder and RemoveLastResponder are
 * separate calls that act on the most recently added responder, so reading it does not remove it.
 */
using FenvaRex.Mobile.Core.Property.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface ICurrentTransactionTradingAccountExceptionResponderService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddResponder(ITransactionFailureProperties transactionFailureProperties);

        [MethodImpl(MethodImplOptions.NoInlining)]
        ITransactionFailureProperties GetLastResponder();

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RemoveLastResponder();

        /// <summary>
        /// Answers the failure of the current transaction through its last responder.
        /// </summary>
        System.Threading.Tasks.Task Respond(ITransactionFailureProperties transactionFailureProperties);
    }
}
