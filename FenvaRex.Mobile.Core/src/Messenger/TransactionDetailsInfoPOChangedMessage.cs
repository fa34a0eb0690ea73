using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when a confirmation screen gets the details of its transaction result.
    /// </summary>
    public class TransactionDetailsInfoPOChangedMessage : MvxMessage
    {
        public TransactionDetailsInfoPOChangedMessage(object sender, ITransactionResultDetailsInfoPOBase detailsInfo)
            : base(sender)
        {
            DetailsInfo = detailsInfo;
        }

        public ITransactionResultDetailsInfoPOBase DetailsInfo { get; }
    }
}
