/*
 * Wraps a subscribable transaction-result object together with a title and an adjusted-quantity
 * string, and reports the wrapped object's subscription state as its own.
 */
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Base
{
    public abstract partial class TransactionResultDetailsInfoPOBase<T> : BackPO,
                                                                  ISubscriber,
                                                                  ITransactionResultDetailsInfoPOBase
        where T : ISubscriber
    {

        private readonly T _transactionResultPO;
        private readonly string _title;
        private readonly string _adjustedQuantity;

        protected TransactionResultDetailsInfoPOBase(string title, 
                                                     T transactionResultPO,
                                                     string adjustedQuantity = "")
        {
            _title = title;
            _transactionResultPO = transactionResultPO;
            _adjustedQuantity = adjustedQuantity;
        }

        public T TransactionResultPO => _transactionResultPO;
        public string Title => _title;
        /// <summary>
        /// Reads through to the wrapped object, giving false when there is none.
        /// </summary>
        public bool Subscribed => _transactionResultPO?.Subscribed ?? false;
        public string AdjustedQuantity => _adjustedQuantity;

        /// <summary>
        /// Subscribe and Unsubscribe take no action here, so calling them through ISubscriber
        /// leaves the wrapped object's subscription untouched.
        /// </summary>
        public void Subscribe()
        {
        }
      
        public void Unsubscribe()
        {
        }
    }
}
