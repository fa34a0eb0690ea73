using System;

namespace FenvaRex.Domain.Enums
{
    /// <summary>
    /// Defines which pages should be refreshed after receiveing an update from Dralelia.
    /// <para>Note that this is a flags enum i.e. several values can be combined/checked i.e. 
    /// (MarketPageIds.Positions | MarketPageIds.Orders) means that both Positions and Orders are affected.</para>
    /// </summary>
    [Flags]
    public enum DraleliaUpdateAffectedPages
    {
        None = 0,

        /// <summary>
        /// Each page is its own bit. A new member needs the next power of two, which here is 16.
        /// </summary>
        Positions = 1,

        Orders = 2,

        TradesHistory = 4,

        OrdersHistory = 8
    }
}
