using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces
{
    /// <summary>
    /// A row of the price alerts list: an alert or the add-alert footer.
    /// </summary>
    public interface IPriceAlertItemPO : IPOBase
    {
    }
}
