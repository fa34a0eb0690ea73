using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when the take-profit option's price changes.
    /// </summary>
    public class TakeProfitPriceChanged : MvxMessage
    {
        public TakeProfitPriceChanged(object sender, decimal? price)
            : base(sender)
        {
            Price = price;
        }

        public decimal? Price { get; }
    }
}
