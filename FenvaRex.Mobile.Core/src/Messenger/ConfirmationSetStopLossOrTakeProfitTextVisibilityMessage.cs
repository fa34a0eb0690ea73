using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when a confirmation screen updates the visibility of its take-profit/stop-loss text.
    /// </summary>
    public class ConfirmationSetStopLossOrTakeProfitTextVisibilityMessage : MvxMessage
    {
        public ConfirmationSetStopLossOrTakeProfitTextVisibilityMessage(object sender)
            : base(sender)
        {
        }
    }
}
