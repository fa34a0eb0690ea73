using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published on the main thread when a confirmation screen is set invalid.
    /// </summary>
    public class TransactionConfirmationInvalidSelectedMessage : MvxMessage
    {
        public TransactionConfirmationInvalidSelectedMessage(object sender, TransactionConfirmationMessageBase confirmation)
            : base(sender)
        {
            Confirmation = confirmation;
        }

        public TransactionConfirmationMessageBase Confirmation { get; }
    }
}
