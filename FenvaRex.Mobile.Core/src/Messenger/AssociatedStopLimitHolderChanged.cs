using FenvaRex.Domain.Models.Interfaces.Base;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when a confirmation screen is handed the transaction whose stop/limit orders it shows.
    /// </summary>
    public class AssociatedStopLimitHolderChanged : MvxMessage
    {
        public AssociatedStopLimitHolderChanged(object sender, ITransactionResultBase associatedStopLimitHolder)
            : base(sender)
        {
            AssociatedStopLimitHolder = associatedStopLimitHolder;
        }

        public ITransactionResultBase AssociatedStopLimitHolder { get; }
    }
}
