using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// The quantity the ticket now holds.
    /// </summary>
    public class QuantityChangedResponseMsg : MvxMessage
    {
        public QuantityChangedResponseMsg(object sender, decimal? quantity) : base(sender)
        {
            Quantity = quantity;
        }

        public decimal? Quantity { get; }
    }

    /// <summary>
    /// The order level the ticket now holds.
    /// </summary>
    public class PriceChangedMsg : MvxMessage
    {
        public PriceChangedMsg(object sender, decimal? price) : base(sender)
        {
            Price = price;
        }

        public decimal? Price { get; }
    }

    /// <summary>
    /// Tells that the market shown may have changed, to be handled on the thread named.
    /// </summary>
    public class MarketSelectorChangedMessage : MvxMessage
    {
        public MarketSelectorChangedMessage(ThreadOption threadOption) : base(typeof(MarketSelectorChangedMessage))
        {
            ThreadOption = threadOption;
        }

        public ThreadOption ThreadOption { get; }
    }

    /// <summary>
    /// Asks for the price of the transaction on the screen named to be read again.
    /// </summary>
    public class RefreshTransactionPriceMessage : MvxMessage
    {
        public RefreshTransactionPriceMessage(string screenName) : base(screenName)
        {
            ScreenName = screenName;
        }

        public string ScreenName { get; }
    }
}
