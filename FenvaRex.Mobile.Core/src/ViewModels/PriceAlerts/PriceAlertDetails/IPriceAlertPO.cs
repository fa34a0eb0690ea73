using System.ComponentModel;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.ViewModels.PriceAlerts.PriceAlertDetails
{
    /// <summary>
    /// The details screen's form: the alert being created or edited, its market, its level and its
    /// validation. Built empty; the screen's initialization hands it the alert.
    /// </summary>
    public interface IPriceAlertPO : INotifyPropertyChanged
    {
        IMarketPO MarketPO { get; set; }

        int Id { get; set; }

        decimal? AlertPrice { get; set; }

        State State { get; set; }

        bool IsAlertToBeSetOnUpdatedQuote { get; set; }

        PriceAlertModel Model { get; }

        PriceAlertValidator AlertValidator { get; }

        PriceAlertSource Source { get; }

        /// <summary>
        /// Takes the alert to show: its id, level and expiry.
        /// </summary>
        void SetAlert(IPriceAlert alert);

        /// <summary>
        /// Puts the form back to a new alert on its market: no level, no expiry date.
        /// </summary>
        void SetToDefaultOnViewStart();
    }
}
