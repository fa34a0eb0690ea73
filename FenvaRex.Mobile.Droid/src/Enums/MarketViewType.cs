/*
 * Row view types for market lists: edit, normal, the quick-trade stages, the sell/buy header and
 * search tags.
 */
namespace FenvaRex.Mobile.Droid.Enums
{
    public enum MarketViewType
    {
        Edit,
        Normal,
        QuickTradeNormal,
        QuickTradeConfirmation,
        QuickTradeSuccess,
        QuickTradeFail,
        QuickTradeQuote,
        SellBuyHeader,
        SearchTags
    }
}
