using FenvaRex.Mobile.Core.PresentationObjects.Market;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger
{
    /// <summary>
    /// Published when a property of a confirmation screen's market changes.
    /// </summary>
    public class MarketPOStatusPropertyChanged : MvxMessage
    {
        public MarketPOStatusPropertyChanged(object sender, IMarketPO marketPO)
            : base(sender)
        {
            MarketPO = marketPO;
        }

        public IMarketPO MarketPO { get; }
    }
}
