using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// Asks the portfolio lists to reload their history.
    /// </summary>
    public class PortfolioHistoryUpdatedMessage : MvxMessage
    {
        public PortfolioHistoryUpdatedMessage(object sender) : base(sender)
        {
        }
    }
}
