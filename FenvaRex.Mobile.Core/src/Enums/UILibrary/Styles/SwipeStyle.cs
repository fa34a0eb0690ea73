/*
 * Enumerates swipe action styles; Default is zero, so an unset value reads as Default.
 */
namespace FenvaRex.Mobile.Core.Enums.UILibrary.Styles;

public enum SwipeStyle
{
    Default,
    CloseOrderOrPosition,
    Edit,
    More,
    PriceAlert,
    Sell,
    Buy,
    AddTo,
    InboxCampaign,
    Order,
    SellSmartSignal
}
