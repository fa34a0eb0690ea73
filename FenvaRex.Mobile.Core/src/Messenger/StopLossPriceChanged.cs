using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when the stop-loss option's price changes.
    /// </summary>
    public class StopLossPriceChanged : MvxMessage
    {
        public StopLossPriceChanged(object sender, decimal? price)
            : base(sender)
        {
            Price = price;
        }

        public decimal? Price { get; }
    }
}
