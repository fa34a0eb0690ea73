using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;

namespace FenvaRex.Mobile.Core.Services.Analytics
{
    /// <summary>
    /// An alert was created: its market and its level.
    /// </summary>
    public class EventPriceAlertCreated
    {
        public EventPriceAlertCreated(PriceAlertItemPO priceAlert) => PriceAlert = priceAlert;

        public PriceAlertItemPO PriceAlert { get; }
    }
}
