using FenvaRex.Domain.Enums;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Alerts
{
    /// <summary>
    /// Maps an AlertExpiry value to a flag that hides the bound view.
    /// </summary>
    public class AlertExpiryToInvisibleConverter : MvxValueConverter<AlertExpiry, bool>
    {
    }
}
