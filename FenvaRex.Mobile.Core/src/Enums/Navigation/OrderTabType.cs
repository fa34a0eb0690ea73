namespace FenvaRex.Mobile.Core.Enums.Navigation
{
    /// <summary>
    /// The tab of the orders screen.
    /// </summary>
    public enum OrderTabType
    {
        ActiveOrders
    }
}
