/*
 * Describes one price alert entry: the domain IPriceAlert plus its id, direction, expiry,
 * criterion, price, distance and market, with formatted variants for display.
 */
using System;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Models.FormattedText;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces
{
    public interface IPriceAlertPO : IPriceAlertItemPO, ISubscriber, IPOBase
    {
        IPriceAlert PriceAlert { get; }

        int AlertId { get; }

        Direction Direction { get; }

        AlertExpiry Expiry { get; }

        /// <summary>
        /// ExpiryDate is nullable alongside the Expiry value, so an alert may have no date.
        /// </summary>
        DateTime? ExpiryDate { get; }

        AlertCriterion Criteria { get; }

        IFormattedDecimal Price { get; }

        FormattedText PriceFormatted { get; }

        string Distance { get; }

        IMarket Market { get; }

        bool ShouldShowMarketName { get; }

        FormattedText MarketNameFormatted { get; }

        /// <summary>
        /// Both delete commands are settable and take an IPriceAlertPO as parameter, so they can be
        /// assigned after construction and receive the alert to delete.
        /// </summary>
        IMvxCommand<IPriceAlertPO> DeletePriceAlertSwipeMenuCommand { get; set; }

        IMvxCommand<IPriceAlertPO> DeletePriceAlertFullSwipeCommand { get; set; }
    }
}
