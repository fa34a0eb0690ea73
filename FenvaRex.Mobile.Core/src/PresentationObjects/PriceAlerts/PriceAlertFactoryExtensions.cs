using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts
{
    public static class PriceAlertFactoryExtensions
    {
        /// <summary>
        /// A new alert on the option's market and side, good till cancelled unless an expiry is
        /// given: above its maximum when one is set, else below its minimum; with email the alert
        /// is also mailed.
        /// </summary>
        public static IPriceAlert Build(this IPriceAlertFactory factory, int alertId, int marketId, ProductOptionPO productOption,
            string name, decimal? minimumAlertValue, decimal? maximumAlertValue, bool email,
            AlertExpiry expiry = AlertExpiry.GTC, System.DateTime? expiryDate = null)
        {
            var rising = maximumAlertValue.HasValue;
            return factory.Create(alertId, productOption.Market, productOption.Direction,
                rising ? AlertCriterion.AtOrAbove : AlertCriterion.AtOrBelow,
                (rising ? maximumAlertValue : minimumAlertValue) ?? 0m,
                expiry, expiryDate, null, email ? AlertNotificationMethod.Email : null);
        }
    }
}
