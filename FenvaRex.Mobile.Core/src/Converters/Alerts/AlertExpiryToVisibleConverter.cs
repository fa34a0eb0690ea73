using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Converters.Alerts
{
    /// <summary>
    /// Maps an AlertExpiry value to a flag that shows the bound view: the invisible converter's flag
    /// inverted.
    /// </summary>
    public class AlertExpiryToVisibleConverter : AlertExpiryToInvisibleConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlertExpiryToVisibleConverter()
        {
        }

        protected override bool Convert(AlertExpiry value) => !base.Convert(value);
    }
}
