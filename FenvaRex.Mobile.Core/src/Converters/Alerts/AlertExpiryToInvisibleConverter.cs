using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Alerts
{
    /// <summary>
    /// Maps an AlertExpiry value to a flag that hides the bound view.
    /// </summary>
    public class AlertExpiryToInvisibleConverter : MvxValueConverter<AlertExpiry, bool>
    {
        /// <summary>
        /// Only a good-till-date alert has a date to show.
        /// </summary>
        protected override bool Convert(AlertExpiry value) => value != AlertExpiry.GTD;
    }
}
