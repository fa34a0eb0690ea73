namespace FenvaRex.Mobile.Core.ViewModels.Journeys
{
    /// <summary>
    /// The states of the trade and order journey that its messages name.
    /// </summary>
    public static class TradeOrderUpdateViewModel
    {
        public const string TradeCheckoutStateMachine = "TradeCheckout";
    }
}
