/*
 * Declares the builder of price alert list items: one item per stored alert, plus a footer item
 * bound to the add-alert command.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces
{
    public interface IPriceAlertPOFactory
    {
        IPriceAlertItemPO Get(IPriceAlert priceAlert);

        IPriceAlertItemPO GetCreateNewAlertFooter(IMvxCommand addAlertCommand);
    }
}
