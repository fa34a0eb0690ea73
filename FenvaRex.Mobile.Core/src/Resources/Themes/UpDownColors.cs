/*
 * String keys for up, down, sell, buy and swipe colors; each value is its constant's name with a
 * lowercase first letter.
 */
namespace FenvaRex.Mobile.Core.Resources.Themes
{
    public static class UpDownColors
    {
        /// <summary>
        /// Being const, each value is copied into callers when they are compiled, so other
        /// assemblies see a changed key only after they are rebuilt.
        /// </summary>
        public const string UpColor = "upColor";
        public const string DownColor = "downColor";
        /// <summary>
        /// The sell and buy sets each have a plain background, a gradient start and finish, a
        /// pressed background and a text color; the swipe sets have only a background and a pressed
        /// background.
        /// </summary>
        public const string SellPrimaryBackgroundColor = "sellPrimaryBackgroundColor";
        public const string SellPrimaryBackgroundGradientStartColor = "sellPrimaryBackgroundGradientStartColor";
        public const string SellPrimaryBackgroundGradientFinishColor = "sellPrimaryBackgroundGradientFinishColor";
        public const string SellPrimaryPressedBackgroundColor = "sellPrimaryPressedBackgroundColor";
        public const string SellPrimaryTextColor = "sellPrimaryTextColor";
        public const string BuyPrimaryTextColor = "buyPrimaryTextColor";
        public const string BuyPrimaryBackgroundColor = "buyPrimaryBackgroundColor";
        public const string BuyPrimaryBackgroundGradientStartColor = "buyPrimaryBackgroundGradientStartColor";
        public const string BuyPrimaryBackgroundGradientFinishColor = "buyPrimaryBackgroundGradientFinishColor";
        public const string BuyPrimaryPressedBackgroundColor = "buyPrimaryPressedBackgroundColor";
        public const string SwipeSellPrimaryBackgroundColor = "swipeSellPrimaryBackgroundColor";
        public const string SwipeSellPrimaryPressedBackgroundColor = "swipeSellPrimaryPressedBackgroundColor";
        public const string SwipeBuyPrimaryBackgroundColor = "swipeBuyPrimaryBackgroundColor";
        public const string SwipeBuyPrimaryPressedBackgroundColor = "swipeBuyPrimaryPressedBackgroundColor";
    }
}
