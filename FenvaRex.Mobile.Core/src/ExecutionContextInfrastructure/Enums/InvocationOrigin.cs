/*
 * Names where an action was triggered, from gestures and buttons through to screens. Unknown is
 * zero and the default.
 */
namespace FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums
{
    public enum InvocationOrigin
    {
        Unknown,
        Automatic,
        Biometric,
        Push,
        BottomNavBar,
        Click,
        Button,
        BuyButton,
        SellButton,
        Cell,
        SwipeMenu,
        SwipeMenuBuy,
        SwipeMenuSell,
        FullSwipeBuy,
        FullSwipeSell,
        FullSwipe,
        MarketMenu,
        ContextMenu,
        OrientationChange,
        App,
        PositionsScreen,
        PositionsWidget,
        MyAccountsScreen,
        PositionUpdateClose,
        PositionDetails,
        PositionDetailsSell,
        PositionDetailsBuyMore,
        Landscape,
        LandscapeChange,
        Mapping,
        EditOrderScreen,
        PositionsFromOrderTab,
        PositionsFromPositionTab,
        /// <summary>
        /// Members take consecutive values from zero in declaration order, so a member inserted
        /// above this point shifts every later value.
        /// </summary>
        RolloverScreen,
        /// <summary>
        /// The positions screen, which the positions list attaches as PositionsScreen.
        /// </summary>
        PositionScreen = PositionsScreen,
        /// <summary>
        /// The position details screen's update-or-close button.
        /// </summary>
        PositionDetailsScreen = PositionUpdateClose
    }
}
