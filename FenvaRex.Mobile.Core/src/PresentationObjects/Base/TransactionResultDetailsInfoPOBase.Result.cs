/*
 * Holds the transaction result the details show. Outside the class it is set only through
 * ApplyTransactionResult, because the setter is private.
 */
using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    public abstract partial class TransactionResultDetailsInfoPOBase<T>
    {
        /// <summary>
        /// The transaction result the details show.
        /// </summary>
        public ITransactionResultBase TransactionResult { get; private set; }

        public virtual void ApplyTransactionResult(ITransactionResultBase transactionResult)
        {
            // The result is stored as given, so passing null clears it.
            TransactionResult = transactionResult;
        }
    }
}
