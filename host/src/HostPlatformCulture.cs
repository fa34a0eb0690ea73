using System.Globalization;
using FenvaRex.Domain.Interfaces;

namespace FenvaRex.Host
{
    /// <summary>
    /// The console's number format: the current culture's, as the platform heads give the device's.
    /// </summary>
    public class HostPlatformCulture : IPlatformCulture
    {
        public NumberFormatInfo GetNumberFormatInfo() => CultureInfo.CurrentCulture.NumberFormat;
    }
}
