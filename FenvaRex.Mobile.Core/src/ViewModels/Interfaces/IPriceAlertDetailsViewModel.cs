using FenvaRex.Mobile.Core.NavigationParams.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The price alert creation and editing screen, prepared with the alert and its market.
    /// </summary>
    public interface IPriceAlertDetailsViewModel : IViewModelBase<IPriceAlertPrepareParams>
    {
        int Id { get; }

        int AlertsCount { get; }

        IMarketPO MarketPO { get; set; }

        int? AlertId { set; }

        bool SetToDefaultOnViewStart { get; set; }

        State State { set; }

        IMarketDirectionSelectionPO MarketDirectionSelection { set; }

        IPriceAlertExpirationTypeOption PriceAlertExpirationTypeOption { get; set; }

        IPriceAlert PriceAlertCopyForEdit { get; set; }

        decimal? AlertPrice { get; set; }

        /// <summary>
        /// The level as the lower bound of a falling alert; none for a rising one.
        /// </summary>
        decimal? MinimumAlertValue { get; }

        /// <summary>
        /// The level as the upper bound of a rising alert; none for a falling one.
        /// </summary>
        decimal? MaximumAlertValue { get; }

        /// <summary>
        /// The alert's market, by id and name, and the option (market and side) it is set on.
        /// </summary>
        int MarketId { get; }

        string Name { get; }

        PresentationObjects.PriceAlerts.ProductOptionPO ProductOption { get; }

        string AlertError { set; }

        bool CreateAlertButtonEnabled { set; }
    }
}
