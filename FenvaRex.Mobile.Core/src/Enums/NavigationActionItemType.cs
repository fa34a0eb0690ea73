namespace FenvaRex.Mobile.Core.Enums;

/// <summary>
/// Navigation action item types
/// </summary>
public enum NavigationActionItemType
{
    /// <summary>
    /// Kinds of navigation bar actions.
    /// </summary>
    TradeTicketSwitchMode,
    OrderDetailsSwitchMode,
    PortfolioOpenPositionsMore,
    PortfolioActiveOrdersMore,
    More
}
