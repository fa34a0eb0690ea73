namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// The operations the performance KPI service times by kind.
    /// </summary>
    public enum PerformanceKPIType
    {
        SettingsOrderTicket,
        TradePlaced,
        CloseTrade
    }

    /// <summary>
    /// What a timed operation was done for.
    /// </summary>
    public enum PerformanceKPIContextType
    {
        NewOrder
    }

    /// <summary>
    /// The analytics metric notes counted up while an order is being placed or edited.
    /// </summary>
    public enum KPI
    {
        PlaceOrderTimer,
        EditOrderTimer,
        OverAllOrderPlacementTimer
    }

    /// <summary>
    /// The app's pages as the analytics name them.
    /// </summary>
    public enum CorePageName
    {
        OrderList,
        OrderTicket
    }

    public static class CorePageNameExtensions
    {
        /// <summary>
        /// The page's name as every platform's analytics share it.
        /// </summary>
        public static string AsCommonPageName(this CorePageName pageName) => pageName.ToString();
    }
}
