using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Converters.Alerts
{
    /// <summary>
    /// Inherits all conversion behaviour from the invisible converter; this type adds no members of
    /// its own.
    /// </summary>
    public class AlertExpiryToVisibleConverter : AlertExpiryToInvisibleConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlertExpiryToVisibleConverter()
        {
        }
    }
}
