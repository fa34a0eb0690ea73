namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// The ids the UI tests find the screens' controls by.
    /// </summary>
    public static class UiId
    {
        public const string OrderConfirmationPlaceOrder = "OrderConfirmationPlaceOrder";
    }
}
