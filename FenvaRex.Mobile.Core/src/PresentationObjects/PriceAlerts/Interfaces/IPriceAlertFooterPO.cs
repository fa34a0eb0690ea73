/*
 * Marks the footer entry of a price alert list: an IPriceAlertItemPO that carries display text and
 * a command for adding an alert.
 */
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces
{
    public interface IPriceAlertFooterPO : IPriceAlertItemPO
    {
        string Text { get; }

        IMvxCommand AddPriceAlertCommand { get; }
    }
}
