using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Asks to close the chart's trade of a transaction at once.
    /// </summary>
    public class ChartTradeCloseImmediatelyMessage : MvxMessage
    {
        public ChartTradeCloseImmediatelyMessage(object sender, int transactionId)
            : base(sender)
        {
            TransactionId = transactionId;
        }

        public int TransactionId { get; }
    }
}
