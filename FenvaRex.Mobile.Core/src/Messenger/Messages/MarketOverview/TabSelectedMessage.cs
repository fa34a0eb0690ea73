using FenvaRex.Mobile.Core.NavigationParams.Enums;
using MvvmCross.Plugin.Messenger;

namespace FenvaRex.Mobile.Core.Messenger.Messages
{
    /// <summary>
    /// A tab of the market overview was selected.
    /// </summary>
    public class TabSelectedMessage : MvxMessage
    {
        public TabSelectedMessage(object sender, MarketOverviewTabType tabType) : base(sender)
        {
            TabType = tabType;
        }

        public MarketOverviewTabType TabType { get; }
    }
}
