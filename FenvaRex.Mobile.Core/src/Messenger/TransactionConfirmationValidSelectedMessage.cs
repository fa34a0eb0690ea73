using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published on the main thread when a confirmation screen is set valid.
    /// </summary>
    public class TransactionConfirmationValidSelectedMessage : MvxMessage
    {
        public TransactionConfirmationValidSelectedMessage(object sender, TransactionConfirmationMessageBase confirmation)
            : base(sender)
        {
            Confirmation = confirmation;
        }

        public TransactionConfirmationMessageBase Confirmation { get; }
    }
}
