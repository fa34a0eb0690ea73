using FenvaRex.Domain.Models.Interfaces.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// The confirmation screen and the transaction result it held when it was published.
    /// </summary>
    public class TransactionConfirmationMessageBase : MvxMessage
    {
        public TransactionConfirmationMessageBase(object sender, ITransactionResultBase transactionResult)
            : base(sender)
        {
            TransactionResult = transactionResult;
        }

        public ITransactionResultBase TransactionResult { get; }
    }
}
