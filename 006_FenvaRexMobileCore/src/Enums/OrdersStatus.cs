namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Status segments of the orders list; the tree names no values.
    /// </summary>
    public enum OrdersStatus
    {
    }
}
